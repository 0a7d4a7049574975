/*
 * Defensive stance: entry plays one of two defense animations and drops any held ball into a
 * rebound. Each step the player turns toward its matchup and grabs a rebound that comes within
 * reach.
 */
using System;
using UnityEngine;

public class PlayerStateBehavior_Defense : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Defense instance;
	
	private PlayerStateBehavior_Defense(){}

	public static PlayerStateBehavior_Defense getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Defense();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);
		// Range(0,2) on ints returns 0 or 1, so each animation has a 50% chance.
		if(UnityEngine.Random.Range(0,2) == 0)
		owner.playAnimation(AnimationName.player_defense, 1, 0.8f);
		else
			owner.playAnimation(AnimationName.player_defense2, 1, 0.8f);
				
		if(owner.isBallInHand())
		{
			Instance<Ball>.instance.do_rebound();
		}
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

		if(owner.teamType == TeamType.COMPUTER || owner != Instance<Court>.instance.teamUser.getPlayer_ControlBall())
		{
			owner.LookAtSmooth(owner.paraPlayer.getPosition());
		}
		
		// Grab Rebound
		if(Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) && Instance<Ball>.instance.isGetBall(owner.getPosition()))
		{
			// Rebounds are taken only below height 1.8 and never during free throws.
			if(Instance<Ball>.instance.getPosition().y < 1.8f && !Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
			{
				Instance<Court>.instance.OnGrabedRebound(owner);
			}
		}
	}
}
