/*
 * Running state: entry picks a run animation and its speed and drops any held ball into a rebound.
 * Each step, a user-team runner can grab a rebound and add to the user rebound count.
 */
using UnityEngine;

public class PlayerStateBehavior_Run : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Run instance;	
	
	private PlayerStateBehavior_Run(){}
	
	public static PlayerStateBehavior_Run getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Run();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);

		// The fast run needs speed 9 or more, the opposing team on offense and the player past
		// half court. It plays at speed × 0.111, so 9 gives about 1.0. Otherwise the run plays at
		// 0.3 × move speed, so 5 gives 1.5.
		if(owner.getData_Speed() >= 9)
		{
			if(owner.getParaTeam().getIsOffense())
			{
				if(owner.IsCrossHalfCourt())
				{
					owner.playAnimation(AnimationName.player_run_fast, owner.getData_Speed() * 0.111f, -1);
				}
				else
				{
					owner.playAnimation(AnimationName.player_run, 1.5f * owner.getMoveSpeed() * 0.2f, -1);
				}
			}
			else
			{
				owner.playAnimation(AnimationName.player_run, 1.5f * owner.getMoveSpeed() * 0.2f, -1);
			}
		}
		else
		{
			owner.playAnimation(AnimationName.player_run, 1.5f * owner.getMoveSpeed() * 0.2f, -1);
		}		

		// if player in ball in hand
		if(owner.isBallInHand())
		{
			Instance<Ball>.instance.do_rebound();
		}
	}
	
	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);
		
		// Grab Rebound
		if(Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) && Instance<Ball>.instance.isGetBall(owner.getPosition()))
		{
			if(Instance<Ball>.instance.getPosition().y < 1.8f && !Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()) && owner.teamType == TeamType.USER)
			{
				Instance<Court>.instance.OnGrabedRebound(owner);
				Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.REBOUNDS]++;
			}
		}
	}
}
