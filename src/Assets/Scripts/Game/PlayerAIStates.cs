/*
 * Runs the AI states of a basketball player's match play, each a lazily created singleton
 * State<PlayerAI>. Most enter methods start a player action through owner.player. Each fixedUpdate
 * polls the player's behavior state, the ball's state and distances, then hands control on through
 * the owner's do_* methods. One instance serves every player, so per-player data lives on PlayerAI
 * and Player (time_Stop, defense_rebound_is_toBall, steal_is_success, bassline_targetPos). The
 * basketPos and targetPos fields sit on the shared instance and hold whatever the latest enter or
 * re-pick wrote. Every override calls its base method before its own logic.
 */
using UnityEngine;

public class PlayerAIState_Defense_Steal : State<PlayerAI>
{
	public static PlayerAIState_Defense_Steal instance;

	private PlayerAIState_Defense_Steal()
	{}

	public static PlayerAIState_Defense_Steal getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_Defense_Steal();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		// The steal rating starts from the player's data; a computer stealer gets +20 when
		// paraPlayer is in the UpDownUp behavior, so 50 becomes 70.
		int intStealPropertyValue = owner.player.getData_Steal();
		
		if (owner.player.paraPlayer.isInState(PlayerStateBehavior_UpDownUp.getInstance()) && owner.player.teamType == TeamType.COMPUTER)
		{
			intStealPropertyValue += 20;
		}
		// Success is decided once, before the steal action plays, and stored on the player so
		// fixedUpdate can read it after the animation.
		owner.player.steal_is_success = DSS.IsStealSuccess(owner.player, intStealPropertyValue, false);
		owner.player.do_steal();
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		if (owner.player.teamType == TeamType.COMPUTER)
		{
			// Once the player's behavior is back in Defense the steal is over, whatever its
			// result.
			if (owner.player.isInState(PlayerStateBehavior_Defense.getInstance()))
			{
				owner.do_defense_defense();
			}
			else
			{
				// A failed steal waits for its animation to end, then the player returns to
				// defense and DSS decides whether the miss is a steal foul.
				if (!owner.player.steal_is_success && !owner.player.IsPlayingAnimation())
				{
					owner.do_defense_defense();
					
					if (DSS.IsStealFoul(owner.player.paraPlayer, owner.player))
					{
						Instance<UIGame>.instance.show_event(owner.player.teamType == TeamType.USER, owner.player.number, "Illegal Defense");
						Instance<Court>.instance.do_foul(FoulType.STEAL, owner.player.teamType);
					}
				}
			}
		}
	}

}

public class PlayerAIState_Defense_Steal_Grab : State<PlayerAI>
{
	public static PlayerAIState_Defense_Steal_Grab instance;

	private PlayerAIState_Defense_Steal_Grab()
	{}

	public static PlayerAIState_Defense_Steal_Grab getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_Defense_Steal_Grab();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		
		owner.player.do_steal_grab();
	}
}

public class PlayerAIState_Defense_Block : State<PlayerAI>
{
	public static PlayerAIState_Defense_Block instance;

	private PlayerAIState_Defense_Block()
	{}

	public static PlayerAIState_Defense_Block getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_Defense_Block();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		
		owner.player.do_block();
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		
		// When the block behavior has returned to Defense, the player goes after the rebound.
		if (owner.player.isInState(PlayerStateBehavior_Defense.getInstance()))
		{
            owner.do_defense_grabrebound();
		}
	}
}

public class PlayerAIState_Defense_GrabRebound : State<PlayerAI>
{
    public static PlayerAIState_Defense_GrabRebound instance;

    /// <summary>
    /// Ground point under the basket being defended, set on enter; one value for all players using
    /// this instance.
    /// </summary>
    private Vector3 basketPos;

    private PlayerAIState_Defense_GrabRebound()
    {}

    public static PlayerAIState_Defense_GrabRebound getInstance()
    {
        if (instance == null)
        {
            instance = new PlayerAIState_Defense_GrabRebound();
        }
        return instance;
    }

    public override void enter(PlayerAI owner)
    {
        base.enter(owner);

        // Offense direction picks the basket to protect: RIGHT uses the right-side point, anything
        // else the left.
        if (owner.player.getOffenseDirection() == OffenseDirection.RIGHT)
        {
            basketPos = Global.posBallIn_Right_Ground;
        }
        else
        {
            basketPos = Global.posBallIn_Left_Ground;
        }
		// Cleared so the one-time idle pause below can fire again for this entry.
		owner.defense_rebound_is_toBall = false;
    }

    public override void fixedUpdate(PlayerAI owner)
    {
        base.fixedUpdate(owner);

		// While time_Stop is positive the state only counts it down; a 0.5 s pause lasts 25 steps
		// at a 0.02 s fixed step.
		if (owner.time_Stop > 0)
		{
			owner.time_Stop -= Time.fixedDeltaTime;
			return;
		}
        // Dribble_Stay means the player already holds the ball, so the court is told the rebound
        // was secured.
        if (owner.player.isInState(PlayerStateBehavior_Dribble_Stay.getInstance()))
        {
            Instance<Court>.instance.OnGrabedRebound(owner.player);
            return;
        }

		// When paraPlayer reports offense, the rebound chase is dropped and the player reverts to
		// defense.
		if (owner.player.paraPlayer.IsOffense())
		{
			owner.do_defense_defense();
			return;
		}

		if (owner.player.isInState(PlayerStateBehavior_Rebound.getInstance()))
			return;

		// With the ball loose in Rebound and within reach, height decides: above 2.5 the player
		// jumps, below 1.8 it is grabbed and counted as a team rebound; from 1.8 to 2.5 nothing
		// happens this step.
		if (Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) && Instance<Ball>.instance.isGetBall(owner.player.getPosition()))
		{
            if (Instance<Ball>.instance.getPosition().y > 2.5f)
            {
                owner.player.do_rebound();
            }
            else if (Instance<Ball>.instance.getPosition().y < 1.8f)
            {
                Instance<Court>.instance.OnGrabedRebound(owner.player);
                if (owner.player.teamType == TeamType.USER)
                {
                    Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.REBOUNDS]++;
                }
                else
                {
                    Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.REBOUNDS]++;
                }
            }
		}
		else
		{
			// Squared distances to the basket are compared: a ball ground point 3 away (9) against
			// a player 5 away (25) means the ball is nearer, so the player runs to it.
			if (Vector3.SqrMagnitude(basketPos - Instance<Ball>.instance.getPosition().setY(0))
			    < Vector3.SqrMagnitude(basketPos - owner.player.getPosition()))
			{
                GameHelper.MoveTo(owner.player, Instance<Ball>.instance.getPosition().setY(0), owner.player.getMoveSpeed());
				owner.player.do_run();
			}
			else
			{
				if (Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()))
				{
                    GameHelper.MoveTo(owner.player, Instance<Ball>.instance.getPosition().setY(0), owner.player.getMoveSpeed());
					owner.player.do_run();
				}
				else
				{
					// The flag makes the idle and the 0.5 s pause happen once; later steps only
					// keep facing the basket.
					if (!owner.defense_rebound_is_toBall)
					{
						owner.defense_rebound_is_toBall = true;
						owner.player.do_idle();
						owner.time_Stop = 0.5f;
					}
					owner.player.LookAt(basketPos);
				}
			}
		}
    }
}

public class PlayerAIState_Idle : State<PlayerAI>
{
	public static PlayerAIState_Idle instance;

	private PlayerAIState_Idle()
	{}

	public static PlayerAIState_Idle getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_Idle();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		owner.player.do_idle();
	}
}

public class PlayerAIState_JumpBall : State<PlayerAI>
{
    public static PlayerAIState_JumpBall instance;

    private PlayerAIState_JumpBall()
    {}

    public static PlayerAIState_JumpBall getInstance()
    {
        if (instance == null)
        {
            instance = new PlayerAIState_JumpBall();
        }
        return instance;
    }

    public override void enter(PlayerAI owner)
    {
        base.enter(owner);
        owner.player.do_jumpball();
    }

    public override void fixedUpdate(PlayerAI owner)
    {
        base.fixedUpdate(owner);

		// Waits until the jump-ball animation ends while isJumpBalled is still false; in an
		// unfinished tutorial other than the real-game one the player idles, otherwise chases the
		// ball.
		if (!owner.player.IsPlayingAnimation() &&
		    !Instance<Ball>.instance.isJumpBalled)
		{
			if (!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
				owner.do_idle();
			else owner.do_chase_ball();
		}
    }
}

public class PlayerAIState_Tumble : State<PlayerAI>
{
    public static PlayerAIState_Tumble instance;

    private PlayerAIState_Tumble()
    {}

    public static PlayerAIState_Tumble getInstance()
    {
        if (instance == null)
        {
            instance = new PlayerAIState_Tumble();
        }
        return instance;
    }

	public override void enter(PlayerAI owner)
    {
		base.enter(owner);
		owner.player.do_tumble();
    }
    
	public override void fixedUpdate(PlayerAI owner)
    {
		base.fixedUpdate(owner);
		// The tumble is over when the behavior returns to Idle; the AI then resumes defense or
		// offense positioning by IsOffense.
		if (owner.player.isInState(PlayerStateBehavior_Idle.getInstance()))
		{
			if (!owner.player.IsOffense())
			{
				owner.do_defense_defense();
			}
			else if (owner.player.IsOffense())
			{
				owner.do_offense_findpos();
			}
		}
    }
}

public class PlayerAIState_BaseLine : State<PlayerAI>
{
	public static PlayerAIState_BaseLine instance;

	private PlayerAIState_BaseLine()
	{}

	public static PlayerAIState_BaseLine getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_BaseLine();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);

		// Clears the dribble-run charging flag so it does not carry into the inbound.
		owner.player.dribblerun_is_charging = false;
	}

	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);

        // For a free ball (Idle or Rebound), run to its ground point and start a dribble run once
        // the squared 2D distance is under 1.2, about 1.1 units.
        if (Instance<Ball>.instance.isInState(BallState_Idle.getInstance()) 
			|| Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()))
		{
			GameHelper.MoveTo(owner.player, Instance<Ball>.instance.getPosition().setY(0), owner.player.getMoveSpeed());
            owner.player.do_run();
            if (MathHelper.getSqrDistance_vec2(owner.player.getPosition(), Instance<Ball>.instance.getPosition().setY(0)) < 1.2f)
            {
                owner.player.do_dribble_run();
            }
		}
		else if (Instance<Ball>.instance.isInState(BallState_Dribble_Run.getInstance()))
        {
            // With the ball in Dribble_Run the player carries it to bassline_targetPos; within a
            // squared distance of 4 (2 units) MoveTo gets its extra false argument.
            if (MathHelper.getSqrDistance(owner.player.getPosition(), owner.player.bassline_targetPos) < 4f)
            {
                if (GameHelper.MoveTo(owner.player, owner.player.bassline_targetPos, owner.player.getMoveSpeed(), false))
                {
                    // IsInvoking stops do_baseline being scheduled again on every step during the
                    // one-second wait; the player stops, faces the closest teammate, and Unity's
                    // Invoke fires do_baseline after 1 s.
                    if (!owner.player.IsInvoking("do_baseline"))
                    {
                        owner.player.do_dribble_stay();
                        owner.player.LookAtSmooth(owner.player.team.getPlayer_ClosestTeammate(owner.player).getPosition());
                        owner.player.Invoke("do_baseline", 1);
                    }
                }

                // Near the target the player keeps turning toward the closest teammate each step,
                // even before MoveTo returns true.
                owner.player.LookAtSmooth(owner.player.team.getPlayer_ClosestTeammate(owner.player).getPosition());
            }
            else
            {
                if (GameHelper.MoveTo(owner.player, owner.player.bassline_targetPos, owner.player.getMoveSpeed()))
                {
                    if (!owner.player.IsInvoking("do_baseline"))
                    {
                        owner.player.do_dribble_stay();
                        owner.player.LookAtSmooth(owner.player.team.getPlayer_ClosestTeammate(owner.player).getPosition());
                        owner.player.Invoke("do_baseline", 1);
                    }
                }
            }
        }
	}
}

public class PlayerAIState_AcceptBaseLineBall : State<PlayerAI>
{
	public static PlayerAIState_AcceptBaseLineBall instance;

	private PlayerAIState_AcceptBaseLineBall()
	{}

	public static PlayerAIState_AcceptBaseLineBall getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_AcceptBaseLineBall();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		// Only computer players in an unfinished tutorial, outside the real-game one, re-pick
		// their receiving spot.
		if (!GameData.IsFinishTutorial && owner.player.teamType == TeamType.COMPUTER && TutorialController.preTutorialType != TutorialType.Game_RealGame)
		{
			// New spots are drawn from the team until the squared distance to the ball holder is
			// at least 2 (about 1.4 units).
			while (MathHelper.getSqrDistance(owner.player.acceptbasslineball_targetPos, owner.player.getParaTeam().getPlayer_ControlBall().getPosition()) < 2)
			{
				owner.player.acceptbasslineball_targetPos = owner.player.team.getAcceptBaseLineBallPos(Global.posBaseLineRight);
			}
		}
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		
		if (owner.player.isInState(PlayerStateBehavior_CatchBall.getInstance()))
		{
			return;
		}
		// Near the spot (squared distance under 4) the false-argument MoveTo is used and the
		// player faces the ball every step; farther away it faces the ball only once MoveTo
		// returns true.
		if (MathHelper.getSqrDistance(owner.player.getPosition(), owner.player.acceptbasslineball_targetPos) < 4f)
		{
			if (GameHelper.MoveTo(owner.player, owner.player.acceptbasslineball_targetPos, owner.player.getMoveSpeed(), false))
			{
				owner.player.do_idle();
				owner.player.LookAtSmooth(Instance<Ball>.instance.getPosition().setOffsetY(0));
			}
			else
			{
				owner.player.do_run();
			}
			owner.player.LookAtSmooth(Instance<Ball>.instance.getPosition().setOffsetY(0));
		}
		else
		{
			if (GameHelper.MoveTo(owner.player, owner.player.acceptbasslineball_targetPos, owner.player.getMoveSpeed()))
			{
				owner.player.do_idle();
				owner.player.LookAtSmooth(Instance<Ball>.instance.getPosition().setOffsetY(0));
			}
			else
			{
				owner.player.do_run();
			}
		}
	}
}

public class PlayerAIState_AfterBaseLine : State<PlayerAI>
{
	public static PlayerAIState_AfterBaseLine instance;

	/// <summary>
	/// Spot to stand at after the inbound, relative to the target player; kept on the shared
	/// instance and re-picked by getTargetPos.
	/// </summary>
	private Vector3 targetPos;

	private PlayerAIState_AfterBaseLine()
	{}

	public static PlayerAIState_AfterBaseLine getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_AfterBaseLine();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		getTargetPos(owner);
		// If the team has already crossed half court, the state is left at once for offense
		// positioning.
		if (owner.player.IsTeamCrossHalfCourt())
		{
			owner.do_offense_findpos();
			return;
		}
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);

		if (!owner.player.IsTeamCrossHalfCourt())
		{
			if (MathHelper.getSqrDistance(owner.player.getPosition(), targetPos) < 4f)
			{
				if (GameHelper.MoveTo(owner.player, targetPos, owner.player.getMoveSpeed(), false))
				{
					// When MoveTo returns true the spot is kept only if the z-gap to the target
					// player is from 1 to 5; a gap under 1 or over 5 draws a new spot.
					if (Mathf.Abs(owner.player.getPosition().z - getTargetPlayer(owner).getPosition().z) < 1f
					    || Mathf.Abs(owner.player.getPosition().z - getTargetPlayer(owner).getPosition().z) > 5f)
					{
						getTargetPos(owner);
					}
					else
					{
						owner.player.do_idle();
						owner.player.LookAtSmooth(getTargetPlayer(owner).getPosition());
					}
				}
				else
				{
					owner.player.do_run();
				}
				
				owner.player.LookAtSmooth(getTargetPlayer(owner).getPosition());
			}
			else
			{
				if (GameHelper.MoveTo(owner.player, targetPos, owner.player.getMoveSpeed()))
				{
					if (Mathf.Abs(owner.player.getPosition().z - getTargetPlayer(owner).getPosition().z) < 1f
					    || Mathf.Abs(owner.player.getPosition().z - getTargetPlayer(owner).getPosition().z) > 5f)
					{
						getTargetPos(owner);
					}
					else
					{
						owner.player.do_idle();
						owner.player.LookAt(getTargetPlayer(owner).getPosition());
					}
				}
				else
				{
					owner.player.do_run();
				}
			}
		}
		else
		{
			owner.do_offense_findpos();
		}
	}

	/// <summary>
	/// x is random within half the court's height either side of 0; z is the target player's z
	/// minus 3 or 4 for RIGHT, plus otherwise (integer Random.Range excludes 5), so target z 10
	/// with RIGHT gives 6 or 7.
	/// </summary>
	private void getTargetPos(PlayerAI owner)
	{
		if (owner.player.getOffenseDirection() == OffenseDirection.RIGHT)
		{
			targetPos = new Vector3(UnityEngine.Random.Range(-Global.rectCourt.height * 0.5f, Global.rectCourt.height * 0.5f), 0f,
				getTargetPlayer(owner).getPosition().z - UnityEngine.Random.Range(3, 5));
		}
		else
		{
			targetPos = new Vector3(UnityEngine.Random.Range(-Global.rectCourt.height * 0.5f, Global.rectCourt.height * 0.5f), 0f,
				getTargetPlayer(owner).getPosition().z + UnityEngine.Random.Range(3, 5));
		}
	}

	/// <summary>
	/// A computer team with nobody holding the ball follows playerPG; otherwise, and always for the
	/// user team, the ball controller.
	/// </summary>
	private Player getTargetPlayer(PlayerAI owner)
	{
		if (owner.player.teamType == TeamType.COMPUTER)
		{
			if (!owner.player.team.IsAnyOneControlBall())
			{
				return owner.player.team.playerPG;
			}
			else
			{
				return owner.player.team.getPlayer_ControlBall();
			}
		}
		else
		{
			return owner.player.team.getPlayer_ControlBall();
		}
	}
}

public class PlayerAIState_ChaseBall : State<PlayerAI>
{
	public static PlayerAIState_ChaseBall instance;

	private PlayerAIState_ChaseBall()
	{}

	public static PlayerAIState_ChaseBall getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_ChaseBall();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);

		owner.player.do_run();
	}

	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		if (owner.player.isInState(PlayerStateBehavior_Dribble_Stay.getInstance()))
		{
			Instance<Court>.instance.OnGrabedRebound(owner.player);
			return;
		}
		
		if (owner.player.paraPlayer.IsOffense())
		{
			owner.do_defense_defense();
			return;
		}
		
		if (owner.player.isInState(PlayerStateBehavior_Rebound.getInstance()))
			return;

		// Unlike the rebound state, a reachable ball at 2.5 or lower is grabbed at once and no
		// rebound stat is counted.
		if (Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) && Instance<Ball>.instance.isGetBall(owner.player.getPosition()))
		{
            if (Instance<Ball>.instance.getPosition().y > 2.5f)
            {
                owner.player.do_rebound();
            }
            else
            {
                Instance<Court>.instance.OnGrabedRebound(owner.player);
            }
		}
		else
		{
            GameHelper.MoveTo(owner.player, Instance<Ball>.instance.getPosition().setY(0), owner.player.getMoveSpeed());
            owner.player.do_run();
		}
    }
}

public class PlayerAIState_QuarterEnd : State<PlayerAI>
{
	public static PlayerAIState_QuarterEnd instance;

	private PlayerAIState_QuarterEnd()
	{}

	public static PlayerAIState_QuarterEnd getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerAIState_QuarterEnd();
		}
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		// bassline_targetPos is reused to hold the quarter-end spot, chosen by offense direction
		// and indexed by playerType.
		owner.player.bassline_targetPos = owner.player.getOffenseDirection() == OffenseDirection.RIGHT ?
		                                        Global.posQuarterEnd_Right[(int)owner.player.playerType] : Global.posQuarterEnd_Left[(int)owner.player.playerType];
		owner.player.do_walk();
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		
		// Walks at normal speed; once MoveTo returns true the Idle check lets the facing, idle and
		// hand animation run only while the player is not yet idle.
		if (GameHelper.MoveTo(owner.player, owner.player.bassline_targetPos, Global.NormalWalkSpeed_Player))
		{
			if (!owner.player.isInState(PlayerStateBehavior_Idle.getInstance()))
			{
				owner.player.LookAt(owner.player.getOffenseDirection() == OffenseDirection.RIGHT ?
				                    Global.posQuarterEndLook_Right : Global.posQuarterEndLook_Left);
				owner.player.do_idle();
				owner.player.playAnimation(AnimationName.player_idle_hand, 1f, 0.8f);
			}
		}
		else
		{
			owner.player.do_walk();
		}
	}
}
