/*
 * Loose-ball state: clears isRebounded on entry, then on each physics step applies gravity and
 * checks whether the ball has gone out of bounds.
 */
using UnityEngine;

public class BallState_Rebound : AbstractBallState
{
	public static BallState_Rebound instance;
	public static BallState_Rebound getInstance()
	{
		if(instance == null){
			instance = new BallState_Rebound();
		}
		return instance;
	}
	
	public override void enter(Ball owner)
	{
		base.enter(owner);
		owner.isRebounded = false;
	}
	
	public override void fixedUpdate(Ball owner)
	{
		base.fixedUpdate(owner);
		owner.useGravity();
		owner.IsBallOutSide();
	}
}
