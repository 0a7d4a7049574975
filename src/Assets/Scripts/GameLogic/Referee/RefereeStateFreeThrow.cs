/*
 * Handles the referee while free throws remain. When count_FreeThrow is zero, the referee returns
 * to playing at once. Otherwise it walks to a rebounding or idle ball and dribbles it, then
 * carries it to the free-throw spot chosen by the ball's z sign. There it faces the center and
 * passes to Ball.shoot_player. When a computer shooter holds the ball in dribble_stay, it
 * schedules Referee.freethrow after a random delay.
 */
using UnityEngine;

public class RefereeStateFreeThrow : State<Referee> 
{
	private static RefereeStateFreeThrow instance;

	private RefereeStateFreeThrow()
	{}
	
	public static RefereeStateFreeThrow getInstance()
	{
		if (instance == null)
		{
			instance = new RefereeStateFreeThrow();
		}
		
		return instance;
	}

	public override void fixedUpdate(Referee owner)
	{
		base.fixedUpdate(owner);

		if (Instance<Court>.instance.count_FreeThrow == 0)
		{
			owner.do_playing();
			return;
		}

		if (Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) 
		    || Instance<Ball>.instance.isInState(BallState_Idle.getInstance()))
		{
			if (Instance<Ball>.instance.isGetBall(owner.getPosition()))
			{
				Instance<Ball>.instance.getBallInHand(owner.trans_ball);

				owner.playAnimation(AnimationName.player_dribble_run, 1f, -1f);

				Instance<Ball>.instance.do_dribble_run();
			}
			else
			{
				GameHelper.MoveTo(owner, MathHelper.setY(Instance<Ball>.
				                                         instance.getPosition(),
                                                         0),
				                  Global.MaxMoveSpeed_Referee, true);

				owner.playAnimation(AnimationName.referee_run, 1f, -1f);
			}
		}
		else if (Instance<Ball>.instance.isInState(BallState_Dribble_Run.
		                                           getInstance()))
		{
			// A ball with positive z selects the left referee spot; otherwise the right spot is
			// used. The pass runs on a step where MoveTo returns true.
			if (GameHelper.MoveTo(owner, 
			                      (Instance<Ball>.instance.getPosition().z > 0) ?
			                      Global.pos_FreeThrow_Left_Referee
			                      : Global.pos_FreeThrow_Right_Referee,
			                      Global.MaxMoveSpeed_Referee, true))
			{
				owner.LookAt(Vector3.zero);

				owner.animation.Play(AnimationName.referee_pass);

				// The pass target is set to the shooter before do_pass, so the ball goes to the
				// player taking the free throws.
				Instance<Ball>.instance.pass_player_catch_ball = 
					Instance<Ball>.instance.shoot_player;

				Instance<Ball>.instance.getBallInHand(owner.trans_ball);
				Instance<Ball>.instance.do_pass(true);
			}
		}
		else if (Instance<Ball>.instance.isInState(
				 BallState_Dribble_Stay.getInstance()) && 
		         Instance<Ball>.instance.shoot_player.teamType == 
		         TeamType.COMPUTER &&
		         !owner.IsInvoking("freethrow"))
		{
			Instance<Ball>.instance.shoot_player.do_dribble_stay();
			// The integer overload of Random.Range gives 2 or 3 seconds. The IsInvoking check
			// keeps only one freethrow call pending.
			owner.Invoke("freethrow", Random.Range(2, 4));
		}
	}

	public override void exit(Referee owner)
	{
		base.exit(owner);
		// Leaving this state clears Ball.isOutSide.
		Instance<Ball>.instance.isOutSide = false;
	}
}
