/*
 * Jump-ball state. The ball starts held and isJumpBalled is cleared. Once isInSomeOneHand turns
 * false, an upward impulse of 2.8 is applied and the ball switches to rebound.
 */
using UnityEngine;

public class BallState_JumpBall : AbstractBallState
{
	public static BallState_JumpBall instance;
	
	BallState_JumpBall()
	{

	}

	public static BallState_JumpBall getInstance()
	{
		if(instance == null){
			instance = new BallState_JumpBall();
		}
		return instance;
	}
	
	public override void enter(Ball owner)
	{
		base.enter(owner);
		owner.isJumpBalled = false;
		owner.isInSomeOneHand = true;
	}


	public override void fixedUpdate(Ball owner)
	{
		base.fixedUpdate(owner);
		if(!owner.isInSomeOneHand){	
			owner.rigidbody.AddForce(Vector3.up * 2.8F, ForceMode.Impulse);
			owner.do_rebound();
		}
	}
}
