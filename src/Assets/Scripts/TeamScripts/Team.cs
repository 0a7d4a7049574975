using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Team : MonoBehaviour{
    /// <summary>
    /// Shared by every team; all per-player loops use it as their bound.
    /// </summary>
    public static int PlayerCount = 5;

	// Prefab
	public GameObject[] prefabPlayer;
	public GameObject[] prefabHair;
	
	public TeamType teamType;

	/// <summary>
	/// RIGHT means this team attacks the negative-z half, as checkIsCrossHalfCourt shows.
	/// </summary>
	public OffenseDirection offenseDirection;

	// PointGuard
	public Player playerPG;

	// ShootingGuard
	public Player playerSG;

	// SmallForward
	public Player playerSF;

	// PowerForward
	public Player playerPF;

	// Center
	public Player playerC;

	private bool isAllAI;

	protected bool isOffense;

	/// <summary>
	/// Becomes true once the ball handler reaches the frontcourt; after that, a return to the
	/// backcourt is a violation.
	/// </summary>
	protected bool isCrossHalfCourt;

	public int Score;

	/// <summary>
	/// Reset to Global.OffenseTime_Max each time this team takes offense.
	/// </summary>
	public float time_offense;



	/// <summary>
	/// Copied from LoadData.teamDatas at indexInTeamData inside OnLoadedData.
	/// </summary>
	public TeamData data;

	public int indexInTeamData;
	
	public int indexInClothe;

	public bool isPlayIntenseSound;

	public bool is_to_defensepos_when_para_closer_to_basketry;

	public float percent_block_get = 0f;

	public bool is_shoot_at_offense_time_end;




	public Texture textureClothe;
	public GameObject ojPlayer1;
	public GameObject ojPlayer2;
	public GameObject ojPlayer3;
	public GameObject ojPlayer4;
	public GameObject ojPlayer5;
	public GameObject ojHair;
	public GameObject ojPlayEffect;


	/// <summary>
	/// This default and the AI tunables below it hold only until init_AIData overwrites them from
	/// the level's table.
	/// </summary>
	public float time_out_three_to_steal = 3f;

	// 防守反应时间
	public float time_reaction_to_defensepos = 1f;

	// 允许帮防
	public bool is_use_helpdefense = true;

	// 帮防距离
	public float distance_sqrt_go_help_defense = 30.00f;

	// 直接投篮概率
	public float percent_shoot_without_defense = 20f;

	// 直接传球概率
	public float percent_pass_without_defense = 20f;

	// 传给最近队友
	public float percent_pass_to_closest = 30f;

	// 随机传球
	public float percent_pass_to_random = 60f;

	// 传给最高威胁
	public float percent_pass_to_most_threaten = 100f;

	// 考虑决定
	public float time_think_at_offense = 1f;

	// 进攻时投篮
	public float percent_shoot_on_defense = 20f;

	// 进攻时传球
	public float percent_pass_on_defense = 50f;

	// 进攻时变向换手
	public float percent_crossover_on_defense = 100f;

	// 带球时间
	public float time_crossover = 1f;

	public int count_crossover_small = 2;
	
	// 变向次数
	public int count_crossover_normal = 1;

	public int count_crossover_big = 1;

	// 变向失败投篮
	public float percent_shoot_crossover_count_zero = 50f;

	// 上篮投篮概率
	public float percent_shootlayup_shoot = 1f;

	// 直接上篮
	public float percent_shootlayup_layup = 100f;

	// 投篮投篮概率
	public float percent_shootdunk_shoot = 1f;

	// 直接扣篮
	public float percent_shootdunk_dunk = 100f;

	// 投篮投篮概率
	public float percent_shootdunklayup_shoot = 1f;

	// 上篮
	public float percent_shootdunklayup_layup = 50f;

	// 扣篮
	public float percent_shootdunklayup_dunk = 100f;

	// 拉篮变投篮概率
	public float percent_layupdunk_trigger_shoot = 30f;

	// 等待拉篮信号时间
	public float time_layupdunk_wait_trigger = 0.5f;

	public float percent_shoot_close = 80f;

	public float percent_single_crossover = 10f;

	public float percent_shoot_under_basketry = 80f;

	// 盖帽概率
	public float percent_be_blocked_jump = 50f;













	/// <summary>
	/// Only drops references; the player and hair objects are children of this team or attached to
	/// players, so they are not destroyed here.
	/// </summary>
	void OnDestroy(){
		playerC = null;
		playerPF = null;
		playerSF = null;
		playerSG = null;
		playerPG = null;
		ojPlayer1 = null;
		ojPlayer2 = null;
		ojPlayer3 = null;
		ojPlayer4 = null;
		ojPlayer5 = null;
		textureClothe = null;
		if (ojPlayEffect != null) {
			ojPlayEffect = null;
		}
		ojHair = null;
	}

	/// <summary>
	/// The crossing check runs only in the court's playing state, but the effect update runs on
	/// every physics step.
	/// </summary>
	public void FixedUpdate(){
		// 半场判断
		if (Instance<Court>.instance.isInState (CourtStatePlaying.getInstance ())) {
			checkIsCrossHalfCourt ();
		}

		// Each team uses the clothing index the user picked for its side.
		getPlayerEffect (teamType == TeamType.COMPUTER ? UIChooseClothe.indexOfClothe_Com : UIChooseClothe.indexOfClothe_User);
	}

	/// <summary>
	/// Low and middle phone tiers never show the effect. Clothing indexes 15 to 17 load Effect/0 to
	/// Effect/2; for example, index 16 loads Effect/1. The effect is made once, then moved onto
	/// whichever player holds the ball, and is hidden while nobody on this team holds it.
	/// </summary>
	public void getPlayerEffect(int clotheIndex){
		if (MyScreen.phoneType == PhoneType.LOW || MyScreen.phoneType == PhoneType.MIDDLE) {
			return;
		}

		if (clotheIndex >= 15 && clotheIndex <= 17) {
			if (isAnyOneGetBallInHand ()) {
				if (ojPlayEffect == null) {
					ojPlayEffect = Instantiate (Resources.Load ("Effect/" + (clotheIndex - 15), typeof(GameObject))) as GameObject;
				}
				// Re-attaches only when the holder changes. The parent is cleared first so the
				// position and rotation are set in world space, and the parent setter then keeps
				// that world pose under the new root bone.
				if(ojPlayEffect.transform.parent != getPlayerGetBallInHand ().trans_RootBone){
					ojPlayEffect.transform.parent = null;
					ojPlayEffect.transform.position = getPlayerGetBallInHand ().getPosition ();
					ojPlayEffect.transform.eulerAngles = MathHelper.setOffsetX (getPlayerGetBallInHand ().getEulerAngles (), -90f);
					ojPlayEffect.transform.parent = getPlayerGetBallInHand ().trans_RootBone;
				}
				if (!ojPlayEffect.active) {
					ojPlayEffect.SetActiveRecursively (true);
				}
			} else {
				if (ojPlayEffect != null) {
					ojPlayEffect.SetActiveRecursively (false);
				}
			}
		}
	}

	// 半场判断
	public virtual void checkIsCrossHalfCourt(){
		// is far away
		if (!isCrossHalfCourt) {
			if (isOffense) {
				// is offensing
				if (offenseDirection == OffenseDirection.RIGHT) {
					if (Instance<Ball>.instance.getPosition ().z < 0 && IsAnyOneControlBall ()) {
						// control ball
						if (getPlayer_ControlBall().getPosition ().z < 0 && (!Instance<Court>.instance.isInState (CourtStateBaseLine.getInstance ()))) {
							isCrossHalfCourt = true;
							// Crossing as the computer team plays the defense cue 20% of the time.
							if(teamType == TeamType.COMPUTER && MathHelper.isInPercent(20)){
								Instance<AudioController>.instance.play (AudioType.Sound_defense);
							}
						}
					}
				} else {
					if (Instance<Ball>.instance.getPosition ().z > 0 && IsAnyOneControlBall ()) {
						// control ball
						if (getPlayer_ControlBall().getPosition ().z > 0 && (!Instance<Court>.instance.isInState (CourtStateBaseLine.getInstance ()))) {
							isCrossHalfCourt = true;
							if(teamType == TeamType.COMPUTER && MathHelper.isInPercent(20)){
								Instance<AudioController>.instance.play (AudioType.Sound_defense);
							}
						}
					}
				}
			}
		} 
		// is near
		else {
			// is offensing
			if (isOffense) {
				// is offensing
				if (offenseDirection == OffenseDirection.RIGHT) {
					if (Instance<Ball>.instance.getPosition ().z > 0 && IsAnyOneControlBall ()) {
						// control ball
						// foul
						if (getPlayer_ControlBall().getPosition ().z > 0) {
							// The event banner shows only if the court is not already in the foul
							// state, but do_foul is called on every step the condition holds.
							if(!Instance<Court>.instance.isInState(CourtStateFoul.getInstance () )){
								Instance<UIGame>.instance.show_event ((teamType == TeamType.USER), getPlayer_ControlBall ().number, "Backcourt Violation");
							}
							Instance<Court>.instance.do_foul (FoulType.BACKCOURT, teamType);
						}
					}
				} else {
					if (Instance<Ball>.instance.getPosition ().z < 0 && IsAnyOneControlBall ()) {
						// control ball
						// foul
						if (getPlayer_ControlBall().getPosition ().z < 0) {
							if(!Instance<Court>.instance.isInState(CourtStateFoul.getInstance () )){
								Instance<UIGame>.instance.show_event ((teamType == TeamType.USER), getPlayer_ControlBall ().number, "Backcourt Violation");
							}
							Instance<Court>.instance.do_foul (FoulType.BACKCOURT, teamType);
						}
					}
				}
			}
		}
	}

	// 叫球
	IEnumerator checkIsCanCallBall(){
		while (true) {
			float durationWait = 0;
			float durationLimit = UnityEngine.Random.Range (5, 8);
			while(durationWait < durationLimit){
				yield return 0;
				durationWait += Time.deltaTime;
			}
			if(isOffense){
				Player player = getPlayer (UnityEngine.Random.Range (0, PlayerCount));
				// On the user team the ball handler is skipped, so the user's own player never
				// calls for the ball.
				if(teamType != TeamType.USER || player != getPlayer_ControlBall()){
					if(player.AI.isInState (PlayerAIState_Offense_GetLoose.getInstance ()) && !player.IsBeingDefense () && MathHelper.isInPercent (70)){
						player.do_callball ();
					}
				}
			}
		}
	}

	// 读取数据
	public virtual void OnLoadedData(int level){
		data = LoadData.teamDatas[indexInTeamData];
		ojPlayer1 = Instantiate (prefabPlayer [data.data_player_height [0] - 1]) as GameObject;
		playerPG = ojPlayer1.GetComponent<Player>();
		playerPG.playerType = PlayerType.POINTGUARD;
		ojPlayer2 = Instantiate (prefabPlayer [data.data_player_height [1] - 1]) as GameObject;
		playerSG = ojPlayer2.GetComponent<Player>();
		playerSG.playerType = PlayerType.SHOOTINGGUARD;
		ojPlayer3 = Instantiate (prefabPlayer [data.data_player_height [2] - 1]) as GameObject;
		playerSF = ojPlayer3.GetComponent<Player>();
		playerSF.playerType = PlayerType.SMALLFORWARD;
		ojPlayer4 = Instantiate (prefabPlayer [data.data_player_height [3] - 1]) as GameObject;
		playerPF = ojPlayer4.GetComponent<Player>();
		playerPF.playerType = PlayerType.POWERFORWARD;
		ojPlayer5 = Instantiate (prefabPlayer [data.data_player_height [4] - 1]) as GameObject;
		playerC = ojPlayer5.GetComponent<Player>();
		playerC.playerType = PlayerType.CENTER;

		// The texture path is built from indexInClothe, e.g. Clothe/clothe3.
		textureClothe = Resources.Load ("Clothe/clothe" + indexInClothe, typeof(Texture)) as Texture;

		// Only high-tier phones write the texture into the court's shared team material.
		if(MyScreen.phoneType == PhoneType.HIGH){
			if(teamType == TeamType.USER){
				Instance<Court>.instance.materialUserTeamPeople.mainTexture = textureClothe;
			}else{
				Instance<Court>.instance.materialComTeamPeople.mainTexture = textureClothe;
			}
		}

		for (int i = 0; i < PlayerCount; i++) {
			// 设置Team
			getPlayer (i).team = this;
			// 设置TeamType
			getPlayer (i).teamType = teamType;
			// 设置playerHeight
			getPlayer (i).heightType = (HeightType)(data.data_player_height [i]-1);
			// 添加为团队子物体
			getPlayer (i).transform.parent = transform;
			// 设定服装
			if (teamType == TeamType.COMPUTER) {
				getPlayer (i).setClothe (textureClothe, UIChooseClothe.indexOfClothe_Com);
			} else {
				getPlayer (i).setClothe (textureClothe, UIChooseClothe.indexOfClothe_User);
			}
			
			// 如果头发不为NO_HAIR 
			if (data.data_player_hair [i] != 0) {
				ojHair = Instantiate(prefabHair[data.data_player_hair[i] - 1]) as GameObject;
				// 设定头发
				getPlayer (i).setHair (ojHair.transform, Global.posHairOffset[(int)getPlayer(i).heightType][data.data_player_hair[i]-1]);
			}

			// 设定肤色
			getPlayer(i).setSkin(data.data_player_skin [i]);
			// 设定背号
			getPlayer (i).setNum (data.data_player_number [i], LoadData.numberTextureIndex[data.data_player_number [i]]);
		}

		init_AIData (level);
	}

	/// <summary>
	/// Picks one of four rows by level: 2 or below uses row 0, 3–5 row 1, 6–8 row 2, and 9 or above
	/// row 3. The table comes from data_type: 1 for offense, 2 for control, and any other value for
	/// balance. The row must hold at least 34 values, read in the fixed order below; flags are true
	/// only when the stored value is exactly 1.
	/// </summary>
	private void init_AIData(int level){
		float[] result;
		if (data.data_type == 1) {
			if (level <= 2) {
				result = LoadData.AI_Offense[0];
			} else if (level >= 3 && level <= 5) {
				result = LoadData.AI_Offense[1];
			} else if (level >= 6 && level <= 8) {
				result = LoadData.AI_Offense[2];
			} else {
				result = LoadData.AI_Offense[3];
			}
		} 
		else if (data.data_type == 2) {
			if (level <= 2) {
				result = LoadData.AI_Control[0];
			} else if (level >= 3 && level <= 5) {
				result = LoadData.AI_Control[1];
			} else if (level >= 6 && level <= 8) {
				result = LoadData.AI_Control[2];
			} else {
				result = LoadData.AI_Control[3];
			}
		} 
		else {
			if (level <= 2) {
				result = LoadData.AI_Balance[0];
			} else if (level >= 3 && level <= 5) {
				result = LoadData.AI_Balance[1];
			} else if (level >= 6 && level <= 8) {
				result = LoadData.AI_Balance[2];
			} else {
				result = LoadData.AI_Balance[3];
			}
		}
		time_out_three_to_steal = result [0];
		time_reaction_to_defensepos = result [1];
		is_to_defensepos_when_para_closer_to_basketry = result [2] == 1 ? true : false;
		is_use_helpdefense = result [3] == 1 ? true : false;
		distance_sqrt_go_help_defense = result [4];
		percent_block_get = result [5]; percent_block_get = 0;
		is_shoot_at_offense_time_end = result [6] == 1 ? true : false;
		percent_shoot_without_defense = result [7];
		percent_pass_without_defense = result [8];
		percent_pass_to_closest = result [9];
		percent_pass_to_random = result [10];
		percent_pass_to_most_threaten = result [11];
		time_think_at_offense = result [12];
		percent_shoot_on_defense = result [13];
		percent_pass_on_defense = result [14];
		percent_crossover_on_defense = result [15];
		time_crossover = result [16];
		// Crossover counts are stored as floats and truncated to int.
		count_crossover_small = (int)result [17];
		count_crossover_normal = (int)result [18];
		count_crossover_big = (int)result [19];
		percent_shoot_crossover_count_zero = result [20];
		percent_shootlayup_shoot = result [21];
		percent_shootlayup_layup = result [22];
		percent_shootdunk_shoot = result [23];
		percent_shootdunk_dunk = result [24];
		percent_shootdunklayup_shoot = result [25];
		percent_shootdunklayup_layup = result [26];
		percent_shootdunklayup_dunk = result [27];
		percent_layupdunk_trigger_shoot = result [28];
		time_layupdunk_wait_trigger = result [29];
		percent_shoot_close = result [30];
		percent_single_crossover = result [31];
		percent_shoot_under_basketry = result [32];
		percent_be_blocked_jump = result [33];
	}

	/// <summary>
	/// A RIGHT offense starts from the left opening spots; each player then faces the point on its
	/// line with x set to 0.
	/// </summary>
	public virtual void OnOpening(){
		for (int i = 0; i < PlayerCount; i++) {
			// 设置位置
				if(offenseDirection == OffenseDirection.RIGHT){
					getPlayer(i).setPosition(Global.posOpening_Left[i]);
				}else{
					getPlayer(i).setPosition(Global.posOpening_Right[i]);
				}
			// 看向中间
			getPlayer(i).LookAt (MathHelper.setX (getPlayer (i).getPosition (), 0));
			getPlayer(i).do_opening ();
		}
	}

	public virtual void OnJumpBall(){
		
	}

	public virtual void OnBaseLine(Vector3 targetPos){
		
	}

	public virtual void OnParaBaseLine(){
		
	}

	/// <summary>
	/// Marks the catcher as ball controller and sends each teammate to look for an offense spot.
	/// </summary>
	public virtual void OnGetBall(Player player){
		player.isControlBall = true;
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i) != player){
				getPlayer(i).AI.do_offense_findpos();
			}
		}
	}
	
	/// <summary>
	/// Runs on the other team when this side gains the ball, so none of its players keeps the
	/// controller flag.
	/// </summary>
	public virtual void OnParaGetBall(){
		for (int i = 0; i < PlayerCount; i++) {
			getPlayer(i).isControlBall = false;
		}
	}

	public virtual void OnShoot(Player player){
	}

	public virtual void OnParaShoot(){}

	/// <summary>
	/// Walks players from index 4 down to 0. The shooter takes slot 2 and faces the ground ball-in
	/// spot. The others take slots 0, 1, 3 and 4 in turn, since j jumps from 2 to 3. Slots 0 and 1
	/// face the x = 0 line; slots 3 and 4 face the ball-in spot.
	/// </summary>
	public virtual void OnFreeThrow(){
		int j = 0;
		for (int i = PlayerCount-1; i >= 0; i--) {
			if (getPlayer (i) == Instance<Ball>.instance.shoot_player) {
				getPlayer(i).AI.freethrow_pos = offenseDirection == OffenseDirection.LEFT ? Global.posFreeThrow_Left_Offense [2] : Global.posFreeThrow_Right_Offense [2];
				getPlayer(i).AI.freethrow_direction = offenseDirection == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground;
			} else {
				getPlayer (i).AI.freethrow_pos = offenseDirection == OffenseDirection.LEFT ? Global.posFreeThrow_Left_Offense [j] : Global.posFreeThrow_Right_Offense [j];
				if (j < 2) {
					getPlayer (i).AI.freethrow_direction = MathHelper.setX (getPlayer (i).AI.freethrow_pos, 0);
				} else {
					getPlayer (i).AI.freethrow_direction = offenseDirection == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground;
				}
				j++;
				if(j == 2){
					j++;
				}
			}
			getPlayer (i).AI.do_offense_freethrow ();
		}
	}

	/// <summary>
	/// Player i takes defense slot PlayerCount-i-1, so index 4 gets slot 0 and index 0 gets slot 4.
	/// Slots 0–2 face the x = 0 line and slots 3–4 face the ball-in spot, all on the side opposite
	/// this team's attack.
	/// </summary>
	public virtual void OnParaFreeThrow(){
		for (int i = PlayerCount-1; i >= 0; i--) {
			getPlayer(i).AI.freethrow_pos = offenseDirection == OffenseDirection.LEFT ? Global.posFreeThrow_Right_Defense[PlayerCount-i-1] : Global.posFreeThrow_Left_Defense[PlayerCount-i-1];
			getPlayer (i).AI.do_defense_freethrow ();

			if(PlayerCount - i - 1 < 3){
				getPlayer (i).AI.freethrow_direction = MathHelper.setX (getPlayer (i).AI.freethrow_pos, 0);
			}else{
				getPlayer (i).AI.freethrow_direction = offenseDirection == OffenseDirection.LEFT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground;
			}
		}
	}

	public virtual void OnBallIn(){
		
	}

	public virtual void OnParaBallIn(){}

	public virtual void OnBallOut(){}

	/// <summary>
	/// Returns the first player with the controller flag. If there is none, it logs an error and
	/// falls back to player 0.
	/// </summary>
	public virtual Player getPlayer_ControlBall(){
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i).isControlBall){
				return getPlayer (i);
			}
		}
		if (!IsAnyOneControlBall ()) {
			LogUtils.Error ("no one");
			return getPlayer(0);
		}
		return null;
	}

	public virtual Player getPlayer_AcceptBaseLine(){
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i).AI.isInState (PlayerAIState_AcceptBaseLineBall.getInstance ())){
				return getPlayer(i);
			}
		}
		LogUtils.Error ("no one AcceptBaseLine");
		return null;
	}

	public virtual Player getPlayer_Shoot(){
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i).isInState (PlayerStateBehavior_Shoot.getInstance ()) ){
				return getPlayer (i);
			}
		}
		LogUtils.Error ("no one");
		return null;
	}

	/// <summary>
	/// In the layup tutorial, the pass goes to the player nearest the offense basket, or to that
	/// player's closest teammate if the nearest one is guarded by the user's controlled player; the
	/// receiver's defender is then moved to the defense spot. Otherwise rnd in [0,100) chooses the
	/// branch: with the defaults 30/60, 20 goes to the closest teammate, 45 to a random teammate,
	/// and 80 to the most threatening one.
	/// </summary>
	public virtual Player getPlayer_CatchPass(Player playerPass){
		if (TutorialController.preTutorialType == TutorialType.Game_LayUp) {
			Player player = getPlayer_ClosestToTarget(getPlayer(0).getOffenseBasketPos());
			if(player.paraPlayer == Instance<Court>.instance.teamUser.player_control){
				player = getPlayer_ClosestTeammate(player);
			}
			player.paraPlayer.setPosition (DSS.GetDefensePos(player.getPosition(), player.getOffenseDirection() == OffenseDirection.LEFT));
			return player;
		}

		Player playerTarget = playerPass;
		float rnd = Random.Range(0f, 100f);
		if(rnd < percent_pass_to_closest){
			playerTarget = getPlayer_ClosestTeammate (playerPass);
		}
		else if(rnd >= percent_pass_to_closest && rnd <= percent_pass_to_random){
			// Always true here, so this branch always draws a random index until it differs from
			// the passer.
			if(playerTarget == playerPass){
				int index = Random.Range(0, PlayerCount);
				while(getPlayer(index) == playerPass){
					index = Random.Range(0, PlayerCount);
				}
				playerTarget = getPlayer(index);
			}
		} 
		else{
			// Keeps the highest-threat teammate who is not being defended, comparing each
			// candidate only against the best so far.
			for (int i = 0; i < PlayerCount; i++) {
				if(getPlayer (i) != playerTarget && getPlayer(i).getThreaten() > playerTarget.getThreaten() && !getPlayer(i).IsBeingDefense()){
					playerTarget = getPlayer (i);
				}
			}
			if (playerTarget == playerPass) {
				int index = Random.Range (0, PlayerCount);
				while (getPlayer (index) == playerPass) {
					index = Random.Range (0, PlayerCount);
				}
				playerTarget = getPlayer (index);
			}
			// 324 is a squared distance, i.e. 18 units; a threat target farther than that is
			// swapped for the closest teammate.
			if(MathHelper.getSqrDistance(playerTarget.getPosition(), playerPass.getPosition()) > 324){
				playerTarget = getPlayer_ClosestTeammate(playerPass);
			}
		}
		return playerTarget;
	}

	public virtual Player getPlayer_HelpDefense(){
		return getPlayer_ClosestToTarget ((offenseDirection == OffenseDirection.LEFT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground));
	}

	public virtual Player getPlayer_MaxThreaten(){
		// The array order PG, SG, SF, PF, C matches getPlayer's index order, so the max index maps
		// straight back to a player.
		return getPlayer (MathHelper.getMaxValueIndexInArray (new float[]{playerPG.getThreaten (), playerSG.getThreaten (), playerSF.getThreaten (), playerPF.getThreaten (), playerC.getThreaten ()}));
	}

	/// <summary>
	/// Starts from player 0 and keeps the strictly closer player; on a tie the lower index wins.
	/// </summary>
	public virtual Player getPlayer_ClosestToTarget(Vector3 target){
		Player playerTarget = getPlayer (0);
		for (int i = 1; i < PlayerCount; i++) {
			if(MathHelper.getSqrDistance(playerTarget.getPosition (), target) > MathHelper.getSqrDistance(getPlayer(i).getPosition (), target)){
				playerTarget = getPlayer (i);
			}
		}
		return playerTarget;
	}

	/// <summary>
	/// Distances are squared; if no teammate is within a squared distance of 20000, index 0 is
	/// returned.
	/// </summary>
	public virtual Player getPlayer_ClosestTeammate(Player owner){
		int indexClosest = 0;
		float len = 20000;
		for (int i = 0; i < PlayerCount; i++) {
			if (owner != getPlayer (i)) {
				if(len > MathHelper.getSqrDistance(getPlayer(i).getPosition(), owner.getPosition())){
						len = MathHelper.getSqrDistance (getPlayer (i).getPosition (), owner.getPosition ());
					indexClosest = i;
				}
			}
		}
		return getPlayer (indexClosest);
	}

	/// <summary>
	/// Casts the int to PlayerType, so the loops over 0 to PlayerCount-1 reach all five players
	/// through this mapping.
	/// </summary>
	public virtual Player getPlayer(int playerType){
		switch ((PlayerType)playerType) {
		case PlayerType.POINTGUARD:
			return playerPG;
		case PlayerType.SHOOTINGGUARD:
			return playerSG;
		case PlayerType.SMALLFORWARD:
			return playerSF;
		case PlayerType.POWERFORWARD:
			return playerPF;
		case PlayerType.CENTER:
			return playerC;
		default :
			LogUtils.Error ("not find player");
			return null;
		}
	}

	public virtual Player getPlayer(PlayerType playerType){
		switch (playerType) {
		case PlayerType.POINTGUARD:
			return playerPG;
		case PlayerType.SHOOTINGGUARD:
			return playerSG;
		case PlayerType.SMALLFORWARD:
			return playerSF;
		case PlayerType.POWERFORWARD:
			return playerPF;
		case PlayerType.CENTER:
			return playerC;
		default :
			LogUtils.Error ("not find player");
			return null;
		}
	}

	public virtual bool IsAnyOneControlBall(){
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i).isControlBall){
				return true;
			}
		}
		return false;
	}

	public virtual bool isAnyOneGetBallInHand(){
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i).isBallInHand ()){
				return true;
			}
		}
		return false;
	}

	public virtual Player getPlayerGetBallInHand(){
		for (int i = 0; i < PlayerCount; i++) {
			if(getPlayer(i).isBallInHand ()){
				return getPlayer (i);
			}
		}
		LogUtils.Error ("not find player");
		return null;
	}

	/// <summary>
	/// Starting and stopping by the string name pairs the two calls, since StopCoroutine with a
	/// name stops only coroutines started by that name. Each change also clears isPlayIntenseSound.
	/// </summary>
	public virtual void setIsOffense(bool _isOffense){
		isOffense = _isOffense;
		if (isOffense) {
			time_offense = Global.OffenseTime_Max;
			StartCoroutine ("checkIsCanCallBall");
		} else {
			StopCoroutine("checkIsCanCallBall");
		}
		isPlayIntenseSound = false;
	}

	public virtual bool getIsOffense(){
		return isOffense;
	}

	public virtual void setIsCrossHalfCourt(bool _isCrossHalfCourt){
		isCrossHalfCourt = _isCrossHalfCourt;
	}

	public virtual bool getIsCrossHalfCourt(){
		return isCrossHalfCourt;
	}

	public bool getIsAllAI(){
		return isAllAI;
	}

	public void setIsAllAI(bool _isAllAI){
		isAllAI = _isAllAI;
	}

	public void changeOffenseDirection(){
		if (offenseDirection == OffenseDirection.LEFT) {
			offenseDirection = OffenseDirection.RIGHT;
		} else {
			offenseDirection = OffenseDirection.LEFT;
		}
	}

	/// <summary>
	/// Reused on each call and cleared at the start.
	/// </summary>
	private System.Collections.ArrayList listAvailableList = new System.Collections.ArrayList ();
	/// <summary>
	/// Starts from every index of Global.posOffense_Left, removes the spots the players' AI already
	/// holds, and returns a random free one. At least one spot must stay free.
	/// </summary>
	public virtual int getOffensePosAvailableIndex(){
		listAvailableList.Clear ();
		for (int i = 0; i < Global.posOffense_Left.Length; i++) {
			listAvailableList.Add (i);
		}
		for (int i = 0; i < PlayerCount; i++) {
			if(listAvailableList.Contains (getPlayer(i).AI.offense_findpos_index)){
				listAvailableList.Remove (getPlayer(i).AI.offense_findpos_index);
			}
		}
		return (int)listAvailableList [Random.Range (0, listAvailableList.Count)];
	}

	/// <summary>
	/// A spot near a side line (|x| &gt;= 7.5) gives a target 3–6 units inward in x and within 4 in
	/// z; a spot near an end line (|z| &gt;= 14) gives a target 4–7 inward in z and within 3 in x.
	/// For example, (8, 0, 2) gives x in [2, 5] and z in [-2, 6]. Any other spot keeps Vector3.zero
	/// before StandardPlayerPos adjusts it.
	/// </summary>
	public Vector3 getAcceptBaseLineBallPos(Vector3 posBaseline){
		Vector3 posTarget = Vector3.zero;
		if (Mathf.Abs (posBaseline.x) >= 7.5f) {
			if(posBaseline.x > 0){
				posTarget = new Vector3(Random.Range(posBaseline.x - 6f, posBaseline.x - 3f), posBaseline.y, Random.Range(posBaseline.z - 4, posBaseline.z + 4));
			}else{
				posTarget = new Vector3(Random.Range(posBaseline.x + 3f, posBaseline.x + 6f), posBaseline.y, Random.Range(posBaseline.z - 4, posBaseline.z + 4));
			}
		} 
		else if(Mathf.Abs (posBaseline.z) >= 14){
			if(posBaseline.z > 0){
				posTarget = new Vector3(Random.Range(posBaseline.x - 3, posBaseline.x + 3), posBaseline.y, Random.Range(posBaseline.z - 7f, posBaseline.z - 4f));
			}else{
				posTarget = new Vector3(Random.Range(posBaseline.x - 3, posBaseline.x + 3), posBaseline.y, Random.Range(posBaseline.z + 4f, posBaseline.z + 7f));
			}
		}
		GameHelper.StandardPlayerPos (ref posTarget);
		return posTarget;
	}

	private void destroy(GameObject obj){
		if (obj != null) {
			Destroy (obj);
		}
	}
}
