/*
 * Drives a player through a jump ball. On entry it plays the jump-ball clip, mirrors it by offense
 * direction and faces the camera, and it locks the user's buttons except pause. Each physics step
 * then decides whether this player wins the tip. A win sets the shared Ball.isJumpBalled flag and
 * Court.isUserGetJumpBall, resets the ball's velocity, launches the ball and sends the team's
 * point guard after it. On exit the buttons are unlocked again.
 */
using UnityEngine;

/// <summary>
/// 跳球
/// </summary>
public class PlayerStateBehavior_JumpBall : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_JumpBall instance;

	/// <summary>
	/// Prevents a default instance of the <see cref="PlayerStateBehavior_JumpBall"/> class from being created.
	/// </summary>
	private PlayerStateBehavior_JumpBall()
	{}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static PlayerStateBehavior_JumpBall getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_JumpBall();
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
		owner.playAnimation(AnimationName.player_jumpball, 1f, 0.8f);

		// One clip serves both offense directions: LEFT gets the mirrored variant and any other
		// value gets the normal one.
		if (owner.getOffenseDirection() == OffenseDirection.LEFT)
		{
			owner.setMirrorAnimation();
		}
		else
		{
			owner.setNormalAnimation();
		}

		// The camera position is projected to height 0 before the player turns toward it.
		owner.LookAt(MathHelper.setY(Instance<CameraController>.instance.getCameraPos(), 0f));

        // Locks apply only once the tutorial is finished or during its real-game stage. The user
        // team keeps pause but cannot pass, shoot or steer until exit releases these locks.
        if (GameData.IsFinishTutorial || 
            TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            if (owner.teamType == TeamType.USER)
            {
                Instance<UIGame>.instance.isLockPauseBtn = false;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = true;
                Instance<UIGame>.instance.isLockJoystick = true;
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

		// In the jump-ball tutorial, the tip is scripted instead of tested against hand position.
		// Only the user-side player acts; computer players return at once. The player takes the
		// ball at the apex (y above 2.8), or below y 1 once the animation has ended with no tip.
		// The final return skips the normal contest.
		if (TutorialController.preTutorialType == TutorialType.Game_JumpBall)
		{
			if (owner.teamType == TeamType.COMPUTER)
			{
				return;
			}

			if (!Instance<Ball>.instance.isJumpBalled)
			{
				if (Instance<Ball>.instance.getPosition().y > 2.8f)
				{
					Instance<Court>.instance.isUserGetJumpBall = (owner.teamType == TeamType.USER);
					Instance<Ball>.instance.isJumpBalled = true;
					Instance<Ball>.instance.rigidbody.velocity = Vector3.zero;
					// VelocityChange ignores mass, and the velocity was just zeroed, so the ball's
					// new velocity is the guard's position with y replaced. For example, a guard
					// at (4, 0, -3) gives (4, -0.5, -3).
					Instance<Ball>.instance.rigidbody.AddForce(
						MathHelper.setY(
							owner.team.getPlayer(PlayerType.POINTGUARD)
							.getPosition(), -0.5f), ForceMode.VelocityChange);
					owner.team.getPlayer(PlayerType.POINTGUARD).
						AI.do_chase_ball();

					Instance<AudioController>.instance.play(
						AudioType.Sound_cheer_score);
					Instance<AudioController>.instance.play(
						AudioType.Sound_catch);
				}
			}


			if (!owner.IsPlayingAnimation() && !Instance<Ball>.instance.isJumpBalled)
			{
				if (Instance<Ball>.instance.getPosition().y < 1f)
				{
					Instance<Court>.instance.isUserGetJumpBall = (owner.teamType == TeamType.USER);
					Instance<Ball>.instance.isJumpBalled = true;
					Instance<Ball>.instance.rigidbody.velocity = Vector3.zero;
					// This branch uses y 1 instead of -0.5, so the ball is lifted from near the
					// floor rather than pushed down.
					Instance<Ball>.instance.rigidbody.AddForce(
						MathHelper.setY(
							owner.team.getPlayer(PlayerType.POINTGUARD)
							.getPosition(), 1f), ForceMode.VelocityChange);
					owner.team.getPlayer(PlayerType.POINTGUARD).
						AI.do_chase_ball();

					Instance<AudioController>.instance.play(
						AudioType.Sound_cheer_score);
					Instance<AudioController>.instance.play(
						AudioType.Sound_catch);
				}
			}

			return;
		}

		// Both jump-ball players run this check each step. The first to pass claims the tip, and
		// setting isJumpBalled keeps the other from claiming it later.
		if (!Instance<Ball>.instance.isJumpBalled)	//如果球还没有被抢断，可以抢断
		{
			if (Instance<Ball>.instance.getPosition().y > 2.8f)	//如果球升到了最高点，抢断判定开始
			{
				// The hand may be at most 0.1 below the ball and within squared distance 0.9
				// (about 0.95 units). For example, hand y 2.85 against ball y 2.9 gives -0.05,
				// which passes the height test.
				if (((owner.trans_LeftHand.position.y - 
					 Instance<Ball>.instance.getPosition().y) > -0.1f) && 
				    (MathHelper.getSqrDistance(owner.trans_LeftHand.position, 
								 Instance<Ball>.instance.getPosition()) 
					 < 0.9f))
				{
					Instance<Court>.instance.isUserGetJumpBall = (owner.teamType == TeamType.USER);
					Instance<Ball>.instance.isJumpBalled = true;	//完成抢断
					Instance<Ball>.instance.rigidbody.velocity = Vector3.zero;
					Instance<Ball>.instance.rigidbody.AddForce(
						MathHelper.setY(
							owner.team.getPlayer(PlayerType.POINTGUARD)
							.getPosition(), -0.6f), ForceMode.VelocityChange);
					owner.team.getPlayer(PlayerType.POINTGUARD).
						AI.do_chase_ball();	//持球人动作

                    Instance<AudioController>.instance.play(
						AudioType.Sound_cheer_score);

                    Instance<AudioController>.instance.play(
						AudioType.Sound_catch);
				}
			}
		}
	}

	/// <summary>
	/// Exit the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void exit(Player owner)
	{
		base.exit(owner);
		owner.setNormalAnimation();

		// When owner.paraPlayer is no longer in this state, leaving forces isJumpBalled true. The
		// flag therefore ends set even when nobody claimed the tip.
		if (!owner.paraPlayer.isInState(getInstance()))
		{
			Instance<Ball>.instance.isJumpBalled = true;
		}

        // This uses the same condition as entry, but it releases all four locks for either team.
        if (GameData.IsFinishTutorial || 
            TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            Instance<UIGame>.instance.isLockPauseBtn = false;
            Instance<UIGame>.instance.isLockPassBtn = false;
            Instance<UIGame>.instance.isLockShootBtn = false;
            Instance<UIGame>.instance.isLockJoystick = false;
        }
	}
}
