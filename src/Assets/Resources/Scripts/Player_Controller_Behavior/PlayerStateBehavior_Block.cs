/*
 * Runs a player's block attempt against the current shot. enter decides once whether the block
 * succeeds and, on failure, whether it is a foul, and stores both on the owner. On success it also
 * records the block point, the knock-back direction and the team's block count. fixedUpdate then
 * plays out the outcome each physics step. A success keeps calling the ball's do_block while it is
 * still shooting, then sends players from both teams after the loose ball. A failure ends in idle,
 * a rebound grab or a foul with free throws.
 */
using UnityEngine;

public class PlayerStateBehavior_Block : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Block instance;

	private PlayerStateBehavior_Block(){}

	/// <summary>
	/// Lazily creates the one shared instance that every player in this state uses, so all
	/// per-player data lives on the Player passed in.
	/// </summary>
	public static PlayerStateBehavior_Block getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Block();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);
		// Faces the shooter on the ground plane, so the ball's shoot_player must already be set
		// when this state is entered.
		owner.LookAt(MathHelper.setY(Instance<Ball>.instance.shoot_player.getPosition(), 0));
		owner.block_is_success = DSS.IsBlockSuccess(owner);

		//========battle/ dunk ball don't foul
		if(Instance<Ball>.instance.isDunk||Instance<Ball>.instance.isLayUp)
		{
			owner.block_is_success=false;
		}
		//========battle/ dunk ball don't foul

		if(!owner.block_is_success)
		{
			if(owner.teamType == TeamType.USER&&owner == Instance<Court>.instance.teamUser.getPlayer_ControlBall())
			{
				owner.playAnimation(AnimationName.player_block_fail, 1f, 0.8f);
				//========battle/ dunk ball don't foul
				if(Instance<Ball>.instance.isDunk||Instance<Ball>.instance.isLayUp){
					owner.block_is_foul = false;
				}
				else{
					owner.block_is_foul = DSS.IsBlockFoul(owner.paraPlayer, owner);
				}
				//========battle/ dunk ball don't foul
			}
			else
			{
				// Any failed blocker except the user's ball-controlling player has a 25% chance to
				// drop into plain defense, which skips the fail animation and leaves block_is_foul
				// unassigned here.
				if(MathHelper.isInPercent(25f))
				{
					owner.AI.do_defense_defense();
				}
				else
				{
					owner.playAnimation(AnimationName.player_block_fail, 1f, 0.8f);
					//========battle/ dunk ball don't foul
					if(Instance<Ball>.instance.isDunk||Instance<Ball>.instance.isLayUp){
						owner.block_is_foul = false;
					}
					else{
						owner.block_is_foul = DSS.IsBlockFoul(owner.paraPlayer, owner);
					}
					//========battle/ dunk ball don't foul
				}
			}
		}
		else
		{
			if(owner.teamType == TeamType.COMPUTER || owner != owner.team.getPlayer_ControlBall())
			{
				// Delays the success animation: fixedUpdate counts this down and starts
				// player_block_success 17 fixed steps later (15 down to -1, then play).
				owner.wait_frame = 15;
				owner.playAnimation(AnimationName.player_defense, 1f, 0.8f);
			}
			else
			{
				owner.playAnimation(AnimationName.player_block_success, 1f, -1);
			}

			// set data
			Instance<Ball>.instance.player_make_ball_outside = owner;
			// The block point is placed over the right hand, at a height set by body type: SMALL
			// 2.85, NORMAL 2.95, BIG 3.14.
			if(owner.heightType == HeightType.SMALL)
			{
				Instance<Ball>.instance.block_block_point = MathHelper.setY(owner.trans_RightHand.position, 2.85f);
			}
			else if(owner.heightType == HeightType.NORMAL)
			{
				Instance<Ball>.instance.block_block_point = MathHelper.setY(owner.trans_RightHand.position, 2.95f);
			}
			else if(owner.heightType == HeightType.BIG)
			{
				Instance<Ball>.instance.block_block_point = MathHelper.setY(owner.trans_RightHand.position, 3.14f);
			}
			
			// Horizontal direction from the blocker to the ball; the outer setY zeroes Y, so only
			// X and Z count. Example: ball (2, 3, 1) and blocker (1, 0, 0) give (1, 0, 1).
			Instance<Ball>.instance.block_blocked_back = MathHelper.setY(Instance<Ball>.instance.getPosition() - MathHelper.setY(owner.getPosition(), Instance<Ball>.instance.getPosition().y + 0.3f), 0);

				// 记数
			if(owner.teamType == TeamType.USER)
			{
				Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.BLOCKS]++;
			}
			else
			{
				Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.BLOCKS]++;
			}
		}
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);
		if(owner.block_is_success)
		{
			// -2 marks that the delayed success animation has already started, so it is not
			// restarted on later steps.
			if(owner.wait_frame < 0 && (owner.teamType == TeamType.COMPUTER || owner != owner.team.getPlayer_ControlBall()))
			{
				if(!owner.IsPlayingAnimation(AnimationName.player_block_success) && owner.wait_frame != -2)
				{
					owner.playAnimation(AnimationName.player_block_success, 1f, -1);
					owner.wait_frame = -2;
				}
			}
			else
			{
				--owner.wait_frame;
			}

			if(Instance<Ball>.instance.isShooting)
			{
				// Frames left for the block, taken from animation progress. normalizedTime 0.3
				// gives 30 - 18 = 12. Results outside 0..15, such as 24 at 0.1 or -6 at 0.6,
				// become 15.
				Instance<Ball>.instance.block_leftframe = 30 - (int)(owner.myAnimation[AnimationName.player_block_success].normalizedTime*60);
				if(Instance<Ball>.instance.block_leftframe < 0|| Instance<Ball>.instance.block_leftframe>15)
				{
					Instance<Ball>.instance.block_leftframe = 15;
				}

				Instance<Ball>.instance.do_block();
			}

			if(
				(owner.myAnimation[AnimationName.player_block_success].normalizedTime > 0.9f)||
				(!owner.IsPlayingAnimation() && !Instance<Ball>.instance.isInSomeOneHand && Instance<Ball>.instance.isInState(BallState_Rebound.getInstance())))
			{
				if(owner.teamType == TeamType.COMPUTER)
				{
					owner.AI.do_chase_ball();

					// If the computer blocker's matchup is the user's ball controller, that player
					// idles and its closest teammate chases instead.
					if(owner.paraPlayer == owner.paraPlayer.team.getPlayer_ControlBall())
					{
						owner.paraPlayer.do_idle();
						owner.paraPlayer.team.getPlayer_ClosestTeammate(owner.paraPlayer).AI.do_chase_ball();
					}
					else
					{
						owner.paraPlayer.AI.do_chase_ball();
					}
				}
				else
				{
					if(owner == owner.team.getPlayer_ControlBall())
					{
						// A teammate chases: the closest one, or, if that one is already
						// rebounding, the first other teammate by index that is not.
						owner.do_idle();
						// teammate chase ball
						if(owner.team.getPlayer_ClosestTeammate(owner).isInState(PlayerStateBehavior_Rebound.getInstance()))
						{
							// not closestteammate chase ball
							for(int i = 0; i < Team.PlayerCount; i++)
							{
								if(owner.team.getPlayer(i) != owner && !owner.team.getPlayer(i).isInState(PlayerStateBehavior_Rebound.getInstance()))
								{
									owner.team.getPlayer(i).AI.do_chase_ball();
									break;
								}
							}
						}
						else
						{
							owner.team.getPlayer_ClosestTeammate(owner).AI.do_chase_ball();
						}

						// defense chase 
						Player playerChase = owner.paraPlayer;
						if(playerChase == Instance<Ball>.instance.shoot_player)
						{
							playerChase = owner.getParaTeam().getPlayer_ClosestTeammate(owner.paraPlayer);
						}
						playerChase.AI.do_chase_ball();
						for(int i = 0; i < Team.PlayerCount; i++)
						{
							if(owner.getParaTeam().getPlayer(i) != playerChase&&
							   owner.getParaTeam().getPlayer(i) != Instance<Ball>.instance.shoot_player&&
							   !owner.getParaTeam().getPlayer(i).isInState(PlayerStateBehavior_Rebound.getInstance()))
							{
								owner.getParaTeam().getPlayer(i).AI.do_chase_ball();
								break;
							}
						}
					}
					else
					{
						owner.AI.do_chase_ball();

						if(owner.paraPlayer == Instance<Ball>.instance.shoot_player)
						{
							owner.getParaTeam().getPlayer_ClosestTeammate(owner.paraPlayer).AI.do_chase_ball();
						}
						else
						{
							owner.paraPlayer.AI.do_chase_ball();
						}
					}
				}
			}
		}
		else
		{
			if(!owner.IsPlayingAnimation()){
				if(owner.teamType == TeamType.COMPUTER)
				{
					owner.AI.do_defense_grabrebound();
				}
				else
				{
					owner.do_idle();
				}
			}
			else if((owner.myAnimation[AnimationName.player_block_fail].normalizedTime > 0.7f)||!owner.IsPlayingAnimation())
			{
				if(owner.block_is_foul)
				{
					if(!Instance<Court>.instance.isInState(CourtStateFoul.getInstance()))
					{
						// A shot from the three-point area earns three free throws, any other shot
						// two.
						if(GameHelper.IsInThreePointArea(Instance<Ball>.instance.pos_Shoot, owner.getOffenseDirection() == OffenseDirection.RIGHT))
						{
							Instance<Court>.instance.count_FreeThrow = 3;
						}
						else
						{
							Instance<Court>.instance.count_FreeThrow = 2;
						}
						Instance<UIGame>.instance.show_event(owner.teamType == TeamType.USER, owner.number, "Illegal Defense");
						Instance<Court>.instance.do_foul(FoulType.BLOCK, owner.teamType);
					}
				}
			}
		}
	}
}
