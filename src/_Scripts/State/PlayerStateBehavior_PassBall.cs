/*
 * Handles a pass. On entry the passer faces the teammate the team picks as catcher, plays a pass
 * animation, stores that catcher on the ball and starts the ball's pass. When the animation ends,
 * the ball is released if it is still parented to the passer, and the passer moves on. User
 * passers have pass, shoot and joystick locked on entry and unlocked on exit, outside tutorial
 * steps.
 */
using UnityEngine;

public class PlayerStateBehavior_PassBall : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_PassBall instance;

	private PlayerStateBehavior_PassBall ()
	{
	}

	public static PlayerStateBehavior_PassBall getInstance ()
	{
		if (instance == null) {
			instance = new PlayerStateBehavior_PassBall ();
		}
		return instance;
	}

	public override void enter (Player owner)
	{
		base.enter (owner);

		// The same catcher is handed to the ball further down, before do_pass is called.
		Player player_getball = owner.team.getPlayer_CatchPass(owner);
		owner.LookAt (player_getball.getPosition ());//在起身的时候就朝向目标位置
		// && binds tighter than ||, so this reads as (computer and comLevel at least 4) or (user
		// and the user team's level at least 4). Only then is the second pass animation possible,
		// at even odds.
		if (owner.teamType == TeamType.COMPUTER && UIChooseTeam.comLevel >= 4 || (owner.teamType == TeamType.USER && GameData.TeamLevel[UIChooseTeam.indexInTeamData_User] >= 4)) {
			if (MathHelper.isInPercent (50f)) {
				owner.playAnimation (AnimationName.player_pass, 1f, -1f);
			} else {
				owner.playAnimation (AnimationName.player_pass2, 1f, -1f);
			}
		} else {
			owner.playAnimation (AnimationName.player_pass, 1f, -1f);
		}
		Instance<Ball>.instance.pass_player_catch_ball = player_getball;
		
		owner.getBallInHand ();
		Instance<Ball>.instance.do_pass (false);

		// Locks apply only once the tutorial is finished or during the real-game tutorial step.
		// Pause stays unlocked.
		if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame) {
			if (owner.teamType == TeamType.USER) {
				Instance<UIGame>.instance.isLockPauseBtn = false;
				Instance<UIGame>.instance.isLockPassBtn = true;
				Instance<UIGame>.instance.isLockShootBtn = true;
				Instance<UIGame>.instance.isLockJoystick = true;
			}
		}

		Instance<AudioController>.instance.play(AudioType.Sound_layup);
	}

	public override void fixedUpdate (Player owner)
	{
		base.fixedUpdate (owner);

		//动作结束返回idle

		if (!owner.IsPlayingAnimation ()) {
			//起身结束
			if (Instance<Ball>.instance.isInSomeOneHand && Instance<Ball>.instance.myTransform.parent == owner.myTransform) {
				// Released only while the ball is still held and parented to this passer. A ball
				// that was already caught or left the hand is not touched.
				owner.getBallOutHand ();
			}

			// Computer passers go to AI position finding; user passers return to idle.
			if(owner.teamType == TeamType.COMPUTER){
				owner.AI.do_offense_findpos ();
			}else{
				owner.do_idle ();
			}
		}

	}

	public override void exit (Player owner)
	{
		base.exit (owner);

		// Uses the same condition as enter, so every lock set there is undone here.
		if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame) {

			if (owner.teamType == TeamType.USER) {
				Instance<UIGame>.instance.isLockPauseBtn = false;
				Instance<UIGame>.instance.isLockPassBtn = false;
				Instance<UIGame>.instance.isLockShootBtn = false;
				Instance<UIGame>.instance.isLockJoystick = false;
			}
		}
	}
}
