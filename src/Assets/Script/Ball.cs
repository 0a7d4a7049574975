/*
 * Singleton basketball that hands its per-frame behaviour to a StateMachine of shared BallState
 * objects, switched by the do_* methods. Other code calls OnShoot, OnBallIn and OnBallOut to move
 * the ball through shooting, scoring and rebounding. Scoring awards 1, 2 or 3 points to Court,
 * updates pause statistics and may schedule reStartGame. Trigger callbacks set an ordered chain of
 * flags (up, middle, down zones of the basket) that ends in isMeetScoreCondition. The public flags
 * and the pass and block fields are written here and read by the state classes, so Ball and its
 * states share them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base for the ball states below; each of them keeps one static instance, created on its first
/// getInstance call and shared by the ball.
/// </summary>
public class AbstractBallState : State<Ball>
{
	public AbstractBallState()
	{

	}
}

public class Ball : Instance<Ball>
{
	StateMachine<Ball> stateMachine;
	public Vector3 pos_Shoot;
	public Vector3 pos_Out;
	public bool isOutSide;
	public bool isUserShoot;
	public bool isWillScore;
	public bool isMeetScoreCondition;
	public bool isReachUpSideOfBasketry;
	public bool isReachMiddleSideOfBasketry;
	public bool isShooting;
	public bool isShootLeft;
	public bool isDunk;
	public bool isLayUp;
	public bool isFreeThrow;
	public bool isPassSuccess;
	public bool isStealGrab;
	public bool isWillStealGrab;
	public bool isCatchedPass;
	public bool isRerferPass;
	public bool isRebounded;
	public bool isJumpBalled;
	public bool isInvokeingRestartGame;
	public int shootPercent = 0;

	//Block
	public Vector3 block_block_point;
	/// <summary>
	/// Direction of the impulse applied once the blocked ball reaches block_block_point.
	/// </summary>
	public Vector3 block_blocked_back;
	public float block_move_speed;
	/// <summary>
	/// Number of fixed steps the ball has to reach block_block_point; BallState_Block divides by it
	/// to get block_move_speed.
	/// </summary>
	public int block_leftframe;

	//Pass
	public Player pass_player_catch_ball;
	public bool pass_is_grab_steal_success;
	public Hashtable pass_playerType_failto_garb_steal;
	
	public Player shoot_player;
	public Vector3 pass_wrong_direction;
	public Player player_make_ball_outside;
	/// <summary>
	/// True while a player holds the ball. Update pins the local position to zero while it is set,
	/// and the BaseLine and JumpBall states wait for it to turn false.
	/// </summary>
	public bool isInSomeOneHand;

	public Transform trans_net_left;
	public Transform trans_net_right;
	public GameObject ojEffect;
	public GameObject ojEffect_Fire;
	public GameObject ojEffect_Light;
	public GameObject ojEffect_Ice;

	#region MonoDevelop

	void OnDestroy()
	{
		base.OnDestroy();
		renderer.material.mainTexture = null;
		if(ojEffect != null){
			ojEffect = null;
		}
		if(ojEffect_Fire != null){
			ojEffect_Fire = null;
		}
		if(ojEffect_Light != null){
			ojEffect_Light = null;
		}
		if (ojEffect_Ice != null) {
			ojEffect_Ice = null;
		}
	}

	void Awake()
	{
		
		base.Awake();
		// Created in Awake so the machine exists before any Start method calls a do_* method.
		stateMachine = new StateMachine<Ball>(this);
	}

	void Start()
	{
		// The texture is loaded from Resources/Ball/ by the selected ball index. Indices 6, 7 and
		// 8 also request the ice, fire and light effects.
		renderer.material.mainTexture = Resources.Load("Ball/" + GameData.indexOfUseingBall, typeof(Texture)) as Texture;
		getEffect(GameData.indexOfUseingBall == 6,GameData.indexOfUseingBall == 7,GameData.indexOfUseingBall == 8);
	}

	/// <summary>
	/// LOW and MIDDLE phone types return at once, so they never show an effect. Otherwise all three
	/// cached effects are disabled, and at most one is enabled (created on first use), checking
	/// ice, then fire, then light. It is parented to the ball at local zero and stored in ojEffect.
	/// With all flags false, every effect stays disabled.
	/// </summary>
	public void getEffect(bool isIce,bool IsFire,bool isLight)
	{
		if (MyScreen.phoneType == PhoneType.LOW || MyScreen.phoneType == PhoneType.MIDDLE) {
			return;
		}
		if (ojEffect_Ice != null) {
			ojEffect_Ice.gameObject.SetActiveRecursively(false);
		}
		if (ojEffect_Fire != null) {
			ojEffect_Fire.gameObject.SetActiveRecursively(false);
		}
		if (ojEffect_Light != null) {
			ojEffect_Light.gameObject.SetActiveRecursively(false);
		}
		if (isIce) {
			if (ojEffect_Ice == null) {
				ojEffect_Ice = Instantiate(Resources.Load("Effect/partical_ball_ice",typeof(GameObject))as GameObject) as GameObject;
			}
			ojEffect_Ice.gameObject.SetActiveRecursively(true);
			ojEffect = ojEffect_Ice;
			ojEffect.transform.parent = transform;
			ojEffect.transform.localPosition = Vector3.zero;
		} else if (IsFire) {
			if (ojEffect_Fire == null) {
				ojEffect_Fire = Instantiate(Resources.Load("Effect/partical_ball_fire",typeof(GameObject))as GameObject) as GameObject;
			}
			ojEffect_Fire.gameObject.SetActiveRecursively(true);
			ojEffect = ojEffect_Fire;
			ojEffect.transform.parent = transform;
			ojEffect.transform.localPosition = Vector3.zero;
		} else if (isLight) {
			if (ojEffect_Light == null) {
				ojEffect_Light = Instantiate(Resources.Load("Effect/partical_ball_light",typeof(GameObject))as GameObject) as GameObject;
			}
			ojEffect_Light.gameObject.SetActiveRecursively(true);
			ojEffect = ojEffect_Light;
			ojEffect.transform.parent = transform;
			ojEffect.transform.localPosition = Vector3.zero;
		}
	}

	void Update()
	{
		stateMachine.update(Time.deltaTime);
		// While held, the ball is snapped back to the hand's origin every frame, so drift cannot
		// move it off the parent.
		if (isInSomeOneHand && myTransform.localPosition != Vector3.zero) {
			myTransform.localPosition = Vector3.zero;
		}
	}
	
	void FixedUpdate()
	{
		stateMachine.fixedUpdate();
	}

	/// <summary>
	/// The zones count only in order. Up sets the first flag, Middle counts only after Up, and Down
	/// only after Middle; a ball touching Down and then Middle sets nothing. These flags are not
	/// reset here.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.name.Contains("Left_Up") || collider.name.Contains("Right_Up")) {
			isReachUpSideOfBasketry = true;
		} else if (collider.name.Contains("Left_Middle") || collider.name.Contains("Right_Middle")) {
			if (isReachUpSideOfBasketry) {
				isReachMiddleSideOfBasketry = true;
			}
		} else if (collider.name.Contains("Left_Down") || collider.name.Contains("Right_Down")) {
			if (isReachMiddleSideOfBasketry) {
				isMeetScoreCondition = true;
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// The ground bounce sound plays only in the Idle or Rebound states. The rim sound is
		// skipped once isWillScore is set.
		if (collision.gameObject.name == "ground") {

			if (Instance<Ball>.instance.isInState (BallState_Idle.getInstance ()) || Instance<Ball>.instance.isInState (BallState_Rebound.getInstance ())) {

				Instance<AudioController>.instance.play (AudioType.Sound_ball_dribble);
			}
		} else if (collision.gameObject.name == "basketframe" && !isWillScore) {

			Instance<AudioController>.instance.play (AudioType.Sound_ballhitbasketry);
		}
	}

	#endregion

	#region MonoDevelop design pattern

	//action event
	public void OnShoot(Player player, bool _isDunk, bool _isLayUp, bool _isFreeThrow)
	{
		// Records team, attacked side, position and shooter before entering the shoot state.
		// OnBallIn uses these for points and reStartGame for the baseline side.
		isUserShoot = player.teamType == TeamType.USER;
		isShootLeft = player.getOffenseDirection() == OffenseDirection.LEFT;
		pos_Shoot = player.getPosition();
		shoot_player = player;
		isDunk = _isDunk;
		isLayUp = _isLayUp;
		isFreeThrow = _isFreeThrow;
		do_shoot();
	}

	public void OnJumpBall()
	{

	}

	/// <summary>
	/// Free throws give 1 point. Other shots give 3 if pos_Shoot lies in the three-point area for
	/// the shooting side, else 2. If the court is already in the free-throw state when a field goal
	/// drops, count_FreeThrow is set to 1 and no restart is scheduled; otherwise reStartGame runs 2
	/// seconds later. After a free throw, the restart is scheduled only when count_FreeThrow is 0
	/// after scoring.
	/// </summary>
	public void OnBallIn()
	{
		if (isFreeThrow) {
			Instance<Court>.instance.OnBallIn(isUserShoot, 1);
			do_idle();
			if (Instance<Court>.instance.count_FreeThrow == 0) {
				Invoke("reStartGame", 2f);
				isInvokeingRestartGame = true;
			}
		} else {
			if (Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance())) {
				Instance<Court>.instance.count_FreeThrow = 1;
				if (GameHelper.IsInThreePointArea(pos_Shoot, isShootLeft)) {
					Instance<Court>.instance.OnBallIn(isUserShoot, 3);
					if (isUserShoot) {
						Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.THREEPOINTS]+=1;
					} else {
						Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.THREEPOINTS]+=1;
					}
				} else {
					Instance<Court>.instance.OnBallIn(isUserShoot, 2);
				}
				do_idle();
			} else {
				if (GameHelper.IsInThreePointArea(pos_Shoot, isShootLeft)) {
					Instance<Court>.instance.OnBallIn(isUserShoot, 3);
					if (isUserShoot) {
						Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.THREEPOINTS]+=1;
					} else {
						Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.THREEPOINTS]+=1;
					}
				} else {
					Instance<Court>.instance.OnBallIn(isUserShoot, 2);
				}
				do_idle();
				Invoke("reStartGame", 2f);
				isInvokeingRestartGame = true;
			}
		}
		// FIELDGOALS is counted for every made basket, free throws included.
		if (isUserShoot) {
			Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.FIELDGOALS]++;
		} else {
			Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.FIELDGOALS]++;
		}

		// The net animation follows the shooter's current offense direction.
		if (shoot_player.getOffenseDirection() == OffenseDirection.LEFT) {
			trans_net_left.animation.Play();
		} else {
			trans_net_right.animation.Play();
		}
		if (isDunk) {
			Instance<CameraController>.instance.myAnimation.Play(AnimationName.camera_dunk);
		}
		Instance<AudioController>.instance.play(AudioType.Sound_cheer_score);
		Instance<AudioController>.instance.play(AudioType.Sound_net);
	}

	public void OnBallOut()
	{
		do_rebound();
	}
	
	/// <summary>
	/// Does nothing when the quarter clock has run out or the game is over. Otherwise the team that
	/// did not shoot inbounds from the baseline on the side that was attacked.
	/// </summary>
	void reStartGame()
	{
		isInvokeingRestartGame = false;
		if (Instance<Court>.instance.quarter_timeRemaining <= 0 || Instance<Court>.instance.isInState(CourtStateOver.getInstance())) {
			return;
		}
		Instance<Court>.instance.do_baseline(isUserShoot ? TeamType.COMPUTER : TeamType.USER, isShootLeft ? Global.posBaseLineLeft : Global.posBaseLineRight);
	}
	
	public bool isGetBall(Vector3 playerPos)
	{
		// Squared distance under 1 means within 1 unit of the ball's position with its height
		// dropped to 0.
		if (MathHelper.getSqrDistance(playerPos, MathHelper.setY(myTransform.position, 0)) < 1F) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Runs once per out-of-bounds event: isOutSide blocks re-entry and is cleared when the
	/// BaseLine state exits. pos_Out is moved onto the sideline (x = ±8.3 when |x| ≥ 7) and/or the
	/// end line (z = ±14.5 when |z| ≥ 13), with y set to 0. For example, a ball at (9, 1.2, 5)
	/// gives (8.3, 0, 5). The foul goes to player_make_ball_outside's team.
	/// </summary>
	public void IsBallOutSide()
	{
		if (isOutSide || !GameHelper.IsOutside(getPosition()) || Instance<Court>.instance.quarter_timeRemaining <= 0 || !Instance<Court>.instance.isInState(CourtStatePlaying.getInstance())) {
			return;
		}
		isOutSide = true;
		if (Mathf.Abs(getPosition().x) >= 7F) {
			if (getPosition().x > 0) {
				pos_Out = MathHelper.setX(getPosition(), 8.3F);
			} else {
				pos_Out = MathHelper.setX(getPosition(), -8.3F);
			}
		}
		if (Mathf.Abs(getPosition().z) >= 13F) {
			if (getPosition().z > 0) {
				pos_Out = MathHelper.setZ(getPosition(), 14.5F);
			} else {
				pos_Out = MathHelper.setZ(getPosition(), -14.5F);
			}
		}
		pos_Out = MathHelper.setY(pos_Out, 0);
		Instance<Court>.instance.do_foul(FoulType.OUTSIDE, player_make_ball_outside.teamType);
		Instance<UIGame>.instance.show_event(player_make_ball_outside.teamType == TeamType.USER, player_make_ball_outside.number, "Out Of Bound");

	}
	
	public void do_idle()
	{
		changeState(BallState_Idle.getInstance());
	}
	
	public void do_jumpball()
	{
		changeState(BallState_JumpBall.getInstance());
	}
	
	public void do_baseline()
	{
		changeState(BallState_BaseLine.getInstance());
	}
	
	public void do_shoot()
	{
		changeState(BallState_Shoot.getInstance());
	}
	
	public void do_rebound()
	{
		changeState(BallState_Rebound.getInstance());
	}

	public void do_rebound_inhand()
	{
		changeState(BallState_ReboundInHand.getInstance());
	}
	
	public void do_dribble_run()
	{
		changeState(BallState_Dribble_Run.getInstance());
	}
	
	public void do_dribble_stay()
	{
		changeState(BallState_Dribble_Stay.getInstance());
	}

	public void do_block()
	{
		changeState(BallState_Block.getInstance());
	}
	
	public void do_pass(bool _isRerferPass)
	{
		isRerferPass = _isRerferPass;
		// Success is decided up front from the distance and the receiver's pass stat.
		// pass_wrong_direction is computed in either case and points at a spot one unit to the
		// receiver's right or left, chosen 50/50 since Random.Range(0, 2) returns 0 or 1.
		isPassSuccess = DSS.IsPassSuccess(Vector3.Distance(getPosition(), pass_player_catch_ball.getPosition()), pass_player_catch_ball.getData_Pass());
		if (Random.Range(0, 2) == 0) {
			pass_wrong_direction = (pass_player_catch_ball.getPosition() + pass_player_catch_ball.myTransform.right - getPosition()).normalized;
		} else {
			pass_wrong_direction = (pass_player_catch_ball.getPosition() - pass_player_catch_ball.myTransform.right - getPosition()).normalized;
		}
		changeState(BallState_Pass.getInstance());
	}
	
	public void do_steal()
	{
		changeState(BallState_Steal.getInstance());
	}
	
	public void do_steal_grab()
	{
		changeState(BallState_Steal_Grab.getInstance());
	}

	public void do_catch()
	{
		changeState(BallState_Catch.getInstance());
	}
	#endregion
	
	#region StateMachine Method
	
	public bool isInState(State<Ball> state)
	{
		return stateMachine.isInState(state);
	}
	
	/// <summary>
	/// Asking for the current state is ignored, so enter and exit do not rerun. For example,
	/// do_rebound while already rebounding keeps the state as it is.
	/// </summary>
	public void changeState(State<Ball> state)
	{
		if(!isInState(state)){
			stateMachine.changeState(state);
		}
	}
	
	#endregion
	
	#region ball method
	
	public void standPos()
	{
		Vector3 pos = myTransform.position;
		GameHelper.StandardBallPos(ref pos);
		myTransform.position = pos;
	}
	
	public void setVelocityZero()
	{
		rigidbody.velocity = Vector3.zero;
	}
	
	/// <summary>
	/// Adds 9.8 units/s² downward as acceleration on each physics step, then corrects the position
	/// through StandardBallPos.
	/// </summary>
	public void useGravity()
	{
		rigidbody.AddForce(Vector3.down * 9.8F, ForceMode.Acceleration);
		standPos();
	}

	/// <summary>
	/// Zeroes velocity and snaps the ball to the hand's origin. A repeated call with the same
	/// parent does nothing.
	/// </summary>
	public void getBallInHand(Transform trans)
	{
		if (myTransform.parent == trans) {
			return;
		}
		setVelocityZero();
		myTransform.parent = trans;
		myTransform.localPosition = Vector3.zero;
		isInSomeOneHand = true;
	}
	
	/// <summary>
	/// Setting Transform.parent keeps the world position, so the ball is released where the hand
	/// was.
	/// </summary>
	public void getBallOutHand()
	{
		if (myTransform.parent == Instance<Court>.instance.myTransform) {
			return;
		}
		myTransform.parent = Instance<Court>.instance.myTransform;
		isInSomeOneHand= false;
	}
	#endregion
}
