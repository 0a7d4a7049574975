/*
 * Runs one basketball match scene: Awake loads the data, links the user and computer teams, and
 * builds the HUD and arena look, then Start enters the opening state. Each frame, Update advances
 * a state machine whose states (opening, jump ball, playing, foul, baseline, free throw, quarter
 * end, over) are entered through the do_* wrappers, which skip entering the state the court is
 * already in. Gameplay events such as shots, rebounds and made baskets arrive through the On*
 * methods, which switch the teams' offense flags, add to scores and animate the HUD.
 * time_updateGameTime runs the game clock and the shot clock only while playing, and either ends
 * the quarter or calls a violation. Public fields such as quarter_timeRemaining, count_FreeThrow
 * and the pause-stat arrays are shared match state.
 */
using UnityEngine;
using System.Collections;
using System;
using Random = UnityEngine.Random;

/// <summary>
/// The court's own code reaches itself through Instance&lt;Court&gt;.instance as well as through
/// this.
/// </summary>
public class Court : Instance<Court>
{

	/// <summary>
	/// Created in Awake with this court as owner; Update passes it Time.deltaTime every frame.
	/// </summary>
	public StateMachine<Court> stateMachine;

	/// <summary>
	/// OnLoadedData links each user player to the computer player at the same index through
	/// paraPlayer.
	/// </summary>
	public TeamUser teamUser;

	public TeamComputer teamComputer;

	//存储电脑球队的阵容能力随机值，整场比赛一直不变
	public int[] teamComData;
	//存储玩家球队的阵容能力随机值，整场比赛一直不变
	public int[] teamUserData;

	//球队Logo
	public Transform transLogo;

	public UILabel lableTeamUserName;

	public UILabel lableTeamComputerName;
		
	public UILabel labelTeamUserScore;

	public UILabel labelTeamComputerScore;

	public UILabel labelQuarterTime;

	public UILabel lableQuarterNum;

	public UILabel lableOffenseTime;

	/// <summary>
	/// Shows the floating "+N" after a basket; ui_init hides it until OnBallIn first fires.
	/// </summary>
	public UILabel labelShootPerecnt;

	public UITexture textureTeamUserLogo;

	public UITexture textureTeamComLogo;
	
	//暂停球队Logo
	public UITexture textureTeamUserLogo_Pause;
	/// <summary>
	/// ui_init copies the HUD logo textures into these.
	/// </summary>
	public UITexture textureTeamComLogo_Pause;

	//主场球员的下标
	public int homeCourtIndex;

	//暂停菜单统计的数据信息
	public int[]  count_PauseData_User;
	/// <summary>
	/// Eight slots each, indexed by (int)PauseDataType and allocated in ui_init; ui_getPauseData
	/// turns them into display strings.
	/// </summary>
	public int[]  count_PauseData_Com;

	//暂停里统计的总传球次数
	public int count_pauseData_PassTotal_User;
	/// <summary>
	/// Denominators for the PASSES percentage in ui_getPauseData; a zero total shows "0%".
	/// </summary>
	public int count_pauseData_PassTotal_Com;

	/// <summary>
	/// Seconds in a regular quarter, copied from UIChooseClothe.quarter_time in OnLoadedData;
	/// overtime periods use 60 instead.
	/// </summary>
	public int quarter_time;

	/// <summary>
	/// Counted down by time_updateGameTime and refilled by resetQuarterTime; OnBallIn checks
	/// whether it is still above zero.
	/// </summary>
	public float quarter_timeRemaining;

	/// <summary>
	/// One-based: values 1 to 4 index Global.str_quarter, and 5 or more are shown as overtime.
	/// </summary>
	public int quarter_num;

	/// <summary>
	/// Filled lazily by getFlashLight, one effect per slot, and then only moved.
	/// </summary>
	public GameObject[] particalFlashLight = new GameObject[3];

	//比赛打几个加时赛
	public int OTCount;

	/// <summary>
	/// Written by do_foul just before it switches to CourtStateFoul.
	/// </summary>
	public FoulType foulType;

	public TeamType foulTeamType;

	/// <summary>
	/// Written by do_baseline together with posBaseLine before it switches to CourtStateBaseLine.
	/// </summary>
	public TeamType teamType_WillOffense;

	public Vector3 posBaseLine;

	/// <summary>
	/// When this is nonzero and the ball is flagged as a free throw, OnBallIn only adds the points
	/// and skips the after-basket handlers.
	/// </summary>
	public int count_FreeThrow;

	public int count_ReadyToJumpBall;

	public int count_ReadyToFreeThrow;

	public bool isUserGetJumpBall;

	public bool isShowedQuarterEnd;

	/// <summary>
	/// Static, so the result outlives this court; Start clears it and do_over sets it.
	/// </summary>
	public static bool isUserWin;

	public Material material_ground;
	public Material material_line;
	public Material material_threeseconds_out;
	public Material material_threeseconds_in;
	/// <summary>
	/// Its texture offset is scrolled vertically by changeUv.
	/// </summary>
	public Material material_ad_changeuv;

	public Material material_basketry;
	public Material material_bench;
	public Material material_secondfloor;
	public Material material_billboard;

	public Texture userLogo;
	public Texture comLogo;

	public GameObject ojScene;
	public GameObject ojCommonScene;

	/// <summary>
	/// Set only in level mode, from the selected level's row in Start.
	/// </summary>
	public Mission mission2 = new Mission();
	public Mission mission3 = new Mission();

	public TutorialController tutorial;

	public GameObject ojTutorialCircleTip;

	public GameObject ojPeople;

	public Material materialUserTeamPeople;
	public Material materialComTeamPeople;
	/// <summary>
	/// Holds the user's score at the last resetQuarterTime call; quarterScore_Max keeps the largest
	/// user gain between two such calls.
	/// </summary>
	public int quarterScore;
	public int quarterScore_Max;

	/// <summary>
	/// Several materials here get textures assigned at runtime by ui_init and setCourtColor;
	/// clearing them drops those texture references when the court is destroyed, and base.OnDestroy
	/// runs last.
	/// </summary>
	void OnDestroy(){
		userLogo = null;
		comLogo = null;
		material_basketry.mainTexture = null;
		material_bench.mainTexture = null;
		material_secondfloor.mainTexture = null;
		material_billboard.mainTexture = null;
		materialUserTeamPeople.mainTexture = null;
		materialComTeamPeople.mainTexture = null;

		if(ojTutorialCircleTip != null){
			ojTutorialCircleTip = null;
		}
		if(particalFlashLight != null){
			particalFlashLight = null;
		}
		ojScene = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Order matters: LoadDataInResource fills LoadData.teamDatas, which OnLoadedData reads, and
	/// ui_init comes after OnLoadedData because it uses quarter_time and the teams' data set up
	/// there.
	/// </summary>
	void Awake(){
		base.Awake();

		LoadData.LoadDataInResource();

		stateMachine = new StateMachine<Court>(this);

		OnLoadedData();		//加载数据

		ui_init();

	}

	// Use this for initialization
	void Start () {		//1 - starting by Opening
		// Enters the opening state first; in level mode, mission2 takes columns 2 and 3 of the
		// level row as its type and value, and mission3 takes columns 4 and 5.
		do_opening();

		isUserWin = false;

		if(UIChooseMode.gameMode == GameMode.LEVELMODE){
			mission2.setMission((MissionType)LoadData.levelDatas[UIChooseLevel.currentSelectLevel,2],LoadData.levelDatas[UIChooseLevel.currentSelectLevel,3]);
			mission3.setMission((MissionType)LoadData.levelDatas[UIChooseLevel.currentSelectLevel,4],LoadData.levelDatas[UIChooseLevel.currentSelectLevel,5]);

			quarterScore = 0;
		}
	}

	/// <summary>
	/// Loops forever on HIGH phones only (started in setCourtColor): each of the three slots waits
	/// 0 to 0.8 s and then jumps to a new random spot, so one pass over all three takes at most 2.4
	/// s.
	/// </summary>
	IEnumerator getFlashLight(){
		while(true){
			for(int i=0;i<3;i++){
				yield return new WaitForSeconds(Random.Range(0f,0.8f));

				// The prefab is instantiated once per slot; later passes reuse the same object.
				if(particalFlashLight[i] == null){
					particalFlashLight[i] = Instantiate(Resources.Load("Effect/partical_flashlight",typeof(GameObject)) as GameObject) as GameObject;
				}

				particalFlashLight[i].transform.position = getFlashLightPos();
			}
		}
	}

	/// <summary>
	/// The integer Random.Range(0,12) yields 0 to 11, so one of the twelve cases is always taken
	/// and the default is not reached; each case fixes x and y and draws z from a band, with pairs
	/// of cases mirroring the sign of z.
	/// </summary>
	Vector3 getFlashLightPos(){
		int index = Random.Range(0,12);

		switch(index){
			case 0:
				return new Vector3(13.56f,2.6f,Random.Range(1.5f,8.3f));
			case 1:
				return new Vector3(13.56f,2.6f,Random.Range(-1.5f,-8.3f));
			case 2:
				return new Vector3(13.56f,2.6f,Random.Range(11f,17f));
			case 3:
				return new Vector3(13.56f,2.6f,Random.Range(-11f,-17f));
			case 4:
				return new Vector3(8.6f,2.23f,Random.Range(-15f,-10f));
			case 5:
				return new Vector3(8.6f,2.23f,Random.Range(15f,10f));
			case 6:
				return new Vector3(8.6f,2.23f,Random.Range(7.4f,1.9f));
			case 7:
				return new Vector3(8.6f,2.23f,Random.Range(-7.4f,-1.9f));
			case 8:
				return new Vector3(15.23f,3.83f,Random.Range(-16.5f,-10.5f));
			case 9:
				return new Vector3(15.23f,3.83f,Random.Range(16.5f,10.5f));
			case 10:
				return new Vector3(15.23f,3.83f,Random.Range(-7.7f,-3f));
			case 11:
				return new Vector3(15.23f,3.83f,Random.Range(7.7f,3f));
			default:
				return Vector3.zero;
		}
	}

	/// <summary>
	/// Alternates two phases: it idles for 8 to 15 s, then scrolls the ad texture's y offset by
	/// 0.001 per frame until it has risen 0.1, which takes about 100 frames, and then idles again.
	/// </summary>
	IEnumerator changeUv(){
		bool isCount = true;
		float target = material_ad_changeuv.GetTextureOffset("_MainTex").y + 0.1f;
		while(true){
			if(isCount){
				yield return new WaitForSeconds(Random.Range(8f,15f));
				isCount = false;
				// The target is recomputed from the current offset each cycle, so every scroll
				// covers the same 0.1 step however far the offset has gone.
				target = material_ad_changeuv.GetTextureOffset("_MainTex").y + 0.1f;
				// The whistle only plays if the match is in the playing state when the idle phase
				// ends.
				if(isInState(CourtStatePlaying.getInstance())){
					Instance<AudioController>.instance.play(AudioType.Sound_audience_whistle);
				}
			}else{
				yield return 0;
				material_ad_changeuv.SetTextureOffset("_MainTex",new Vector2(0,material_ad_changeuv.GetTextureOffset("_MainTex").y + 0.001f));
				if(material_ad_changeuv.GetTextureOffset("_MainTex").y >= target){
					isCount = true;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// All per-frame match logic goes through whichever court state is current.
		stateMachine.update(Time.deltaTime);
	}

	public void do_opening(){
		changeState(CourtStateOpening.getInstance());
	}

	public void do_jumpball(){
		changeState(CourtStateJumpBall.getInstance());
	}

	public void do_playing(){
		changeState(CourtStatePlaying.getInstance());
	}

	/// <summary>
	/// Ignored during the tutorial unless its step is the real game, and accepted only from Playing
	/// or QuarterEnd, so a second call while already in the foul state is dropped.
	/// </summary>
	public void do_foul(FoulType _foulType,TeamType _foulTeamType){

		if(!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame){
			return;
		}

		if(!isInState(CourtStatePlaying.getInstance()) && !isInState(CourtStateQuarterEnd.getInstance())){
			return;
		}

		foulType = _foulType;
		foulTeamType = _foulTeamType;
		changeState(CourtStateFoul.getInstance());

		// Only user-team fouls raise the achievement counter, and only after the foul has been
		// accepted.
		if(_foulTeamType == TeamType.USER){
			GameData.Achieve_Foul++;
		}
	}

	public void do_baseline(TeamType willOffenseTeam,Vector3 targetPos){
		teamType_WillOffense = willOffenseTeam;
		posBaseLine = targetPos;
		changeState(CourtStateBaseLine.getInstance());
	}

	public void do_freethrow(){
		changeState(CourtStateFreeThrow.getInstance());
	}

	public void do_quarter_end(){
		changeState(CourtStateQuarterEnd.getInstance());
	}

	/// <summary>
	/// A tie counts as a user loss.
	/// </summary>
	public void do_over(){
		if(teamUser.Score > teamComputer.Score){
			isUserWin = true;
		}else{
			isUserWin = false;
		}
		changeState(CourtStateOver.getInstance());
	}

	public bool isInState(State<Court> state){
		return stateMachine.isInState(state);
	}

	/// <summary>
	/// Does nothing if the court is already in the requested state, so repeated do_* calls do not
	/// call stateMachine.changeState again.
	/// </summary>
	public void changeState(State<Court> state){
		if(!isInState(state)){
			stateMachine.changeState(state);
		}
	}

	#region 加载数值
	/// <summary>
	/// Copies the menu choices into the teams; the user's level comes from GameData.TeamLevel for
	/// the chosen team, and the computer's from UIChooseTeam.comLevel.
	/// </summary>
	public void OnLoadedData(){

		teamUser.indexInTeamData = UIChooseTeam.indexInTeamData_User;
		teamComputer.indexInTeamData = UIChooseTeam.indexInTeamData_Com;

		teamUser.indexInClothe = UIChooseClothe.indexOfClothe_User;
		teamComputer.indexInClothe = UIChooseClothe.indexOfClothe_Com;

		quarter_time = UIChooseClothe.quarter_time;

		teamUser.OnLoadedData(GameData.TeamLevel[UIChooseTeam.indexInTeamData_User]);

		teamComputer.OnLoadedData(UIChooseTeam.comLevel);

		// Both teams must hold at least Team.PlayerCount players; player i on one side is marked
		// as the opponent of player i on the other.
		for(int i=0;i<Team.PlayerCount;i++){
			teamUser.getPlayer(i).paraPlayer = teamComputer.getPlayer(i);
			teamComputer.getPlayer(i).paraPlayer = teamUser.getPlayer(i);
		}

		// These random lineup values are computed once here and stay fixed for the whole match.
		teamComData = GameHelper.getData(LoadData.teamDatas[UIChooseTeam.indexInTeamData_Com].data_rate,UIChooseTeam.comLevel,UIChooseTeam.indexInTeamData_Com);

		teamUserData = GameHelper.getData(LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_rate,GameData.TeamLevel[UIChooseTeam.indexInTeamData_User],UIChooseTeam.indexInTeamData_User);

	}

	/// <summary>
	/// The attacking team gets OnShoot and the defenders get OnParaShoot; both offense flags are
	/// then cleared, so neither team is on offense while the ball is in the air. If neither team
	/// was on offense, only the clearing happens.
	/// </summary>
	public void OnShoot(Player player){
		if(teamUser.getIsOffense()){
			teamComputer.OnParaShoot();
			teamUser.OnShoot(player);
		}else if(teamComputer.getIsOffense()){
			teamUser.OnParaShoot();
			teamComputer.OnShoot(player);
		}
		setNoOffenseTeam();
	}

	/// <summary>
	/// The rebounder's team becomes the offense with its half-court crossing reset to false, then
	/// gets OnGetBall while the other side gets OnParaGetBall; any team type other than COMPUTER
	/// takes the user branch.
	/// </summary>
	public void OnGrabedRebound(Player player){
		if(player.teamType == TeamType.COMPUTER){
			teamComputer.setIsOffense(true);
			teamUser.setIsOffense(false);

			teamComputer.setIsCrossHalfCourt(false);

			teamComputer.OnGetBall(player);
			teamUser.OnParaGetBall();
		}else{
			teamUser.setIsOffense(true);
			teamComputer.setIsOffense(false);

			teamUser.setIsCrossHalfCourt(false);

			teamUser.OnGetBall(player);
			teamComputer.OnParaGetBall();
		}
	}

	/// <summary>
	/// The event text is "1 PT" for a single point and, for example, "3 PTS" otherwise.
	/// </summary>
	public void OnBallIn(bool isUser, int score){
		Instance<UIGame>.instance.show_event(isUser,Instance<Ball>.instance.shoot_player.number,(score==1)?score+" PT":score+" PTS");
		// A basket counts as a free throw when the ball is flagged as one and count_FreeThrow is
		// nonzero, or when the court is in the free-throw state; those only add points.
		if((Instance<Ball>.instance.isFreeThrow && count_FreeThrow!=0) || isInState(CourtStateFreeThrow.getInstance())){
			if(isUser){
				teamUser.Score += score;
			}else{
				teamComputer.Score += score;
			}
		}else{
			if(isUser){
				teamUser.Score += score;
				// A field goal scored after the clock has reached zero still adds points but skips
				// both teams' after-basket handlers.
				if(quarter_timeRemaining > 0){
					teamUser.OnBallIn();
					teamComputer.OnParaBallIn();
				}
			}else{
				teamComputer.Score += score;
				 if(quarter_timeRemaining > 0){
					teamUser.OnParaBallIn();
					teamComputer.OnBallIn();
				}
			}
		}
		ui_refreshScore();

		labelShootPerecnt.gameObject.SetActiveRecursively(true);
		labelShootPerecnt.text = "+"+score;
		// Maps the ball's screen point onto an 800x480 UI centred on zero; for example, a ball at
		// the centre of a 1280x720 screen gives 640/1280*800-400 = 0 and 360/720*480-240 = 0.
		labelShootPerecnt.transform.localPosition = new Vector3(Instance<CameraController>.instance.cameraMain.WorldToScreenPoint(Instance<Ball>.instance.getPosition()).x/Screen.width*800-400,Instance<CameraController>.instance.cameraMain.WorldToScreenPoint(Instance<Ball>.instance.getPosition()).y/Screen.height*480-240,0);
		// The label rises 15 units over 1 s; the alpha tween waits 0.7 s and then fades over 0.5
		// s, so the label is invisible after 1.2 s.
		TweenPosition tweenMove = labelShootPerecnt.GetComponent<TweenPosition>();
		tweenMove.enabled = true;
		tweenMove.from = Instance<Court>.instance.labelShootPerecnt.transform.localPosition;
		tweenMove.to = MathHelper.setOffsetY(Instance<Court>.instance.labelShootPerecnt.transform.localPosition,15);
		tweenMove.duration = 1;
		tweenMove.ResetToBeginning();
		tweenMove.PlayForward();

		TweenAlpha tweenAlpha = labelShootPerecnt.GetComponent<TweenAlpha>();
		tweenAlpha.delay = 0.7f;
		tweenAlpha.enabled = true;
		tweenAlpha.from = 1f;
		tweenAlpha.to = 0f;
		tweenAlpha.duration = 0.5f;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}

	/// <summary>
	/// Closing the free throws through OnShoot clears both offense flags; user control is then
	/// taken back from full AI.
	/// </summary>
	public void OnFreeThrowEnd(){
		OnShoot(Instance<Ball>.instance.shoot_player);

		teamUser.setIsAllAI(false);
	}
	
	public void setNoOffenseTeam(){
		teamUser.setIsOffense(false);
		teamComputer.setIsOffense(false);
	}

	public void OnQuarterEnd(){
		do_quarter_end();
	}

	/// <summary>
	/// Needs quarter_num of at least 1: quarters 1 to 4 use quarter_time, and later periods show
	/// "OT" plus OTCount with 60 s. The shot-clock label is also reset to Global.OffenseTime_Max.
	/// </summary>
	public void resetQuarterTime(){

		quarter_timeRemaining = quarter_time;

		if(quarter_num < 5){
			lableQuarterNum.text = Global.str_quarter[quarter_num-1];
		}else{
			lableQuarterNum.text = "OT"+OTCount;
			quarter_timeRemaining = 60;
		}

		labelQuarterTime.text = MathHelper.floatToClockFormat(quarter_timeRemaining);

		lableOffenseTime.text = Global.OffenseTime_Max.ToString ();

		lableOffenseTime.enabled = true;

		// Example: quarterScore 20 and Score 35 give a gain of 15, which replaces a
		// quarterScore_Max of 12; quarterScore then becomes 35 for the next period.
		if(quarterScore_Max < teamUser.Score - quarterScore){
			quarterScore_Max = teamUser.Score - quarterScore;
		}

		quarterScore = teamUser.Score;

	}
	#endregion

	#region 关于比赛界面的UI设置
	/// <summary>
	/// Logos are loaded from Resources "Logo/" plus each team's data_number, and after 3 s they
	/// shrink into the scoreboard through setAnimation.
	/// </summary>
	public void ui_init(){

		lableTeamUserName.text = teamUser.data.data_name_abbr;
		lableTeamComputerName.text = teamComputer.data.data_name_abbr;

		userLogo = Resources.Load("Logo/" + teamUser.data.data_number,typeof(Texture)) as Texture;
		comLogo = Resources.Load("Logo/" + teamComputer.data.data_number,typeof(Texture)) as Texture;
		textureTeamUserLogo.mainTexture = userLogo;
		textureTeamComLogo.mainTexture = comLogo;
		textureTeamUserLogo.MakePixelPerfect();
		textureTeamComLogo.MakePixelPerfect();
		
		setAnimation(textureTeamUserLogo,3f,true);
		setAnimation(textureTeamComLogo,3f,false);
		
		textureTeamUserLogo_Pause.mainTexture = textureTeamUserLogo.mainTexture;
		textureTeamComLogo_Pause.mainTexture = textureTeamComLogo.mainTexture;
		
		textureTeamUserLogo_Pause.MakePixelPerfect();
		textureTeamComLogo_Pause.MakePixelPerfect();
		
		MathHelper.fitXPos(textureTeamUserLogo_Pause);
		MathHelper.fitXPos(textureTeamComLogo_Pause);

		quarter_timeRemaining = quarter_time;

		labelQuarterTime.text = MathHelper.floatToClockFormat(quarter_timeRemaining);

		count_PauseData_User = new int[8];
		count_PauseData_Com = new int[8];

		for(int i=0;i<count_PauseData_Com.Length;i++){
			count_PauseData_Com[i] = 0;
			count_PauseData_User[i] = 0;

		}

		labelShootPerecnt.gameObject.SetActiveRecursively (false);

		homeCourtIndex = 0;

		// The integer Random.Range(0,2) returns 0 or 1, so either team is the home side with equal
		// chance.
		if(Random.Range(0,2) == 1){
			homeCourtIndex = UIChooseTeam.indexInTeamData_User;
		}else{
			homeCourtIndex = UIChooseTeam.indexInTeamData_Com;
		}

		setCourtColor(homeCourtIndex);

		// LOW phones destroy the floor logo and the crowd; other phones put the home team's logo
		// on the floor.
		if(MyScreen.phoneType == PhoneType.LOW){
			transLogo.gameObject.SetActiveRecursively(false);
			Destroy(transLogo.gameObject);

			ojPeople.SetActiveRecursively(false);
			Destroy(ojPeople);
		}else{

			if(homeCourtIndex == UIChooseTeam.indexInTeamData_User){
				transLogo.renderer.material.mainTexture = textureTeamUserLogo.mainTexture;
				homeCourtIndex = UIChooseTeam.indexInTeamData_User;
			}else{
				transLogo.renderer.material.mainTexture = textureTeamComLogo.mainTexture;
				homeCourtIndex = UIChooseTeam.indexInTeamData_Com;
			}

			// The longer side is scaled to 0.4 to keep the aspect ratio; for example, a 200x100
			// texture gives a scale of (0.4, 1, 0.2).
			if(transLogo.renderer.material.mainTexture.width > transLogo.renderer.material.mainTexture.height){
				transLogo.localScale = new Vector3(0.4f,1,0.4f*transLogo.renderer.material.mainTexture.height/transLogo.renderer.material.mainTexture.width);
			}else{
				transLogo.localScale = new Vector3(0.4f*transLogo.renderer.material.mainTexture.width/transLogo.renderer.material.mainTexture.height,1,0.4f);
			}

			// The crowd is kept only on HIGH phones.
			if(MyScreen.phoneType != PhoneType.HIGH){
				ojPeople.SetActiveRecursively(false);
				Destroy(ojPeople);
			}
		}
	}

	/// <summary>
	/// Loads the simple or normal arena by phone tier and parents it under ojCommonScene before
	/// StaticBatchingUtility.Combine, so the combine includes the new arena.
	/// </summary>
	private void setCourtColor(int index)
	{
		if(MyScreen.phoneType == PhoneType.LOW){
			ojScene = Instantiate(Resources.Load("Scene/simpleScene", typeof(GameObject)) as GameObject) as GameObject;
		}else{
			ojScene = Instantiate(Resources.Load("Scene/normalScene", typeof(GameObject)) as GameObject) as GameObject;
		}
		ojScene.transform.parent = ojCommonScene.transform;
		StaticBatchingUtility.Combine(ojCommonScene);

		// World Cup mode always uses the green palette. Otherwise indices below 30 use their own
		// palette entry, 30 and 31 use a random one of the first 30, and 32 or more leave the
		// colours as they are.
		if(UIChooseMode.gameMode == GameMode.WORLDCUP){
			material_line.color = Global.Green_LineColor;
			material_ground.color = Global.Green_GroundColor;
			material_threeseconds_in.color = Global.Green_ThreeSecondColor_in;
			material_threeseconds_out.color = Global.Green_ThreeSecondColor_Out;
		}else if(index < 30){
			material_line.color = Global.LineColor[index];
			material_ground.color = Global.GroundColor[index];
			material_threeseconds_in.color = Global.ThreeSecondColor_In[index];
			material_threeseconds_out.color = Global.ThreeSecondColor_Out[index];
		}else if(index < 32){		//公牛红牛的颜色为随机
			int randomIndex = Random.Range(0,30);
			material_line.color = Global.LineColor[randomIndex];
			material_ground.color = Global.GroundColor[randomIndex];
			material_threeseconds_in.color = Global.ThreeSecondColor_In[randomIndex];
			material_threeseconds_out.color = Global.ThreeSecondColor_Out[randomIndex];
		}

		// The first colour group that contains the index decides the basket, second-floor and
		// billboard textures; the bench texture is not loaded on LOW phones. An index in no group
		// keeps the current textures.
		if(MathHelper.isArrayHaveNum(Global.indexColor_RedBlue,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.RedBlue_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.RedBlue_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.RedBlue_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.RedBlue_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_BlackBlue,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.BlackBlue_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.BlackBlue_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.BlackBlue_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.BlackBlue_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_BlackRed,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.BlackRed_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.BlackRed_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.BlackRed_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.BlackRed_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_BlackYellow,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.BlackYellow_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.BlackYellow_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.BlackYellow_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.BlackYellow_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_YellowBlue,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.YellowBlue_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.YellowBlue_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.YellowBlue_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.YellowBlue_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_Green,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.Green_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.Green_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.Green_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.Green_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_Yellow,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.Yellow_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.Yellow_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.Yellow_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.Yellow_Bench_Index,typeof(Texture)) as Texture;
			}

		}else if(MathHelper.isArrayHaveNum(Global.indexColor_Brown,index)){
			material_basketry.mainTexture = Resources.Load("Scene/basketry" + Global.Brown_Basketry_Index,typeof(Texture)) as Texture;
			material_secondfloor.mainTexture = Resources.Load("Scene/secondfloor" + Global.Brown_SecondFloor_index,typeof(Texture)) as Texture;
			material_billboard.mainTexture = Resources.Load("Scene/billboard" + Global.Brown_Billboard_index,typeof(Texture)) as Texture;

			if(MyScreen.phoneType != PhoneType.LOW){
				material_bench.mainTexture = Resources.Load("Scene/bench" + Global.Brown_Bench_Index,typeof(Texture)) as Texture;
			}
		}

		// The integer Random.Range(0,10) gives 0 to 9, so the ad starts at an offset of 0.0 to 0.9
		// in steps of 0.1.
		material_ad_changeuv.SetTextureOffset("_MainTex",new Vector2(0,Random.Range(0,10)*0.1f));


		StartCoroutine(changeUv());

		if(MyScreen.phoneType == PhoneType.HIGH){
			StartCoroutine(getFlashLight());
		}
	}

	/// <summary>
	/// After the delay, the logo shrinks from its texture size to 25x25 and moves from below the
	/// screen into place over 0.5 s; the two sides mirror each other on x.
	/// </summary>
	public void setAnimation(UITexture textureLogo, float delay, bool isUser){
		TweenWidth tweenWidth = textureLogo.GetComponent<TweenWidth>();
		tweenWidth.enabled = true;
		tweenWidth.from = textureLogo.mainTexture.width;
		tweenWidth.to = 25;
		tweenWidth.delay = delay;
		tweenWidth.duration = 0.5f;
		tweenWidth.ResetToBeginning();
		tweenWidth.PlayForward();

		TweenHeight tweenHeight = textureLogo.GetComponent<TweenHeight>();
		tweenHeight.enabled = true;
		tweenHeight.from = textureLogo.mainTexture.height;
		tweenHeight.to = 25;
		tweenHeight.delay = delay;
		tweenHeight.duration = 0.5f;
		tweenHeight.ResetToBeginning();
		tweenHeight.PlayForward();
		
		TweenPosition tweenMove = textureLogo.GetComponent<TweenPosition>();
		tweenMove.enabled = true;
		if(isUser){
			tweenMove.from = new Vector3(-10,-220,0);
			tweenMove.to = new Vector3(5,4,0);
		}else{
			tweenMove.from = new Vector3(10,-220,0);
			tweenMove.to = new Vector3(-5,4,0);
		}
		tweenMove.delay = delay;
		tweenMove.duration = 0.5f;
		tweenMove.ResetToBeginning();
		tweenMove.PlayForward();
	}

	public void ui_refreshScore(){
		labelTeamUserScore.text = teamUser.Score.ToString();
		labelTeamComputerScore.text = teamComputer.Score.ToString();
	}

	/// <summary>
	/// FIELDGOALS gives the percentage of attempts made, truncated (7 of 15 gives 46.67, shown as
	/// "46%"); PASSES divides by the stored pass total; every other type gives the raw count. A
	/// zero denominator gives "0%".
	/// </summary>
	public string ui_getPauseData(PauseDataType pauseDataType,bool isUser){
		if(pauseDataType == PauseDataType.FIELDGOALS){
			if(isUser){
				if(count_PauseData_User[(int)PauseDataType.SHOOTATTEMPTS] == 0){
					return "0%";
				}else{
					return (int)(((float)count_PauseData_User[(int)pauseDataType]/count_PauseData_User[(int)PauseDataType.SHOOTATTEMPTS])*100)+"%";
				}
			}else{
				if(count_PauseData_Com[(int)PauseDataType.SHOOTATTEMPTS] == 0){
					return "0%";
				}else{
					return (int)(((float)count_PauseData_Com[(int)pauseDataType]/count_PauseData_Com[(int)PauseDataType.SHOOTATTEMPTS])*100)+"%";
				}
			}
		}else if(pauseDataType == PauseDataType.PASSES){
			if(isUser){
				if(count_pauseData_PassTotal_User == 0){
					return "0%";
				}else{
					return (int)(((float)count_PauseData_User[(int)pauseDataType]/count_pauseData_PassTotal_User)*100)+"%";
				}
			}else{
				if(count_pauseData_PassTotal_Com == 0){
					return "0%";
				}else{
					return (int)(((float)count_PauseData_Com[(int)pauseDataType]/count_pauseData_PassTotal_Com)*100)+"%";
				}
			}
		}else{
			if(isUser){
				return count_PauseData_User[(int)pauseDataType].ToString();
			}else{
				return count_PauseData_Com[(int)pauseDataType].ToString();
			}
		}
	}
#endregion

	/// <summary>
	/// Does nothing while the ball is restarting the game, during a tutorial step other than the
	/// real game, or outside the playing state.
	/// </summary>
	public void time_updateGameTime(){
		//游戏定时
		if(Instance<Ball>.instance.isInvokeingRestartGame ||
		   (!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame) || 
		   		!isInState(CourtStatePlaying.getInstance())){		//比赛未开始
			return;
		}

		//比赛时间倒计时

		quarter_timeRemaining -= Time.deltaTime;

		labelQuarterTime.text = MathHelper.floatToClockFormat(quarter_timeRemaining);

		// Reaching zero ends the quarter in that same frame, and the shot clock is not processed.
		if(quarter_timeRemaining <= 0){
			OnQuarterEnd();
		}else{
			// The isCountingDown check keeps the last-3-seconds countdown from starting more than
			// once.
			if(!Instance<UIGame>.instance.isCountingDown && quarter_timeRemaining <= 3f){
				Instance<UIGame>.instance.show_countdown();
			}
			if(teamUser.getIsOffense()){
				teamUser.time_offense -= Time.deltaTime;
				// The shot clock may never outlast the game clock; for example, 24 s left on the
				// shot clock with 10 s in the quarter is cut to 10 s and its label hidden, after
				// which both count down together.
				if(teamUser.time_offense > quarter_timeRemaining){
					teamUser.time_offense = quarter_timeRemaining;
					lableOffenseTime.enabled = false;
				}

				if(teamUser.time_offense > 3f){
					// Above 3 s, the whole seconds are shown truncated (12.7 gives "12"); from 3 s
					// down, one decimal is shown (2.46 gives "2.5").
					lableOffenseTime.text = ((int)teamUser.time_offense).ToString();
				}else{
					lableOffenseTime.text = teamUser.time_offense.ToString("#0.0");
				}

				// Expiry shows a shot clock violation and goes through do_foul as a BACKCOURT foul
				// by the attacking team.
				if(teamUser.time_offense <= 0){
					Instance<UIGame>.instance.show_event(true,teamUser.player_control.number,"Shot Clock Violation");
					do_foul(FoulType.BACKCOURT,TeamType.USER);
				}
			}else if(teamComputer.getIsOffense()){
				teamComputer.time_offense -= Time.deltaTime;
				if(teamComputer.time_offense > quarter_timeRemaining){
					teamComputer.time_offense = quarter_timeRemaining;
					lableOffenseTime.enabled = false;
				}

				if(teamComputer.time_offense > 3f){
					lableOffenseTime.text = ((int)teamComputer.time_offense).ToString();
				}else{
					lableOffenseTime.text = teamComputer.time_offense.ToString("#0.0");
				}

				if(teamComputer.time_offense <= 0){
					// The event names the computer's ball handler if there is one, otherwise its
					// first player.
					if(teamComputer.IsAnyOneControlBall()){
						Instance<UIGame>.instance.show_event(false,teamComputer.getPlayer_ControlBall().number,"Shot Clock Violation");
					}else{
						Instance<UIGame>.instance.show_event(false,teamComputer.getPlayer(0).number,"Shot Clock Violation");
					}

					do_foul(FoulType.BACKCOURT,TeamType.COMPUTER);
				}
			}
		}



	}

	/// <summary>
	/// Shows the game-over UI and hides every player on both teams.
	/// </summary>
	public void showGameOver(){
		Instance<UIGame>.instance.show_gameover();
		for(int i=0;i<Team.PlayerCount;i++){
			teamUser.getPlayer(i).hide();
			teamComputer.getPlayer(i).hide();
		}
	}
}
