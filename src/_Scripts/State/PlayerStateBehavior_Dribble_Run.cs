/*
 * Runs every physics step while a player dribbles on the move. Each step it picks a run or
 * charging animation, keeps the ball in hand in its run-dribble state, and mirrors the animation
 * by the direction of x movement since the last step. It may also send the opposing help defender
 * in. One lazily created instance is shared by every player, so per-player data such as pos_pre
 * lives on the Player passed in; fixedUpdate reads that value before overwriting it.
 */
using UnityEngine;

public class PlayerStateBehavior_Dribble_Run : AbstractPlayerStateBehavior {

	public static PlayerStateBehavior_Dribble_Run instance;
	
	private PlayerStateBehavior_Dribble_Run(){}
	
	/// <summary>
	/// Created on the first call and reused afterwards, since the behavior holds nothing per
	/// player.
	/// </summary>
	public static PlayerStateBehavior_Dribble_Run getInstance(){
		if(instance == null){
			instance = new PlayerStateBehavior_Dribble_Run();
		}
		return instance;
	}

	public override void fixedUpdate (Player owner)
	{
		base.fixedUpdate (owner);

		//进攻方进入三分停球感觉紧张音效
		if(owner.teamType == TeamType.USER && !owner.team.isPlayIntenseSound && !GameHelper.IsInThreePointArea(owner.getPosition(),owner.getOffenseDirection () == OffenseDirection.LEFT)){
			// The team flag stops the sound from repeating until something else clears it. It
			// fires for the user's team while the carrier is outside the three-point area for its
			// offense direction.
			owner.team.isPlayIntenseSound = true;
			Instance<AudioController>.instance.play(AudioType.Sound_audience_playing_intense);
		}
		if (TutorialController.preTutorialType == TutorialType.Game_Steal) {
			if (DSS.IsCanDunk (owner) || DSS.IsCanLayUp (owner)) {
				Instance<Court>.instance.tutorial.do_tutorial (TutorialType.Game_LayUp);
			}
		}

		// When charging, the carrier's physical rating is compared with the matched opponent's. If
		// they are equal, the forward charge plays; if the carrier's is lower, the pushed-back
		// variant plays; if it is higher, the normal run is used.
		if(owner.dribblerun_is_charging){
			if(owner.getData_Physical() == owner.paraPlayer.getData_Physical()){				
				owner.playAnimation(AnimationName.player_dribble_charging,1.4f,0.8f);
			}else if(owner.getData_Physical() < owner.paraPlayer.getData_Physical()){				
				owner.playAnimation(AnimationName.player_dribble_charging_back,1f,0.8f);
			}else{
				// Playback speed scales with move speed, so a move speed of 5 plays at 1.0.
				owner.playAnimation (AnimationName.player_dribble_run, owner.getMoveSpeed() * 0.2f, 0.5f);
			}
		}else{
			owner.playAnimation (AnimationName.player_dribble_run, owner.getMoveSpeed() * 0.2f, 0.5f);
		}



		owner.getBallInHand ();
		Instance<Ball>.instance.do_dribble_run ();

		//计算是否要镜像
		if ((owner.getOffenseDirection () == OffenseDirection.LEFT && owner.getPosition ().x > owner.pos_pre.x) || (owner.getOffenseDirection () == OffenseDirection.RIGHT && owner.getPosition ().x < owner.pos_pre.x)) {
			owner.isUserRightHand = true;
		} else {
			owner.isUserRightHand = false;
		}

		// This must be stored after the comparison above, so that the next step compares against
		// this step's position.
		owner.pos_pre = owner.getPosition ();

		if (owner.isUserRightHand) {
			owner.setMirrorAnimation ();
		} else {
			owner.setNormalAnimation ();
		}

		//计算是否进入加大防守范围,看看帮助侧后防能否进入防守

		if (!owner.IsBeingDefense () ) {
			// This runs only for an unguarded carrier whose matched opponent is not already the
			// help defender. Help comes when the carrier is within the team's squared distance of
			// the ground point for its offense side.
			if (owner.team.is_use_helpdefense && owner.paraPlayer != owner.getParaTeam ().getPlayer_HelpDefense ()) {
				if (MathHelper.getSqrDistance (owner.getPosition (), owner.getOffenseDirection () == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground) < owner.team.distance_sqrt_go_help_defense) {
					owner.getParaTeam ().getPlayer_HelpDefense ().AI.time_Stop = 0f;
					owner.getParaTeam ().getPlayer_HelpDefense ().AI.do_defense_helpdefense ();
				}
			}
		}



	}

	public override void exit (Player owner)
	{
		base.exit (owner);
		// Clears any mirroring set during the run so it does not carry into the next state.
		owner.setNormalAnimation();
	}


}
