/*
 * Parks the referee at the jump-ball spot with the ball in hand in dribble_stay. The jump-ball
 * clip starts at time 0.01 with 0 as its second argument. This state has no fixedUpdate, so it
 * holds until another do_ call.
 */
using UnityEngine;

public class RefereeStateOpening : State<Referee> 
{
	private static RefereeStateOpening instance;
	
	private RefereeStateOpening()
	{}
	
	public static RefereeStateOpening getInstance()
	{
		if (instance == null)
		{
			instance = new RefereeStateOpening();
		}
		
		return instance;
	}

	public override void enter(Referee owner)
	{
		base.enter(owner);

		owner.setPosition(Global.pos_JumpBall);

		owner.animation[AnimationName.referee_jumpball].time = 
			0.01f;
		owner.playAnimation(AnimationName.referee_jumpball, 0f, -1f);
		owner.LookAt(-Vector3.right);
		
		Instance<Ball>.instance.getBallInHand(owner.trans_ball);

		Instance<Ball>.instance.do_dribble_stay();

	}
}
