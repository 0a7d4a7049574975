/*
 * Resolves a steal attempt. For a user stealer, enter decides success from distance and the ball
 * handler's state, while a computer stealer keeps the steal_is_success it already has. A success
 * takes the ball, knocks an opponent over and counts the steal. fixedUpdate then sidesteps and
 * heads for the ball-in point before OnGrabedRebound passes possession. A failed user steal
 * returns to defense and may be called as a foul. exit restores animation and controls, with the
 * Game_Steal tutorial settings applied last.
 */
using System;
using UnityEngine;

public class PlayerStateBehavior_Steal : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Steal instance;	
	
	private PlayerStateBehavior_Steal(){}
	
	public static PlayerStateBehavior_Steal getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Steal();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);

		// user
		if(owner.teamType == TeamType.USER)
		{
			// A user steal can succeed only against an opponent in Dribble_Stay within a squared
			// distance of 2, about 1.41 units.
			if(owner.paraPlayer.team.IsAnyOneControlBall() && owner.paraPlayer.team.getPlayer_ControlBall().isInState(PlayerStateBehavior_Dribble_Stay.getInstance()) && Vector3.SqrMagnitude(owner.getPosition() - owner.paraPlayer.team.getPlayer_ControlBall().getPosition()) < 2)
			{
				owner.steal_is_success = DSS.IsStealSuccess(owner, owner.getData_Steal(), false);		
			}
			else
			{
				owner.steal_is_success = false;
			}
			
			// && binds tighter than ||, so controls lock on any user success and always for the
			// controlled player.
			if(owner.teamType == TeamType.USER && owner.steal_is_success || owner == Instance<Court>.instance.teamUser.player_control)
			{
				Instance<UIGame>.instance.isLockPauseBtn = false;
				Instance<UIGame>.instance.isLockPassBtn = true;
				Instance<UIGame>.instance.isLockShootBtn = true;
				Instance<UIGame>.instance.isLockJoystick = true;
			}

			owner.LookAt(owner.getParaTeam().getPlayer_ControlBall().getPosition());
		}

		// Anim
		if(owner.steal_is_success)
		{
			owner.getBallInHand();// play ball in hand Anim
				
			owner.playAnimation(AnimationName.player_steal_success, 1, 0.5f);		
			Instance<AudioController>.instance.play(AudioType.Sound_catch);

			// head data
			owner.getBallInHand();
			Instance<Ball>.instance.do_steal();
			
			if(owner.teamType == TeamType.USER)
			{
				// user right hand
				owner.isUserRightHand = false;

				// The opponent knocked over is the ball controller if there is one, otherwise the
				// opponent closest to the stealer.
				Player playerTumble;				
				if(owner.getParaTeam().IsAnyOneControlBall())
				{
					playerTumble = owner.getParaTeam().getPlayer_ControlBall();
				}
				else
				{
					playerTumble = owner.getParaTeam().getPlayer_ClosestToTarget(owner.getPosition());
				}
				
				playerTumble.AI.do_tumble();
				// 数据面板
				Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.STEALS]++;
				if(UnityEngine.Random.Range(0, 2)==0)
				{
					Instance<AudioController>.instance.play(AudioType.Sound_audience_man);
				}
				else
				{
					Instance<AudioController>.instance.play(AudioType.Sound_audience_women);
				}
			}
			else
			{
				owner.getParaTeam().getPlayer_ControlBall().do_tumble();
				// 数据面板
				Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.STEALS]++;
			}
		}
		else
		{
			owner.playAnimation(AnimationName.player_steal_fail, 1.5f, 0.3f);
		}
	}
	
	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);
		
		// Once the fail animation ends, a failed user steal goes back to defense and may then be
		// called as a foul.
		if(owner.teamType == TeamType.USER && !owner.steal_is_success && !owner.IsPlayingAnimation())
		{
			owner.do_defense();
			if(DSS.IsStealFoul(owner.paraPlayer, owner))
			{
				Instance<UIGame>.instance.show_event(owner.teamType == TeamType.USER, owner.number, "Illegal Defense");
				Instance<Court>.instance.do_foul(FoulType.STEAL, owner.teamType);
			}
		}

		if(owner.steal_is_success)
		{
			// move
			if(owner.myAnimation[AnimationName.player_steal_success].normalizedTime > 0.4f && owner.myAnimation[AnimationName.player_steal_success].normalizedTime <= 0.5f)
			{
				// Between 40% and 50% of the animation, the player sidesteps one unit along its
				// right axis, or its left when mirrored, at normal speed plus 2.
				if(!owner.isMirror)
				{
					checkIsToMirror(owner);
				}
				
				if(owner.isMirror)
				{
					GameHelper.MoveTo(owner, owner.getPosition() - owner.myTransform.right, Global.NormalMoveSpeed_Player+2, false);
				}
				else
				{
					GameHelper.MoveTo(owner, owner.myTransform.right+owner.getPosition(), Global.NormalMoveSpeed_Player+2, false);
				}			
			}
			else if(owner.myAnimation[AnimationName.player_steal_success].normalizedTime > 0.5f && owner.myAnimation[AnimationName.player_steal_success].normalizedTime <= 0.9f)
			{			
				// From 50% to 90% the player heads for the ball-in ground point for its offense
				// side. After that, or once the animation stops, possession is passed on.
				GameHelper.MoveTo(owner, owner.getOffenseDirection() == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground, Global.NormalMoveSpeed_Player, true);
			}
			// end
			else if(owner.myAnimation[AnimationName.player_steal_success].normalizedTime > 0.9f || !owner.IsPlayingAnimation(AnimationName.player_steal_success))
			{
				Instance<Court>.instance.OnGrabedRebound(owner);
			}
		}
	}
	
	public override void exit(Player owner)
	{
		base.exit(owner);
		
		owner.setNormalAnimation();
		
		if(owner == Instance<Court>.instance.teamUser.player_control)
		{
			Instance<UIGame>.instance.isLockPauseBtn = false;
			Instance<UIGame>.instance.isLockPassBtn = false;
			Instance<UIGame>.instance.isLockShootBtn = false;
			Instance<UIGame>.instance.isLockJoystick = false;
		}

		// tutorial
		if(TutorialController.preTutorialType == TutorialType.Game_Steal)
		{
			// These settings run after the unlock above and override it. A success frees only the
			// joystick and shows a drag hint; a failure frees only shoot.
			if(owner.steal_is_success)
			{
				// show dragging hand
				Instance<UIGame>.instance.isLockPauseBtn = true;
				Instance<UIGame>.instance.isLockPassBtn = true;
				Instance<UIGame>.instance.isLockShootBtn = true;
				Instance<UIGame>.instance.isLockJoystick = false;
				
				Instance<UIGame>.instance.showTutorialHandDragJoystick();
				Instance<UIGame>.instance.showTutorialLabel("Move your player to scoring area");
			}
			else
			{
				Instance<UIGame>.instance.isLockPauseBtn = true;
				Instance<UIGame>.instance.isLockPassBtn = true;
				Instance<UIGame>.instance.isLockShootBtn = false;
				Instance<UIGame>.instance.isLockJoystick = true;
			}
		}
	}
	
	private void checkIsToMirror(Player owner)
	{
		// Mirrors when the player is past centre on the wrong side for its offense direction, for
		// example attacking LEFT at x = 3.
		if((owner.getOffenseDirection() == OffenseDirection.LEFT && owner.getPosition().x > 0) || 
		   (owner.getOffenseDirection() == OffenseDirection.RIGHT && owner.getPosition().x < 0))
		{
			owner.setMirrorAnimation();
		}
	}
}
