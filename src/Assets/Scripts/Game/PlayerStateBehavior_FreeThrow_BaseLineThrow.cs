/// <summary>
/// Runs two player behaviors, free throw and baseline inbound, as lazily created singletons. A free
/// throw counts an attempt, shoots the ball and decrements the court's count_FreeThrow; the last
/// throw hands offense to the shooter's team and, on exit, resumes play and unlocks the game UI
/// outside the tutorial. A baseline throw picks a receiver, faces them and releases the ball, then
/// moves the AI to its after-baseline state when the animation ends.
/// </summary>
public class PlayerStateBehavior_FreeThrow : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_FreeThrow instance;

	private PlayerStateBehavior_FreeThrow()
	{}

	public static PlayerStateBehavior_FreeThrow getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_FreeThrow();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);

		if (owner.teamType == TeamType.USER)
		{
			Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.SHOOTATTEMPTS]++;
		}
		else
		{
			Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.SHOOTATTEMPTS]++;
		}
		owner.playAnimation(AnimationName.player_shoot_early, 1f, 0.5f);
		owner.getBallInHand();
		Instance<Ball>.instance.OnShoot(owner, false, false, true);

		// Decrement comes first: with two throws awarded, the first leaves 1 and the second
		// reaches 0 and ends the sequence.
		Instance<Court>.instance.count_FreeThrow--;
		if (Instance<Court>.instance.count_FreeThrow == 0)
		{
			owner.team.setIsOffense(true);
			Instance<Court>.instance.OnFreeThrowEnd();
		}
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

		if (!owner.IsPlayingAnimation())
		{
			owner.do_idle();
		}
	}

	public override void exit(Player owner)
	{
		base.exit(owner);

		// Only the last throw's exit resumes play, since its enter brought the count to 0.
		if (Instance<Court>.instance.count_FreeThrow == 0)
		{
			Instance<Court>.instance.do_playing();
            if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
            {
                Instance<UIGame>.instance.isLockPauseBtn = false;
                Instance<UIGame>.instance.isLockPassBtn = false;
                Instance<UIGame>.instance.isLockShootBtn = false;
                Instance<UIGame>.instance.isLockJoystick = false;
            }
		}
	}
}

public class PlayerStateBehavior_BaseLineThrow : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_BaseLineThrow instance;

	private PlayerStateBehavior_BaseLineThrow()
	{}
	
	public static PlayerStateBehavior_BaseLineThrow getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_BaseLineThrow();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);

		if (owner.teamType == TeamType.COMPUTER)
		{
			// A computer inbounder passes to the first teammate whose AI is in AcceptBaseLineBall;
			// if none is, pass_player_catch_ball keeps its previous value.
			for (int i = 0; i < Team.PlayerCount; ++i)
			{
				if (owner.team.getPlayer(i).AI.isInState(PlayerAIState_AcceptBaseLineBall.getInstance()))
				{
					Instance<Ball>.instance.pass_player_catch_ball = owner.team.getPlayer(i);
					break;
				}
			}
		}
		else
		{
			Instance<Ball>.instance.pass_player_catch_ball = owner.team.getPlayer_ClosestTeammate(owner);
			// A user inbounder passes to the closest teammate; if that is the ball controller, the
			// first other accepting teammate is sent to offense positioning.
			if (Instance<Ball>.instance.pass_player_catch_ball == owner.team.getPlayer_ControlBall())
			{
				for (int i = 0; i < Team.PlayerCount; ++i)
				{
					if (owner.team.getPlayer(i).AI.isInState(PlayerAIState_AcceptBaseLineBall.getInstance())
					    && owner.team.getPlayer(i) != owner.team.getPlayer_ControlBall())
					{
						owner.team.getPlayer(i).AI.do_offense_findpos();
						break;
					}
				}
			}
		}

		owner.LookAt(Instance<Ball>.instance.pass_player_catch_ball.getPosition());
		owner.playAnimation(AnimationName.player_baseline, 1f, -1f);
		owner.getBallInHand();
		Instance<Ball>.instance.do_baseline();
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);
		
		if (!owner.IsPlayingAnimation())
		{
			// When the throw animation ends, the AI moves to the after-baseline state.
			owner.AI.do_baseline_after();
		}
	}
}
