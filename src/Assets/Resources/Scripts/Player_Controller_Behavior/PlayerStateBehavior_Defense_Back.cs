/*
 * A defender backs off, with the reaction chosen by comparing its physical stat against its
 * matchup's. A weaker defender plays the back-off animation, and a stronger one runs a hand-up
 * that fixedUpdate pauses and resumes. When the stats are equal, neither animation starts. Every
 * path goes to do_defense once no animation is playing.
 */
using UnityEngine;

public class PlayerStateBehavior_Defense_Back : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Defense_Back instance;
	
	private PlayerStateBehavior_Defense_Back(){}
	
	public static PlayerStateBehavior_Defense_Back getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Defense_Back();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);

		owner.defense_is__will_handup = false;
		if(owner.getData_Physical() < owner.paraPlayer.getData_Physical())
		{
			owner.playAnimation(AnimationName.player_defenseback, 1, 0.8f);
		}
		else if(owner.getData_Physical() > owner.paraPlayer.getData_Physical())
		{
			// first, hand up
			owner.playAnimation(AnimationName.player_defensehandup, 1, 0.8f);

			owner.defense_is__will_handup = true;
			owner.defense_handup_time = 0;
			owner.defense_is_handuped = false;
		}
		
		owner.LookAt(MathHelper.setY(owner.getParaPlayerPosition(), 0));

		//判断犯规
		if(DSS.IsChargingFoul(owner.paraPlayer, owner))
		{
			// A charging foul is decided once, on entry. The penalised team comes from
			// DSS.whoFoul, so it need not be the owner's.
			Instance<UIGame>.instance.show_event(owner.teamType == TeamType.USER, owner.number, "Charging Foul");
			Instance<Court>.instance.do_foul(FoulType.CHARGING, DSS.whoFoul(owner, owner.paraPlayer).teamType);
			return;
		}
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

		if(owner.defense_is__will_handup)
		{
			if(!owner.defense_is_handuped)
			{
				// The hand-up freezes at 60%, holds for 0.8 s of fixed time, then resumes from
				// 60%. At a 0.02 s step the hold lasts 40 steps.
				if(owner.myAnimation[AnimationName.player_defensehandup].normalizedTime > 0.6f)
				{
					owner.stopAnimation();
				}

				if(!owner.IsPlayingAnimation())
				{
					owner.defense_handup_time += Time.fixedDeltaTime;
				}

				if(owner.defense_handup_time >= 0.8f)
				{
					owner.defense_is_handuped = true;
					owner.myAnimation[AnimationName.player_defensehandup].normalizedTime = 0.6f;
					owner.playAnimation(AnimationName.player_defensehandup, 1, 0.8f);
				}
			}
			else
			{
				if(!owner.IsPlayingAnimation())
				{
					owner.do_defense();
				}
			}
		}
		else
		{
			if(!owner.IsPlayingAnimation())
			{
				owner.do_defense();
			}
		}
	}
}
