/*
 * Free-ball state: releases the ball to the court on entry and on every physics step, and applies
 * manual gravity each step.
 */
using UnityEngine;

public class BallState_Idle : AbstractBallState
{
	public static BallState_Idle instance;
	BallState_Idle()
	{

	}

	public static BallState_Idle getInstance()
	{
		if(instance == null){
			instance = new BallState_Idle();
		}
		return instance;
	}

	public override void enter(Ball owner)
	{
		base.enter(owner);
		owner.getBallOutHand();
	}

	public override void fixedUpdate(Ball owner)
	{
		base.fixedUpdate(owner);
		owner.useGravity();
		owner.getBallOutHand();
	}
}
