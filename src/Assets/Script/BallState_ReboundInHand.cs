/*
 * State for a rebound taken in hand; on entry it only marks the ball as held, leaving velocity
 * unchanged.
 */
using UnityEngine;

public class BallState_ReboundInHand : AbstractBallState
{
	public static BallState_ReboundInHand instance;
	BallState_ReboundInHand()
	{
		
	}
	
	public static BallState_ReboundInHand getInstance()
	{
		if(instance == null){
			instance = new BallState_ReboundInHand();
		}
		return instance;
	}

	public override void enter(Ball owner)
	{
		base.enter(owner);
		owner.isInSomeOneHand = true;
	}
}
