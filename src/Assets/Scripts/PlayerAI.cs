/*
 * Runs each player's computer-controlled basketball decisions as a state machine. PlayerAI owns a
 * StateMachine and a set of per-player fields, and each state class is a single shared instance
 * whose enter and fixedUpdate read and write those fields through the owner argument. Every
 * physics step, PlayerAI.fixedUpdate forwards to the current state, which drives the Player's
 * lower-level behaviours (run, dribble, shoot, idle) and switches state through the do_ methods.
 * Offense states cycle through dribble, crossover, shoot and pass, with find-position and
 * get-loose for players without the ball; defense states guard the paraPlayer, help near the ball
 * handler, or walk to free-throw spots. time_Stop is one countdown reused by many states, so a
 * value set by one state can be spent by the next.
 */
using UnityEngine;
using System;


public class PlayerAI
{

	public Player player;

	public StateMachine<PlayerAI> stateMachine;

	/// <summary>
	/// Pause countdown in seconds shared by several states. changeState does not reset it, so a
	/// value written by one state (for example Offense_CatchBall or Offense_FindPos) is counted
	/// down by whichever state runs next.
	/// </summary>
	public float time_Stop;

	/// <summary>
	/// One-shot flags for the dribble state. Each one makes a shoot-or-pass roll happen once per
	/// stretch of open or guarded dribbling instead of on every physics step.
	/// </summary>
	public bool offense_dribble_is_shoot_without_defense;
	public bool offense_dribble_is_shoot_on_defense;
	public bool offense_dribble_is_ok_layup_or_dunk;
	
	/// <summary>
	/// Countdown before a forced layup or dunk once one has become possible; set to -1 on entering
	/// the dribble state.
	/// </summary>
	public float offense_dribble_time_ok_layup_or_dunk_keepmove;

	/// <summary>
	/// Crossovers left before the crossover state forces a shot or pass. It is set from the team by
	/// player height and decremented once per crossing.
	/// </summary>
	public int offense_crossover_count;
	/// <summary>
	/// wait is the standing delay before the turn and crossing is the running time after it; both
	/// are set on entering the crossover state.
	/// </summary>
	public float offense_crossover_time_wait;
	public float offense_crossover_time_crossing;
	public bool offense_crossover_is_crossing;

	/// <summary>
	/// Limits the shoot state's rebound check to its first step after the shot.
	/// </summary>
	public bool offense_shoot_is_rebound;

	/// <summary>
	/// Spot chosen on entering Offense_FindPos, and the index into the Global offense position
	/// tables it came from.
	/// </summary>
	public Vector3 offense_findpos_targetpos;
	public int offense_findpos_index;

	public Vector3 offense_getloose_direction;

	/// <summary>
	/// Spot and facing used by both free-throw states; the hand-animation flag is rolled at 50% on
	/// entering either one.
	/// </summary>
	public Vector3 freethrow_pos;
	public Vector3 freethrow_direction;
	public bool freethrow_isHandAnimation;

	/// <summary>
	/// Where Defense_Defense and Defense_HelpDefense steer the player; recomputed every step while
	/// defending.
	/// </summary>
	public Vector3 defense_defense_pos_target;
	public bool defense_rebound_is_toBall;

	/// <summary>
	/// steal adds up seconds spent at the defense spot while the paraPlayer has the ball and
	/// triggers a steal at 1 s. chase adds up seconds the paraPlayer holds the ball in place beyond
	/// the three-point line.
	/// </summary>
	public float defense_defense_time_steal;
	public float defense_defense_time_chase;

	public PlayerAI (Player _player)
	{
		player = _player;
		stateMachine = new StateMachine<PlayerAI> (this);
	}

	public void fixedUpdate () {
		stateMachine.fixedUpdate ();
	}

	/// <summary>
	/// Resets the per-possession counters for a jump ball and turns the player toward the ball with
	/// y set to 0, so the turn stays horizontal.
	/// </summary>
	public void OnJumpBall() {
		setCrossoverCount ();
		defense_defense_time_chase = 0;
		time_Stop = 0f;
		player.LookAt(Instance<Ball>.instance.getPosition().setY(0));
	}

	/// <summary>
	/// Any height type other than BIG or NORMAL takes the team's small-player count.
	/// </summary>
	public void setCrossoverCount() {
		if (player.heightType == HeightType.BIG) {
			offense_crossover_count = player.team.count_crossover_big;
		} else if (player.heightType == HeightType.NORMAL) {
			offense_crossover_count = player.team.count_crossover_normal;
		} else {
			offense_crossover_count = player.team.count_crossover_small;
		}
	}

	/// <summary>
	/// Random.Range(0, 2) on ints yields 0 or 1, so each side is picked with even odds. The player
	/// then rotates about the vertical axis by 30 to 89 degrees one way or the other.
	/// </summary>
	public void turnDirection() {
		if (UnityEngine.Random.Range(0, 2) == 0) {
			player.myTransform.Rotate(new Vector3(0, UnityEngine.Random.Range(30f, 89f), 0));
		} else {
			player.myTransform.Rotate(new Vector3(0, UnityEngine.Random.Range(-30f, -89f), 0));
		}
	}

	
	public void do_idle() {
		changeState (PlayerAIState_Idle.getInstance ());
	}

	
	public void do_jumpball() {
		changeState (PlayerAIState_JumpBall.getInstance ());
	}

	/// <summary>
	/// The target is stored on the Player before the state change, so it is already set when the
	/// new state runs.
	/// </summary>
	public void do_baseline (Vector3 targetPos) {
		player.bassline_targetPos = targetPos;
		changeState (PlayerAIState_BaseLine.getInstance ());
	}

	public void do_acceptbaselineball () {
		changeState (PlayerAIState_AcceptBaseLineBall.getInstance ());
	}

	public void do_baseline_after () {
		changeState (PlayerAIState_AfterBaseLine.getInstance ());
	}
	
	public void do_tumble() {
		changeState (PlayerAIState_Tumble.getInstance ());
	}

	public void do_chase_ball() {
		changeState (PlayerAIState_ChaseBall.getInstance ());
	}

	public void do_offense_dribble() {
		changeState (PlayerAIState_Offense_Dribble.getInstance ());
	}

	public void do_offense_shoot() {
    	changeState (PlayerAIState_Offense_Shoot.getInstance ());
  	}

  	public void do_offense_freethrow () {
    	changeState (PlayerAIState_Offense_FreeThrow.getInstance ());
  	}

  	public void do_offense_crossover () {
    	changeState (PlayerAIState_Offense_CrossOver.getInstance ());
  	}

  	public void do_offense_grabrebound () {
		changeState (PlayerAIState_Offense_GrabRebound.getInstance ());
	}

	public void do_offense_findpos () {
		changeState (PlayerAIState_Offense_FindPos.getInstance ());
	}
	
	public void do_offense_getloose () {
		changeState (PlayerAIState_Offense_GetLoose.getInstance ());
	}

	public void do_offense_pass () {
    	changeState (PlayerAIState_Offense_Pass.getInstance ());
  	}
  	
  	public void do_offense_catch () {
    	changeState (PlayerAIState_Offense_CatchBall.getInstance ());
  	}

	public void do_defense_defense () {
    	changeState (PlayerAIState_Defense_Defense.getInstance ());
  	}

  	public void do_defense_freethrow () {
    	changeState (PlayerAIState_Defense_FreeThrow.getInstance ());
  	}

  	public void do_defense_helpdefense () {
		changeState (PlayerAIState_Defense_HelpDefense.getInstance ());
	}

	public void do_defense_steal () {
		changeState (PlayerAIState_Defense_Steal.getInstance ());
	}

  	public void do_defense_steal_grab () {
    	changeState (PlayerAIState_Defense_Steal_Grab.getInstance ());
  	}
  	
  	public void do_defense_block () {
    	changeState (PlayerAIState_Defense_Block.getInstance ());
  	}

	public void do_defense_grabrebound () {
    	changeState (PlayerAIState_Defense_GrabRebound.getInstance ());
  	}

  	public void do_quarterend () {
    	changeState (PlayerAIState_QuarterEnd.getInstance ());
  	}

	public bool isInState(State<PlayerAI> state) {
		return stateMachine.isInState (state);
	}
	
	/// <summary>
	/// Does nothing when already in the target state. Calling a do_ method again therefore does not
	/// re-run enter, and that state's flags and timers keep their values.
	/// </summary>
	public void changeState (State<PlayerAI> state) {
		if (!isInState (state)) {
			stateMachine.changeState(state);
		}
	}

	/// <summary>
	/// Stores the team's free position index in offense_findpos_index as a side effect. It then
	/// reads that index from the left or right table, depending on the direction this player
	/// attacks.
	/// </summary>
	public Vector3 getAvailableOffensePos() {
		offense_findpos_index = player.team.getOffensePosAvailableIndex ();
		return (player.getOffenseDirection () == OffenseDirection.LEFT) ? Global.posOffense_Left [offense_findpos_index] : Global.posOffense_Right [offense_findpos_index];
	}

}

//-------------------------------------------------------Offense_Dribble
public class PlayerAIState_Offense_Dribble : State<PlayerAI>
{
	/// <summary>
	/// One instance is created on first request and shared by every player, so all per-player data
	/// lives on the PlayerAI passed in as owner. Every state below follows the same pattern.
	/// </summary>
	public static PlayerAIState_Offense_Dribble instance;

	private PlayerAIState_Offense_Dribble()
	{
		
	}
	
	public static PlayerAIState_Offense_Dribble getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_Dribble();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		// Starts the running dribble and clears the one-shot flags; the keep-move timer starts at
		// -1.
		owner.player.do_dribble_run();
		owner.offense_dribble_is_shoot_without_defense = false;
		owner.offense_dribble_is_shoot_on_defense = false;
		owner.offense_dribble_is_ok_layup_or_dunk = false;
		owner.offense_dribble_time_ok_layup_or_dunk_keepmove = -1;
		// Before the player crosses half court, and only once the tutorial is finished, a random
		// pause of up to 0.8 s is set. Otherwise any time_Stop already pending, such as the catch
		// delay, is kept.
		if (!owner.player.IsCrossHalfCourt() && GameData.IsFinishTutorial) {
			owner.time_Stop = UnityEngine.Random.Range(0, 0.8f);
		}
	}

	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate (owner);

		// While paused, the player dribbles in place.
		if (owner.time_Stop > 0) {
			owner.time_Stop -= Time.fixedDeltaTime;
			owner.player.do_dribble_stay();
			return;
		}

		owner.player.do_dribble_run ();

		// If the team is set to shoot at the end of the offense clock, a shot is forced in its
		// last second, ahead of every other check.
		if (owner.player.team.is_shoot_at_offense_time_end && owner.player.team.time_offense < 1) {
			owner.do_offense_shoot();
		} else {
			// The check uses the para team's player nearest to this player; nobody in front means
			// an open path.
			if (!DSS.IsSomeOneFront(owner.player.myTransform, owner.player.getParaTeam().getPlayer_ClosestToTarget(owner.player.getPosition()).getPosition())) {
				// Clearing this flag lets the guarded-shot roll happen again the next time someone
				// steps in front.
				owner.offense_dribble_is_shoot_on_defense = false;
				if (DSS.IsCanDunk(owner.player) || DSS.IsCanLayUp(owner.player)) {
					// On the first step a layup or dunk is possible, one roll decides whether to
					// shoot now; otherwise the team's wait timer starts and the drive goes on. For
					// example, with a 0.5 s wait and 0.02 s steps, the forced shot comes about 26
					// steps later.
					if (!owner.offense_dribble_is_ok_layup_or_dunk) {
						owner.offense_dribble_is_ok_layup_or_dunk = true;
						if (MathHelper.isInPercent(owner.player.team.percent_layupdunk_trigger_shoot)) {
							owner.do_offense_shoot();
						} else {
							owner.offense_dribble_time_ok_layup_or_dunk_keepmove = owner.player.team.time_layupdunk_wait_trigger;
						}
					} else {
						owner.offense_dribble_time_ok_layup_or_dunk_keepmove -= Time.fixedDeltaTime;
						if (owner.offense_dribble_time_ok_layup_or_dunk_keepmove < 0) {
							owner.do_offense_shoot();
							return;
						}
						// A squared distance under 2 means within about 1.41 units of the basket.
						// There, the team's under-basket percentage picks a shot over a pass.
						if (MathHelper.getSqrDistance(owner.player.getPosition(), owner.player.getOffenseBasketPos()) < 2) {
							if (MathHelper.isInPercent(owner.player.team.percent_shoot_under_basketry)) {
								owner.do_offense_shoot();
							} else {
								owner.do_offense_pass();
							}
						} else {
							GameHelper.MoveTo(owner.player, owner.player.getOffenseBasketPos(), owner.player.getMoveSpeed(), true);
						}
					}
				} else {
					// An open shot or pass is rolled only once per open stretch, and never during
					// a single crossover. If neither roll fires, the player keeps driving below.
					if (!owner.offense_dribble_is_shoot_without_defense) {
						if (DSS.IsCanShoot(owner.player) && !owner.player.isSingleCrossOver) {
							owner.offense_dribble_is_shoot_without_defense = true;
							if (MathHelper.isInPercent(owner.player.team.percent_shoot_without_defense)) {
								owner.do_offense_shoot();
								return;
							}
							if (MathHelper.isInPercent(owner.player.team.percent_pass_without_defense)) {
								owner.do_offense_pass();
								return;
							}
						}
					}

					if (MathHelper.getSqrDistance(owner.player.getPosition(), owner.player.getOffenseBasketPos()) < 2) {
						if (MathHelper.isInPercent(owner.player.team.percent_shoot_under_basketry)) {
							owner.do_offense_shoot();
						} else {
							owner.do_offense_pass();
						}
					} else {
						GameHelper.MoveTo(owner.player, owner.player.getOffenseBasketPos(), owner.player.getMoveSpeed(), true);
					}
				}
			} else {
				// Someone is in front. Outside a single crossover, one guarded-shot roll is made
				// if a shot is possible; then the pass percentage picks between passing and
				// crossing over, so the state changes on this step either way.
				if (!owner.player.isSingleCrossOver) {
					owner.offense_dribble_is_shoot_without_defense = false;
					if (!owner.offense_dribble_is_shoot_on_defense) {
						if (DSS.IsCanShoot(owner.player)) {
							owner.offense_dribble_is_shoot_on_defense = true;
							if (MathHelper.isInPercent(owner.player.team.percent_shoot_on_defense)) {
								owner.do_offense_shoot();
								return;
							}
						}
					}
					
					if (MathHelper.isInPercent(owner.player.team.percent_pass_on_defense)) {
						owner.do_offense_pass();
					} else {
						owner.do_offense_crossover();
					}
				} else {
					// During a single crossover, someone in front always leads straight back to
					// crossing over.
					owner.do_offense_crossover();
				}
			}
		}
	}
}

//-------------------------------------------------------Offense_CrossOver
public class PlayerAIState_Offense_CrossOver : State<PlayerAI>
{
	public static PlayerAIState_Offense_CrossOver instance;
	
	private PlayerAIState_Offense_CrossOver()
	{
		
	}
	
	public static PlayerAIState_Offense_CrossOver getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_CrossOver();
		}
		
		return instance;
	}

	public override void enter(PlayerAI owner)
	{
		base.exit(owner);
		
		// A single crossover uses fixed 0.2 s timings; otherwise the team's think and crossover
		// times apply. The crossing time is only counted down on the non-single path.
		if (owner.player.isSingleCrossOver) {
			owner.offense_crossover_time_wait = 0.2f;
			owner.offense_crossover_time_crossing = 0.2f;
		} else {
			owner.offense_crossover_time_wait = owner.player.team.time_think_at_offense;
			owner.offense_crossover_time_crossing = owner.player.team.time_crossover;
		}
		owner.offense_crossover_is_crossing = false;
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		// A count below zero means the crossovers are used up. The single flag is cleared, and the
		// player shoots if able and the roll succeeds, otherwise passes. For example, a count
		// starting at 2 goes to 1, 0 and -1 on three turns, and the step after the third turn ends
		// in a shot or pass.
		if (owner.offense_crossover_count < 0) {
			owner.player.isSingleCrossOver = false;
			if (DSS.IsCanShoot (owner.player) && MathHelper.isInPercent (owner.player.team.percent_shoot_crossover_count_zero)) {
				owner.do_offense_shoot ();
				return;
			} else {
				owner.do_offense_pass();
				return;
			}
		}
		owner.offense_crossover_time_wait -= Time.fixedDeltaTime;
		// The wait counts down every step. When it reaches zero, the crossing starts exactly once,
		// spending one count and turning the player by a random angle.
		if (owner.offense_crossover_time_wait <= 0 && !owner.offense_crossover_is_crossing) {
			owner.offense_crossover_is_crossing = true;
			owner.offense_crossover_count--;
			owner.turnDirection();
		} else {
			// While still waiting, the player dribbles in place. If nobody is in front any more,
			// the player returns to dribbling without spending a count.
			if (!owner.offense_crossover_is_crossing) {
				owner.player.do_dribble_stay ();
			}
			if (!owner.offense_crossover_is_crossing && !DSS.IsSomeOneFront (owner.player.myTransform, owner.player.getParaTeam().getPlayer_ClosestToTarget(owner.player.getPosition()).getPosition())) {
				owner.do_offense_dribble ();
			}
		}

		if (owner.offense_crossover_is_crossing) {
			// A single crossover plays the up-down-up move and ends when its animation finishes. A
			// normal one runs forward along the new facing until the crossing time is used up.
			if (owner.player.isSingleCrossOver) {
				owner.player.do_updownup ();
				if (!owner.player.IsPlayingAnimation ()) {
					owner.do_offense_dribble ();
				}
			} else {
				owner.player.do_dribble_run ();
				GameHelper.MoveTo (owner.player, owner.player.getPosition ()+ owner.player.myTransform.forward, owner.player.getMoveSpeed (), true);

				owner.offense_crossover_time_crossing -= Time.fixedDeltaTime;
				if (owner.offense_crossover_time_crossing <= 0) {
					owner.do_offense_dribble ();
				}
			}
		}
	}
}

//-------------------------------------------------------Offense_Shoot
public class PlayerAIState_Offense_Shoot : State<PlayerAI>
{
	public static PlayerAIState_Offense_Shoot instance;
	
	private PlayerAIState_Offense_Shoot()
	{
		
	}
	
	public static PlayerAIState_Offense_Shoot getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_Shoot();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		owner.player.do_shoot ();
		// Reset so that the rebound check below runs once per shot.
		owner.offense_shoot_is_rebound = false;
	}
	
	public override void fixedUpdate(PlayerAI owner)
	{
		base.fixedUpdate(owner);
		// After a dunk, the shooter waits until its behaviour is idle again, then switches to
		// defense.
		if (Instance<Ball>.instance.isDunk) {
			if (owner.player.isInState(PlayerStateBehavior_Idle.getInstance())) {
				owner.do_defense_defense();
			}
		} else {
			// On the first step after the shot only, if the ball is already in its rebound state,
			// the team's percentage decides whether the shooter goes for the rebound.
			if (!owner.offense_shoot_is_rebound) {
				owner.offense_shoot_is_rebound = true;
				if (Instance<Ball>.instance.isInState (BallState_Rebound.getInstance ()) && MathHelper.isInPercent (owner.player.team.percent_be_blocked_jump)) {
					owner.do_offense_grabrebound ();
				}
			}
		}
	}
}

//-------------------------------------------------------Offense_FreeThrow
public class PlayerAIState_Offense_FreeThrow : State<PlayerAI>
{
	public static PlayerAIState_Offense_FreeThrow instance;
	
	private PlayerAIState_Offense_FreeThrow()
	{
		
	}
	
	public static PlayerAIState_Offense_FreeThrow getInstance()
	{
		if(instance == null) {
			instance = new PlayerAIState_Offense_FreeThrow();
		}

		return instance;
	}
	
	public override void enter(PlayerAI owner) {
		base.enter(owner);

		// For computer players, a pending reStartGame call on the Ball is dropped: its flag is
		// cleared, and CancelInvoke with no arguments cancels every pending Invoke on that Ball
		// component.
		if ((owner.player.teamType == TeamType.COMPUTER) 
		    && Instance<Ball>.instance.IsInvoking("reStartGame")) {
			Instance<Ball>.instance.isInvokeingRestartGame = false;
			Instance<Ball>.instance.CancelInvoke ();
		}

		owner.time_Stop = 0;
		// Half the time, the player plays the free-throw hand animation while waiting; the choice
		// holds for the whole wait.
		owner.freethrow_isHandAnimation = MathHelper.isInPercent (50);
	}

	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);

		// The branches treat a true result from MoveTo as arrival; until then, the player runs
		// toward freethrow_pos.
		if (GameHelper.MoveTo (owner.player, owner.freethrow_pos, owner.player.getMoveSpeed(), true)) {
			// Adds to the court's ready count only while the behaviour is still Run, which is the
			// case on the step the player arrives after running here.
			if (owner.player.isInState (PlayerStateBehavior_Run.getInstance ())) {
				Instance<Court>.instance.count_ReadyToFreeThrow++;
			}

			// User players are always set idle; computer players already in the FreeThrow
			// behaviour are left in it.
			if (owner.player.teamType == TeamType.USER) {
				owner.player.do_idle();
			} else {
				if (!owner.player.isInState(PlayerStateBehavior_FreeThrow.getInstance())) {
					owner.player.do_idle();
				}
			}


			owner.player.LookAt(owner.freethrow_direction);

			if (owner.freethrow_isHandAnimation) {
				owner.player.playAnimation (AnimationName.player_idle_freethrow, 1, 0.8f);
			}

			// While the shooter of a non-computer team stands at the spot, its team is taken off
			// full AI control on each step.
			if (owner.player == Instance<Ball>.instance.shoot_player && owner.player.teamType != TeamType.COMPUTER) {
				owner.player.team.setIsAllAI(false);
			}
		} else {
			owner.player.do_run();
		}
	}
}

//-------------------------------------------------------Offense_GrabRebound
public class PlayerAIState_Offense_GrabRebound : State<PlayerAI>
{
	public static PlayerAIState_Offense_GrabRebound instance;
	
	private PlayerAIState_Offense_GrabRebound()
	{
		
	}
	
	public static PlayerAIState_Offense_GrabRebound getInstance()
	{
		if(instance == null) {
			instance = new PlayerAIState_Offense_GrabRebound();
		}
		
		return instance;
	}

	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);

		// This state has no enter, so any time_Stop left over from the previous state also delays
		// it. The player stands idle until it runs out.
		if (owner.time_Stop > 0) {
			owner.time_Stop -= Time.fixedDeltaTime;
			owner.player.do_idle();
			return;
		}

		// The Dribble_Stay behaviour means the player already holds the ball.
		if (owner.player.isInState (PlayerStateBehavior_Dribble_Stay.getInstance ())) {
			onSuccess(owner);
			return;
		}
		
		// If this player's paraPlayer is now on offense, possession has changed, and the player
		// switches to guarding.
		if (owner.player.paraPlayer.IsOffense()) {
			owner.do_defense_defense ();
			return;
		} else {
			// While jumping, the player waits for the rebound behaviour to finish.
			if (owner.player.isInState (PlayerStateBehavior_Rebound.getInstance ())) {
				return;
			}
			
			// With the ball reachable: above a height of 2.5 the player jumps for it, and below
			// 1.8 it is taken and counted as a rebound for the player's side. Between the two
			// heights nothing happens on this step.
			if (Instance<Ball>.instance.isInState (BallState_Rebound.getInstance ()) && Instance<Ball>.instance.isGetBall(owner.player.getPosition())) {
				if (Instance<Ball>.instance.getPosition().y > 2.5f) {
					owner.player.do_rebound ();
				} else if (Instance<Ball>.instance.getPosition().y < 1.8f) {
					onSuccess(owner);
					if (owner.player.teamType == TeamType.USER) {
						Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.REBOUNDS]++;
					} else {
						Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.REBOUNDS]++;
					}
				}
			} else {
				// Otherwise the player runs for the ball if the ball is nearer the offense basket
				// than the player is, or is still rebounding. If not, the player idles and pauses
				// 0.5 s before checking again.
				if (MathHelper.getSqrDistance(Instance<Ball>.instance.getPosition().setY(0), owner.player.getOffenseBasketPos()) < MathHelper.getSqrDistance(owner.player.getPosition(), owner.player.getOffenseBasketPos())
				    || Instance<Ball>.instance.isInState(BallState_Rebound.getInstance())) {
					GameHelper.MoveTo(owner.player, Instance<Ball>.instance.getPosition().setY(0), owner.player.getMoveSpeed(), true);
					owner.player.do_run ();
				} else {
					owner.player.do_idle();
					owner.time_Stop = 0.5f;
				}
			}
		}
	}

	/// <summary>
	/// Reports the rebound to the court. User-team players stop there; computer players pick a next
	/// move from the squared distance d to the offense basket: under 0.5, turn and dribble; between
	/// 1 and 30, a 25% chance to shoot; otherwise turn and dribble. For example, d = 9 gives a
	/// one-in-four shot, and d = 40 always turns and dribbles.
	/// </summary>
	void onSuccess(PlayerAI owner) {
		Instance<Court>.instance.OnGrabedRebound (owner.player);

		if (owner.player.teamType == TeamType.USER) {
			return;
		}

		if (Vector3.SqrMagnitude(owner.player.getPosition() - owner.player.getOffenseBasketPos()) < 0.5f) {
			owner.turnDirection ();
			owner.do_offense_dribble ();
		} else if (MathHelper.isInPercent (25) && Vector3.SqrMagnitude(owner.player.getPosition() - owner.player.getOffenseBasketPos()) > 1f && Vector3.SqrMagnitude(owner.player.getPosition() - owner.player.getOffenseBasketPos()) < 30f) {
			owner.do_offense_shoot();
		} else {
			owner.turnDirection ();
			owner.do_offense_dribble ();
		}
	}
}

//-------------------------------------------------------Offense_FindPos
public class PlayerAIState_Offense_FindPos : State<PlayerAI>
{
	public static PlayerAIState_Offense_FindPos instance;
	
	private PlayerAIState_Offense_FindPos()
	{
		
	}
	
	public static PlayerAIState_Offense_FindPos getInstance()
	{
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_FindPos();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner) {
		base.enter(owner);
		// Claims a free spot from the team's table; the chosen index is kept in
		// offense_findpos_index.
		owner.offense_findpos_targetpos = owner.getAvailableOffensePos();
	}
	
	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);
		owner.player.do_run ();
		// Within 2 units (squared 4), MoveTo gets false as its last argument and the player turns
		// smoothly toward the teammate with the ball; farther away, it gets true.
		if (Vector3.SqrMagnitude(owner.player.getPosition () - owner.offense_findpos_targetpos) < 4) {
			if (GameHelper.MoveTo (owner.player, owner.offense_findpos_targetpos, owner.player.getMoveSpeed (), false)) {
				// Arrival switches to GetLoose first and only then sets a 1 to 5 s pause.
				// GetLoose's own enter only sets the idle behaviour, so the pause survives.
				owner.do_offense_getloose ();
				owner.time_Stop = UnityEngine.Random.Range(1f, 5f);
			}
			if (owner.player.team.IsAnyOneControlBall()) {
				owner.player.LookAtSmooth(owner.player.team.getPlayer_ControlBall().getPosition());
			}
		} else {
			if (GameHelper.MoveTo (owner.player, owner.offense_findpos_targetpos, owner.player.getMoveSpeed (), true)) {
				owner.do_offense_getloose ();
				owner.time_Stop = UnityEngine.Random.Range(1f, 5f);
			}
		}
	}
}

//-------------------------------------------------------Offense_GetLoose
public class PlayerAIState_Offense_GetLoose : State<PlayerAI>
{
	public static PlayerAIState_Offense_GetLoose instance;
	
	private PlayerAIState_Offense_GetLoose()
	{
		
	}
	
	public static PlayerAIState_Offense_GetLoose getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_GetLoose();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner) {
		base.enter(owner);
		owner.player.do_idle ();
	}
	
	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);

		// The pause only counts down while the behaviour is idle, so time spent in other
		// behaviours does not use it up.
		if (owner.time_Stop > 0) {
			if (owner.player.isInState(PlayerStateBehavior_Idle.getInstance())) {
				owner.time_Stop -= Time.fixedDeltaTime;
			}

			if (owner.player.team.IsAnyOneControlBall()) {
				owner.player.LookAtSmooth(owner.player.team.getPlayer_ControlBall().getPosition());
			}

			// If the teammate with the ball comes within 2 units, the player leaves early to find
			// another spot.
			if (owner.player.team.IsAnyOneControlBall()) {
				if (MathHelper.getSqrDistance(owner.player.team.getPlayer_ControlBall().getPosition(), owner.player.getPosition()) < 4) {
					owner.do_offense_findpos();
				}
			}

			return;
		}

		// When the pause is spent, the player looks for a new spot, so FindPos and GetLoose keep
		// alternating.
		owner.do_offense_findpos ();
	}
}

//-------------------------------------------------------Offense_Pass
public class PlayerAIState_Offense_Pass : State<PlayerAI>
{
	public static PlayerAIState_Offense_Pass instance;
	
	private PlayerAIState_Offense_Pass()
	{
		
	}
	
	public static PlayerAIState_Offense_Pass getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_Pass();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner)
	{
		base.enter(owner);
		// Only starts the pass behaviour. With no fixedUpdate, the state stays until a do_ method
		// is called from elsewhere.
		owner.player.do_pass ();
	}
}

//-------------------------------------------------------Offense_CatchBall
public class PlayerAIState_Offense_CatchBall : State<PlayerAI>
{
	public static PlayerAIState_Offense_CatchBall instance;
	
	private PlayerAIState_Offense_CatchBall()
	{
		
	}
	
	public static PlayerAIState_Offense_CatchBall getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Offense_CatchBall();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner)
	{
		base.enter(owner);

		// Puts the think delay in time_Stop. The state does nothing on its own steps; the next
		// state that counts time_Stop down, such as Offense_Dribble, spends the delay.
		owner.time_Stop = owner.player.team.time_think_at_offense;
	}
}

//-------------------------------------------------------Defense_Defense
public class PlayerAIState_Defense_Defense : State<PlayerAI>
{
	public static PlayerAIState_Defense_Defense instance;
	
	private PlayerAIState_Defense_Defense()
	{
		
	}
	
	public static PlayerAIState_Defense_Defense getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Defense_Defense();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner) {
		base.enter(owner);
		owner.player.do_defense ();
	}

	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);
		defense (owner);

		// During the steal tutorial step, the defender is forced idle after each defense update.
		if (TutorialController.preTutorialType == TutorialType.Game_Steal) {
			owner.do_idle();
		}
	}

	void defense(PlayerAI owner) {
		// Whether the paraPlayer is inside the three-point area decides which rule picks the
		// target.
		if (GameHelper.IsInThreePointArea(owner.player.getParaPlayerPosition(), owner.player.getOffenseDirection() == OffenseDirection.RIGHT)) {
			getDefensePosInThree (owner);
		} else {
			getDefensePosInTwo (owner);
		}

		if (!GameHelper.isReachTargetPos(owner.player, owner.defense_defense_pos_target)) {
			// time_Stop acts here as a reaction delay before moving again. With the team option
			// on, the delay is cancelled when the player is farther from its own basket than the
			// paraPlayer; it is still decremented on this step, so movement starts on the next
			// one.
			if (owner.time_Stop > 0) {
                if (owner.player.team.is_to_defensepos_when_para_closer_to_basketry)
                {
                    if (MathHelper.getSqrDistance(owner.player.getPosition(), owner.player.getDefenseBasketPos())
                        > MathHelper.getSqrDistance(owner.player.getParaPlayerPosition(), owner.player.getDefenseBasketPos()))
                    {
                        owner.time_Stop = 0;
                    }
                }

				owner.time_Stop -= Time.fixedDeltaTime;
				return;
			}

			// Within 2 units, the player moves with false as the last MoveTo argument while facing
			// the paraPlayer; farther away, it moves with true.
			if (MathHelper.getSqrDistance(owner.player.getPosition(), owner.defense_defense_pos_target) < 4) {
				GameHelper.MoveTo(owner.player, owner.defense_defense_pos_target, owner.player.getMoveSpeed(), false);
				owner.player.LookAtSmooth(owner.player.paraPlayer.getPosition());
			} else {
				GameHelper.MoveTo(owner.player, owner.defense_defense_pos_target, owner.player.getMoveSpeed(), true);
			}

			owner.player.do_run ();

			// Leaving the spot resets the steal build-up.
			owner.defense_defense_time_steal = 0;
		} else {
			// Arriving from another behaviour starts the team's reaction delay, which takes effect
			// the next time the spot moves away.
			if (!owner.player.isInState (PlayerStateBehavior_Defense.getInstance())) {
				owner.time_Stop = owner.player.team.time_reaction_to_defensepos;
			}
			owner.player.do_defense ();

			// Steal time builds only while the paraPlayer has the ball; beyond the arc, only after
			// chase time has reached the team threshold. At 1 s in total a steal starts and the
			// timer resets; with 0.02 s steps inside the arc, that is about 50 steps.
			if (owner.player.paraPlayer.isControlBall) {
				if (GameHelper.IsInThreePointArea(owner.player.getParaPlayerPosition(), owner.player.getOffenseDirection() == OffenseDirection.RIGHT)) {
					if (owner.defense_defense_time_chase >= owner.player.team.time_out_three_to_steal) {
						owner.defense_defense_time_steal += Time.fixedDeltaTime;
					}
				} else {
					owner.defense_defense_time_steal += Time.fixedDeltaTime;
				}
			}

			if (owner.defense_defense_time_steal >= 1f && owner.player.paraPlayer.isControlBall) {
				owner.do_defense_steal();
				owner.defense_defense_time_steal = 0;
			}
		}
	}

	void getDefensePosInThree(PlayerAI owner) {
		// Chase time grows while the paraPlayer holds the ball in place (dribble stay or
		// up-down-up), but only once the tutorial is finished or during its real-game step. It is
		// reset only when getDefensePosInTwo runs, that is, when the paraPlayer is inside the arc.
		if (owner.player.paraPlayer.isInState(PlayerStateBehavior_Dribble_Stay.getInstance()) || 
		    owner.player.paraPlayer.isInState(PlayerStateBehavior_UpDownUp.getInstance())) {
			if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame) {
				owner.defense_defense_time_chase += Time.fixedDeltaTime;
			}
		}

		// After the threshold, the defender closes in on the spot from DSS.GetDefensePos.
		if (owner.defense_defense_time_chase >= owner.player.team.time_out_three_to_steal) {
			owner.defense_defense_pos_target = DSS.GetDefensePos (owner.player.getParaPlayerPosition().setY (0), owner.player.getOffenseDirection () == OffenseDirection.RIGHT);
		} else {
			// Otherwise, the target is where the line from the basket to the paraPlayer meets a
			// circle of radius ThreePointRadius, taking the basket's x as 0. For example, with
			// radius 6, basket z 10 and paraPlayer at (3, 6): dz = -4, root = 5, paraZ = 10 - 4.8
			// = 5.2, and paraX = 3 * -4.8 / -4 = 3.6.
			float paraZ = owner.player.getDefenseBasketPos ().z + Global.ThreePointRadius * (owner.player.getParaPlayerPosition ().z - owner.player.getDefenseBasketPos ().z) / Mathf.Sqrt (owner.player.getParaPlayerPosition ().x * owner.player.getParaPlayerPosition ().x + (owner.player.getParaPlayerPosition ().z - owner.player.getDefenseBasketPos ().z) * (owner.player.getParaPlayerPosition ().z - owner.player.getDefenseBasketPos ().z));
			float paraX = owner.player.getParaPlayerPosition ().x * (paraZ - owner.player.getDefenseBasketPos ().z) / (owner.player.getParaPlayerPosition ().z - owner.player.getDefenseBasketPos ().z);
			
			owner.defense_defense_pos_target = new Vector3 (paraX, 0, paraZ);
			// If that arc point lies within 1 unit of the paraPlayer, the normal defense spot is
			// used instead. In the example above, the squared gap is 0.36 + 0.64 = 1, right on the
			// edge of this test.
			if (Vector3.SqrMagnitude(owner.defense_defense_pos_target - owner.player.getParaPlayerPosition()) < 1) {
				owner.defense_defense_pos_target = DSS.GetDefensePos (owner.player.getParaPlayerPosition().setY (0), owner.player.getOffenseDirection () == OffenseDirection.RIGHT);
			}
		}
	}

	void getDefensePosInTwo(PlayerAI owner) {
		// Inside the arc, the target is always the normal defense spot and chase time resets, so
		// the chase starts over each time the paraPlayer steps back out.
		owner.defense_defense_pos_target = DSS.GetDefensePos (owner.player.getParaPlayerPosition().setY (0), owner.player.getOffenseDirection () == OffenseDirection.RIGHT);
		owner.defense_defense_time_chase = 0;
	}
}

//-------------------------------------------------------Defense_FreeThrow
public class PlayerAIState_Defense_FreeThrow : State<PlayerAI>
{
	public static PlayerAIState_Defense_FreeThrow instance;
	
	private PlayerAIState_Defense_FreeThrow()
	{
		
	}
	
	public static PlayerAIState_Defense_FreeThrow getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Defense_FreeThrow();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner) {
		base.enter(owner);
		owner.time_Stop = 0;
		owner.freethrow_isHandAnimation = MathHelper.isInPercent (50);
	}
	
	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);

		// Same walk and wait as the offense free throw, except that every player is set idle on
		// arrival and AI control is left unchanged.
		if (GameHelper.MoveTo (owner.player, owner.freethrow_pos, owner.player.getMoveSpeed(), true)) {
			if (owner.player.isInState (PlayerStateBehavior_Run.getInstance ())) {
				Instance<Court>.instance.count_ReadyToFreeThrow++;
			}
			owner.player.do_idle ();
			owner.player.LookAt(owner.freethrow_direction);

			if (owner.freethrow_isHandAnimation) {
				owner.player.playAnimation (AnimationName.player_idle_freethrow, 1, 0.8f);
			}
		} else {
			owner.player.do_run();
		}
	}
}

//-------------------------------------------------------Defense_HelpDefense
public class PlayerAIState_Defense_HelpDefense : State<PlayerAI>
{
	public static PlayerAIState_Defense_HelpDefense instance;
	
	private PlayerAIState_Defense_HelpDefense()
	{
		
	}
	
	public static PlayerAIState_Defense_HelpDefense getInstance()
	{	
		if(instance == null)
		{
			instance = new PlayerAIState_Defense_HelpDefense();
		}
		
		return instance;
	}
	
	public override void enter(PlayerAI owner) {
		base.enter(owner);
	}
	
	public override void fixedUpdate(PlayerAI owner) {
		base.fixedUpdate (owner);
		helpDefense (owner);
	}
	
	public override void exit(PlayerAI owner) {
		base.exit (owner);
	}

	void helpDefense(PlayerAI owner) {
		// Pause after reaching the help spot; the player holds position until it runs out.
		if (owner.time_Stop > 0) {
			owner.time_Stop -= Time.fixedDeltaTime;
			return;
		}

		if (owner.player.getParaTeam().IsAnyOneControlBall()) {
			// If the ball handler's own paraPlayer is within about 1.41 units (squared 2) of this
			// player, the pause is cleared and the player switches to regular defense.
			if (Vector3.SqrMagnitude(owner.player.getParaTeam().getPlayer_ControlBall().paraPlayer.getPosition() - owner.player.getPosition()) < 2) {
				owner.time_Stop = 0;
				owner.do_defense_defense();
				return;
			}
		}

		// The help spot is recomputed around the para team's ball handler on each step; with no
		// ball handler, the previous target is kept.
		if (owner.player.getParaTeam().IsAnyOneControlBall()) {
			owner.player.LookAt (owner.player.getParaTeam().getPlayer_ControlBall ().getPosition ());
			owner.defense_defense_pos_target = DSS.GetDefensePos (owner.player.getParaTeam().getPlayer_ControlBall ().getPosition ().setY (0), owner.player.getOffenseDirection () == OffenseDirection.RIGHT);
		}

		// Until arrival the player runs. On arrival it starts the reaction pause, takes the
		// defense stance and faces the ball handler.
		if (!GameHelper.MoveTo (owner.player, owner.defense_defense_pos_target, owner.player.getMoveSpeed(), true)) {
			owner.player.do_run();
		} else {
			owner.time_Stop = owner.player.team.time_reaction_to_defensepos;
			owner.player.do_defense ();
			if (owner.player.getParaTeam().IsAnyOneControlBall ()) {
				owner.player.LookAt (owner.player.getParaTeam().getPlayer_ControlBall ().getPosition ());
			}
		}
	}
}
