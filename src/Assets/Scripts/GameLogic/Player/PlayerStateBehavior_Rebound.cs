/*
 * Resolves a rebound contest. On entry the player plays one of two grab clips at random. If the
 * ball is a reachable rebound not yet taken, success is decided up front: it is automatic when no
 * getParaTeam() player is in this state, and otherwise a weighted roll written to both players.
 * Each physics step revokes success if the ball leaves reach before it is taken, and hands the
 * ball over once it is at or below the right hand plus 0.1. When the clip ends, a winner moves to
 * dribbling (computer) or the court's rebound handler (user), and a loser goes idle.
 */
using UnityEngine;

/// <summary>
/// 抢篮板
/// </summary>
public class PlayerStateBehavior_Rebound : AbstractPlayerStateBehavior
{
	/// <summary>
	/// The _instance.
	/// </summary>
	public static PlayerStateBehavior_Rebound instance;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static PlayerStateBehavior_Rebound getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Rebound();
		}

		return instance;
	}

	/// <summary>
	/// Enter the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void enter(Player owner)
	{
		base.enter(owner);
		if (Random.Range(0, 2) == 0)
		{
			owner.playAnimation(AnimationName.player_grabrebound_new, 1f, -1f);
		}
		else
		{
			owner.playAnimation(AnimationName.player_grabrebound_new2, 1f, -1f);
		}
		
		owner.rebound_is_success = false;

		// Only the first getParaTeam() player found in this state counts as the contender.
		Player paraPlayer = null;

		for (int i = 0; i < Team.PlayerCount; i++)
		{
			if (owner.getParaTeam().getPlayer(i)
				.isInState(getInstance()))
			{
				paraPlayer = owner.getParaTeam().getPlayer(i);
				break;
			}
		}
		
		if (Instance<Ball>.instance.isGetBall(owner.getPosition()) && 
		    Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) && 
		    !Instance<Ball>.instance.isRebounded)
		{
			if (paraPlayer == null)	//没有去抢的人
			{
				owner.rebound_is_success = true;
			}
			else	//撞人
			{
				// The chance is the owner's share of the combined rebound ratings as a percentage.
				// Ratings 60 and 40 give 60 / (60 + 40) * 100 = 60. The float cast keeps the
				// division from truncating to 0.
				owner.rebound_is_success = MathHelper.isInPercent(
					(float) owner.getData_Rebound() /
					(owner.getData_Rebound() + 
					  paraPlayer.getData_Rebound()) * 100);
				if (owner.rebound_is_success)
				{
					paraPlayer.rebound_is_success = false;
				}
				else
				{
					paraPlayer.rebound_is_success = true;
				}
			}
		}
	}

	/// <summary>
	/// Fixedupdate the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);
		
		if (owner.rebound_is_success)
		{
			if (!Instance<Ball>.instance.isGetBall(owner.getPosition()) && 
			    !Instance<Ball>.instance.isRebounded)
			{
				owner.rebound_is_success = false;
			}
		}

		//如果我篮板成功..拿到了球
		if (owner.trans_RightHand.position.y + 0.1f > 
		    Instance<Ball>.instance.getPosition().y && 
		    owner.rebound_is_success && 
		    Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()))
		{
			// Setting isRebounded stops a second taker. It also makes the reach check above leave
			// success in place.
			Instance<Ball>.instance.isRebounded = true;	//确认真正拿到球
			owner.getBallInHand();
			Instance<Ball>.instance.do_rebound_inhand();

			//UI - data
			if (owner.teamType == TeamType.USER)
			{
				Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.REBOUNDS]++;
			}
			else
			{
				Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.REBOUNDS]++;
			}
			
			Instance<AudioController>.instance.play(AudioType.Sound_catch);
		}

		if (owner.rebound_is_success)	//	我篮板成功
		{
			if (!owner.IsPlayingAnimation())
			{
				if (owner.teamType == TeamType.COMPUTER)
				{
					owner.do_dribble_stay();
				}
				//玩家状态将等待玩家操作状态
				else
				{
					Instance<Court>.instance.OnGrabedRebound(owner);
				}
			}
		}
		else if (!owner.IsPlayingAnimation())	//	我篮板失败
		{
			owner.do_idle();
		}
	}
}
