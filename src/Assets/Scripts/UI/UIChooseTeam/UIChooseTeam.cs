/*
 * Drives a two-wheel team picker. The player's five-slot logo wheel shows only the teams that
 * GameHelper lists as owned in the chosen location, and the computer's wheel walks every team of
 * its location. An arrow step changes which slot is centred, refills the slot that comes in from
 * behind, finds the centred team by matching its texture against the loaded logos, and tweens all
 * five slots to their new places. FixedUpdate watches those tweens. Once the new centre logo is
 * nearer the middle than its neighbour, it restacks depths and refreshes the name, level and rate
 * labels. Location buttons rebuild a wheel from scratch, and until the tutorial is finished only
 * Next responds.
 */
using UnityEngine;

public class UIChooseTeam : Instance<UIChooseTeam> {
	// logo
	private Texture[] textureLogos;

	// UI
	public UILabel labelUserLocation;
	public UILabel labelComLocation;
	public UILabel labelTeamName_User;
	public UILabel labelTeamName_Com;
	public UILabel labelTeamLevel_User;
	public UILabel labelTeamLevel_Com;
	public UILabel labelTeamRate_User;
	public UILabel labelTeamRate_Com;

	/// <summary>
	/// Both wheels need exactly five slots, because positions are taken modulo 5 while the arrow
	/// wraps use Length, and Start touches indices 0 to 4.
	/// </summary>
	public UITexture[] textureTeamLogo_Com;
	public UITexture[] textureTeamLogo_User;

	private int indexOfLocation_User=0;
	private int indexOfLocation_Com;
	/// <summary>
	/// Slot index (0 to 4) currently centred in each wheel; changingTexture moves slot (index+i)%5
	/// to entry i of the layout arrays below.
	/// </summary>
	private int indexOfCurrentFiveTexture_User=0;
	private int indexOfCurrentFiveTexture_Com=0;
	/// <summary>
	/// Step counter for the computer wheel, reset to 0 per location; changeTexture_Com uses it to
	/// pick the incoming logo and keeps it between -1 and 15.
	/// </summary>
	private int indexOfCurrentLocation_Com=0;
	/// <summary>
	/// Last user team level passed to setParaTeam_QuickPlay; ui_init sets it to -1 so the first
	/// setTeamInfo always recomputes.
	/// </summary>
	private int preUserLevel;
	
	/// <summary>
	/// Static, so the chosen teams outlive this component; ui_init overwrites these initial values
	/// through setUserLogo and setComLogo.
	/// </summary>
	public static int indexInTeamData_User = 7;
	public static int indexInTeamData_Com = 28;

	/// <summary>
	/// Layout for the slot i steps after the centre: entry 0 is the centre at full size and
	/// opacity, entries 1 and 4 are mid-size neighbours, and entries 2 and 3 are the smallest, most
	/// faded back slots.
	/// </summary>
	private static Vector3[] pos_texture = {new Vector3(-20,3,0),
											new Vector3(-100,33,0),
											new Vector3(-50,33,0),
											new Vector3(10,33,0),
											new Vector3(60,33,0)};
	private static Vector3[] scale_texture = {new Vector3(1,1,1),
											  new Vector3(0.6f,0.6f,1),
											  new Vector3(0.2f,0.2f,1),
											  new Vector3(0.2f,0.2f,1),
											  new Vector3(0.6f,0.6f,1)};
	private static Color[] color_texture = {new Color(1,1,1,1),
											new Color(0.5f,0.5f,0.5f,0.5f),
											new Color(0.25f,0.25f,0.25f,0.25f),
											new Color(0.25f,0.25f,0.25f,0.25f),
											new Color(0.5f,0.5f,0.5f,0.5f),};
	/// <summary>
	/// Tween duration in seconds for one arrow step.
	/// </summary>
	private static float changeLogoSpeed = 0.5f;
	public static int comLevel = 1;

	public UITexture textureTutorialHand;



	void OnDestroy()
	{
		textureLogos = null;
		base.OnDestroy();
	}
	// Use this for initialization
	void Awake ()
	{
		base.Awake();
		LoadData.LoadDataInResource();
		// One logo per team, loaded from Resources under Logo/<team index>; the fixed indices 30
		// and 31 used by the computer wheel need Global.TeamCount of at least 32.
		textureLogos = new Texture[Global.TeamCount];
		for (int i=0; i<Global.TeamCount; i++) {
			textureLogos[i] =  Resources.Load("Logo/" + i, typeof(Texture )) as Texture ;
		}
	}

	void Start () {
		ui_init();
		// Loops to 5, so both slot arrays must hold at least five entries.
		for(int i=0;i<5;i++)
		{
			MathHelper.fitXPos(textureTeamLogo_User[i]);
			MathHelper.fitXPos(textureTeamLogo_Com[i]);
		}
		
		Instance<AudioController>.instance.play(AudioType.Music_main);
		Platform.showFeatureView();
	}

	void FixedUpdate()
	{
		// Runs every physics step, so the depth swap and label refresh happen partway through a
		// tween rather than when it ends.
		checkDepth(textureTeamLogo_User, indexOfCurrentFiveTexture_User, true);
		checkDepth(textureTeamLogo_Com, indexOfCurrentFiveTexture_Com, false);
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			handleBackEvent();
		}
	}

	private void handleBackEvent()
	{
		// During the tutorial the back key does nothing; otherwise an open coin dialog is
		// dismissed first, and only a later press leaves the scene.
		if(!GameData.IsFinishTutorial)
			return;
		if(Instance<UICoinGroup>.instance.isDialogShowing()){
			Instance<UICoinGroup>.instance.ClickDiaolg_No();
		}else{
			handleClick(ButtonID.BTN_UICHOOSETEAM_BACK);   
		}	
	}

	public void ui_init()
	{
		indexOfLocation_User = 0;
		// The user wheel starts on location 0 and the computer wheel on location 1.
		indexOfLocation_Com = 1;
		labelComLocation.text = Global.str_location[indexOfLocation_Com];
		labelUserLocation.text = Global.str_location[indexOfLocation_User];

		preUserLevel = - 1;

		if(!GameData.IsFinishTutorial)
		{
			GameData.CardsCount[7] = 1;

			Platform.flurryTutorial(9);
		}		
		else
		{
			this.textureTutorialHand.gameObject.SetActiveRecursively(false);
		}

		// Must come before setUserLogo, which reads element 0 and Count-1 of the owned-team list,
		// so the list for the current location has to be non-empty.
		GameHelper.resetUserHaveTeam();
		setUserLogo();
		setComLogo();
	}

	private void setUserLogo()
	{
		// Slot 0 becomes the centre with the first owned team, slot 1 the next owned team (or the
		// same one when only one is owned) and slot 4 the last, so both visible neighbours wrap
		// around the list; slots 2 and 3 keep their earlier textures.
		indexOfCurrentFiveTexture_User = 0;
		if (indexOfLocation_User == 0)
			indexInTeamData_User = GameHelper.indexHaveTeam_East[0];
		else
			indexInTeamData_User = GameHelper.indexHaveTeam_West[0];

		setTeamInfo(true);

		if(indexOfLocation_User == 0) {
			textureTeamLogo_User[0].mainTexture = textureLogos[GameHelper.indexHaveTeam_East[0]];
			textureTeamLogo_User[0].MakePixelPerfect ();
			if(GameHelper.indexHaveTeam_East.Count == 1)
				textureTeamLogo_User[1].mainTexture = textureLogos[GameHelper.indexHaveTeam_East[0]];
			else
				textureTeamLogo_User[1].mainTexture = textureLogos[GameHelper.indexHaveTeam_East[1]];
			textureTeamLogo_User[1].MakePixelPerfect ();
			textureTeamLogo_User[4].mainTexture = textureLogos[GameHelper.indexHaveTeam_East[GameHelper.indexHaveTeam_East.Count-1]];
			textureTeamLogo_User[4].MakePixelPerfect ();
		}
		else {
			textureTeamLogo_User[0].mainTexture = textureLogos[GameHelper.indexHaveTeam_West[0]];
			textureTeamLogo_User[0].MakePixelPerfect ();
			if(GameHelper.indexHaveTeam_West.Count == 1)
				textureTeamLogo_User[1].mainTexture = textureLogos[GameHelper.indexHaveTeam_West[0]];
			else
				textureTeamLogo_User[1].mainTexture = textureLogos[GameHelper.indexHaveTeam_West[1]];
			textureTeamLogo_User[1].MakePixelPerfect ();
			textureTeamLogo_User[4].mainTexture = textureLogos[GameHelper.indexHaveTeam_West[GameHelper.indexHaveTeam_West.Count-1]];
			textureTeamLogo_User[4].MakePixelPerfect ();
		}
		
		// A duration of one fixed step snaps the wheel into its layout almost at once instead of
		// animating.
		changingTexture(textureTeamLogo_User, indexOfCurrentFiveTexture_User, Time.fixedDeltaTime);
	}

	private void setComLogo()
	{
		indexOfCurrentLocation_Com = 0;
		indexOfCurrentFiveTexture_Com = 0;
		// Assumes location k's teams start at team index 15*k, which matches the arithmetic in
		// changeTexture_Com.
		indexInTeamData_Com = 15*indexOfLocation_Com;
		setTeamInfo(false);
		// Fills slots 0 to 3 with the first four teams in load order whose location text matches,
		// and puts the fixed logo 31 into slot 4 when a fifth match exists; with fewer matches,
		// the remaining slots keep their old textures.
		int count = 0;
		for(int i=0;i<Global.TeamCount;i++)
		{
			if(count <= 4 &&
				LoadData.teamDatas[i].data_location == Global.str_location[indexOfLocation_Com])
			{
				if(count < 4)
				{
					textureTeamLogo_Com[count].mainTexture = textureLogos[i];	
					textureTeamLogo_Com[count].MakePixelPerfect ();
					
				}
				else
				{
					textureTeamLogo_Com[count].mainTexture = textureLogos[31];
					textureTeamLogo_Com[count].MakePixelPerfect ();
					
				}
				count += 1;
				if(count == 5)
					break;			
			}			
		}

		// Tutorial demo: four left steps from slot 0 centre slots 4, 3, 2 and 1 in turn and move
		// the counter 0, -1, 15, 14, 13; each step also plays the change sound and restarts the
		// tweens.
		if(!GameData.IsFinishTutorial)
		{            
			//demo
			Instance<UIChooseTeam>.instance.changeLogoTowardLeft(TeamType.COMPUTER);
			Instance<UIChooseTeam>.instance.changeLogoTowardLeft(TeamType.COMPUTER);
			Instance<UIChooseTeam>.instance.changeLogoTowardLeft(TeamType.COMPUTER);
			Instance<UIChooseTeam>.instance.changeLogoTowardLeft(TeamType.COMPUTER);
		}

		changingTexture(textureTeamLogo_Com, indexOfCurrentFiveTexture_Com, Time.fixedDeltaTime);
	}

	public void changeLogoTowardLeft(TeamType teamType)
	{
		if(teamType == TeamType.COMPUTER)
		{
			// Left step wraps the centre index down (0 becomes 4). The computer side refills
			// before looking up the centred team because its refill runs off the counter, while
			// the user side looks up first because its refill steps from the new centred team.
			indexOfCurrentFiveTexture_Com = indexOfCurrentFiveTexture_Com-1<0?textureTeamLogo_Com.Length-1:indexOfCurrentFiveTexture_Com-1;
			changeTexture_Com(true);
			setIndexInTeamData_Com();
			changingTexture(textureTeamLogo_Com, indexOfCurrentFiveTexture_Com, changeLogoSpeed);
		}
		else {
			indexOfCurrentFiveTexture_User = indexOfCurrentFiveTexture_User-1<0?textureTeamLogo_User.Length-1:indexOfCurrentFiveTexture_User-1;
			setIndexInTeamData_User();
			changeTexture_User(true);
			changingTexture(textureTeamLogo_User, indexOfCurrentFiveTexture_User, changeLogoSpeed);
		}

		Instance<AudioController>.instance.play(AudioType.Sound_changeModeOrTeam);
	}

	public void changeLogoTowardRight(TeamType teamType)
	{
		if(teamType == TeamType.COMPUTER)
		{
			// Mirrors the left step: 4 wraps to 0, and the slot entering from behind is
			// (index+1)%5.
			indexOfCurrentFiveTexture_Com = indexOfCurrentFiveTexture_Com+1>=textureTeamLogo_Com.Length?0:indexOfCurrentFiveTexture_Com+1;
			changeTexture_Com(false);
			setIndexInTeamData_Com();
			changingTexture(textureTeamLogo_Com, indexOfCurrentFiveTexture_Com, changeLogoSpeed);
		}
		else {
			indexOfCurrentFiveTexture_User = indexOfCurrentFiveTexture_User+1>=textureTeamLogo_User.Length?0:indexOfCurrentFiveTexture_User+1;			
			setIndexInTeamData_User();
			changeTexture_User(false);
			changingTexture(textureTeamLogo_User, indexOfCurrentFiveTexture_User, changeLogoSpeed);
		}

		Instance<AudioController>.instance.play(AudioType.Sound_changeModeOrTeam);
	}


	private void setIndexInTeamData_User()
	{
		// Linear search by texture reference; the lowest matching team index wins, and with no
		// match the previous value is kept.
		for(int i=0;i<Global.TeamCount;i++)
		{
			if(textureTeamLogo_User[indexOfCurrentFiveTexture_User].mainTexture == textureLogos[i])
			{
				indexInTeamData_User = i;
				return;
			}
		}
	}
	
	private void setIndexInTeamData_Com()
	{
		for(int i=0;i<Global.TeamCount;i++)
		{
			if(textureTeamLogo_Com[indexOfCurrentFiveTexture_Com].mainTexture == textureLogos[i])
			{
				indexInTeamData_Com = i;
				return;
			}
		}

	}
	private void changeTexture_User(bool isTowardLeft)
	{
		if(isTowardLeft)
		{
			if (indexOfLocation_User == 0) {
				// Previous owned team, wrapping to the end; with owned list [3, 9, 12] and team 3
				// centred, i is -1 and becomes 2, so team 12 is loaded.
				int i = GameHelper.indexHaveTeam_East.IndexOf(indexInTeamData_User) - 1;
				if (i < 0)
					i = GameHelper.indexHaveTeam_East.Count-1;
				// Slot (index+4)%5 was a back slot and is now tweened to neighbour position 4;
				// giving it the back-slot scale and colour first makes it grow in from behind
				// instead of popping.
				textureTeamLogo_User[(indexOfCurrentFiveTexture_User+4)%5].mainTexture = textureLogos[GameHelper.indexHaveTeam_East[i]];
			}
			else {
				int i = GameHelper.indexHaveTeam_West.IndexOf(indexInTeamData_User) - 1;
				if (i < 0)
					i = GameHelper.indexHaveTeam_West.Count-1;
				textureTeamLogo_User[(indexOfCurrentFiveTexture_User+4)%5].mainTexture = textureLogos[GameHelper.indexHaveTeam_West[i]];
			}
			
			textureTeamLogo_User[(indexOfCurrentFiveTexture_User+4)%5].MakePixelPerfect ();
			textureTeamLogo_User[(indexOfCurrentFiveTexture_User+4)%5].transform.localScale = scale_texture[2];
			textureTeamLogo_User[(indexOfCurrentFiveTexture_User+4)%5].color= color_texture[2];
		}
		else
		{
			if (indexOfLocation_User == 0) {
				// Next owned team, wrapping to 0; with [3, 9, 12] and team 12 centred, i reaches
				// 3, equals Count and becomes 0, so team 3 is loaded.
				int i = GameHelper.indexHaveTeam_East.IndexOf(indexInTeamData_User) + 1;
				if(i == GameHelper.indexHaveTeam_East.Count)
					i = 0;
				textureTeamLogo_User[(indexOfCurrentFiveTexture_User+1)%5].mainTexture = textureLogos[GameHelper.indexHaveTeam_East[i]];
			}
			else {
				int i = GameHelper.indexHaveTeam_West.IndexOf(indexInTeamData_User) + 1;
				if(i == GameHelper.indexHaveTeam_West.Count)
					i = 0;
				textureTeamLogo_User[(indexOfCurrentFiveTexture_User+1)%5].mainTexture = textureLogos[GameHelper.indexHaveTeam_West[i]];
			}

			textureTeamLogo_User[(indexOfCurrentFiveTexture_User+1)%5].MakePixelPerfect ();
			textureTeamLogo_User[(indexOfCurrentFiveTexture_User+1)%5].transform.localScale = scale_texture[2];
			textureTeamLogo_User[(indexOfCurrentFiveTexture_User+1)%5].color= color_texture[2];
		}
	}

	private void changeTexture_Com(bool isTowardLeft)
	{
		if(isTowardLeft)
		{
			// The incoming logo depends on the counter c before the decrement. Values 1 and 0 give
			// fixed logos 31 and 30. A value of -1 gives 14+15k and resets c to 16, which the
			// decrement turns into 15. Any other c gives logo c-2+15k; for example, location 1
			// with c=5 loads logo 18 and leaves c at 4.
			if(indexOfCurrentLocation_Com == 1)
			{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].mainTexture = textureLogos[31];
			}
			else if(indexOfCurrentLocation_Com == 0)
			{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].mainTexture = textureLogos[30];
			}
			else if(indexOfCurrentLocation_Com == -1)
			{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].mainTexture = textureLogos[14+indexOfLocation_Com*15];
				indexOfCurrentLocation_Com = 16;
			}
			else {
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].mainTexture = textureLogos[indexOfCurrentLocation_Com-2+indexOfLocation_Com*15];
			}
			indexOfCurrentLocation_Com--;
			
			textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].MakePixelPerfect ();
			textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].transform.localScale = scale_texture[2];
			textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+4)%5].color= color_texture[2];
		}
		else
		{
			// Right-step mirror: counter values 13 and 14 give logos 30 and 31. A value of 15
			// gives logo 15k and sets -2, which the increment turns into -1. Any other c gives
			// logo c+2+15k; for example, from the reset counter 0 in location 0 it loads logo 2
			// and leaves c at 1.
			if(indexOfCurrentLocation_Com == 13)
			{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].mainTexture = textureLogos[30];
			}
			else if(indexOfCurrentLocation_Com == 14)
			{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].mainTexture = textureLogos[31];
			}
			else if(indexOfCurrentLocation_Com == 15)
			{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].mainTexture = textureLogos[indexOfLocation_Com*15];
				indexOfCurrentLocation_Com = -2;
			}
			else{
				textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].mainTexture = textureLogos[indexOfCurrentLocation_Com+2+indexOfLocation_Com*15];
			}
			indexOfCurrentLocation_Com++;
			
			textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].MakePixelPerfect ();
			textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].transform.localScale = scale_texture[2];
			textureTeamLogo_Com[(indexOfCurrentFiveTexture_Com+1)%5].color= color_texture[2];
		}
	}

	/// <summary>
	/// Each tween starts from the slot's current position, scale and colour, so a step taken
	/// mid-animation continues from where the logo is. Every slot needs TweenPosition, TweenScale
	/// and TweenColor components, and speed is the duration in seconds.
	/// </summary>
	public void changingTexture(UITexture[] texture, int index, float speed)
	{
		for (int i = 0; i < 5; i++) {
			TweenPosition tp = texture [(index + i) % 5].gameObject.GetComponent<TweenPosition> ();
			tp.enabled = true;
			tp.from = texture [(index + i) % 5].transform.localPosition;
			tp.to = pos_texture [i];
			tp.method = UITweener.Method.EaseOut;
			tp.duration = speed;
			tp.ResetToBeginning ();
			tp.PlayForward ();

			TweenScale ts = texture [(index + i) % 5].gameObject.GetComponent<TweenScale> ();
			ts.enabled = true;
			ts.from = texture[(index + i) % 5].transform.localScale;
			ts.to = scale_texture [i];
			ts.method = UITweener.Method.EaseOut;
			ts.duration = speed;
			ts.ResetToBeginning ();
			ts.PlayForward ();

			TweenColor tc = texture [(index + i) % 5].gameObject.GetComponent<TweenColor> ();
			tc.enabled = true;
			tc.from = texture [(index + i) % 5].color;
			tc.to = color_texture [i];
			tc.method = UITweener.Method.EaseOut;
			tc.duration = speed;
			tc.ResetToBeginning ();
			tc.PlayForward ();
		}
	}

	private void checkDepth(UITexture[] texture,int index, bool isUser)
	{
		// Acts once the centred slot's x is nearer the centre than slot (index+1)%5's. The depth
		// test makes it fire once per change, because afterwards the centre holds depth 50 and its
		// neighbours 49, so the labels switch as the new logo passes its neighbour.
		if (Mathf.Abs (texture [index].transform.localPosition.x - pos_texture [0].x) < Mathf.Abs (texture [(index + 1) % 5].transform.localPosition.x - pos_texture [0].x)) {
			if(texture[index].depth < texture[(index+1)%5].depth||
				texture[index].depth < texture[(index+4)%5].depth) {
				texture[index].depth = 50;
				texture[(index+1)%5].depth = 49;
				texture[(index+2)%5].depth = 48;
				texture[(index+3)%5].depth = 48;
				texture[(index+4)%5].depth = 49;
				setTeamInfo(isUser);
			}
		}
	}

	private void setTeamInfo(bool isUser)
	{
		// Quick-play parameters are recomputed only when the user's team level differs from the
		// level last used.
		if(GameData.TeamLevel[indexInTeamData_User] != preUserLevel)
		{
			GameHelper.setParaTeam_QuickPlay(GameData.TeamLevel[indexInTeamData_User]);
			preUserLevel = GameData.TeamLevel[indexInTeamData_User];
		}

		if(isUser)
		{
			labelTeamName_User.text = LoadData.teamDatas[indexInTeamData_User].data_name.ToUpper();
			labelTeamLevel_User.text = GameData.TeamLevel[indexInTeamData_User].ToString();
			labelTeamRate_User.text = LoadData.teamDatas[indexInTeamData_User].data_rate;
		}
		else {
			labelTeamName_Com.text = LoadData.teamDatas[indexInTeamData_Com].data_name.ToUpper();
			labelTeamRate_Com.text = LoadData.teamDatas[indexInTeamData_Com].data_rate;
		}
		// The computer level label and comLevel are refreshed on every call, for either wheel,
		// after any recompute above.
		labelTeamLevel_Com.text =  GameHelper.quickplay_para_level[indexInTeamData_Com].ToString();
		comLevel = GameHelper.quickplay_para_level[indexInTeamData_Com];
	}

	public void handleClick(ButtonID id)
	{
		// Until the tutorial is finished, only Next is handled.
		if(!GameData.IsFinishTutorial && id != ButtonID.BTN_UICHOOSETEAM_NEXT)
			return;
		switch (id) {
		case ButtonID.BTN_UICHOOSETEAM_BACK:
			SceneController.loadNextScene(Global.sceneMainmenu);
			break;
		case ButtonID.BTN_UICHOOSETEAM_NEXT:
			UIChooseMode.gameMode = GameMode.QUICKPLAY;
			SceneController.loadNextScene(Global.sceneChooseClothe);
			break;
		case ButtonID.BTN_UICHOOSETEAM_COM_NEXT_LOCATION:
			// Location buttons wrap over Global.str_location and rebuild the matching wheel from
			// its first team.
			indexOfLocation_Com = indexOfLocation_Com+1>=Global.str_location.Length?0:indexOfLocation_Com+1;
			labelComLocation.text = Global.str_location[indexOfLocation_Com];
			setComLogo();
			break;
		case ButtonID.BTN_UICHOOSETEAM_COM_PRE_LOCATION:
			indexOfLocation_Com = indexOfLocation_Com-1<0?Global.str_location.Length-1:indexOfLocation_Com-1;
			labelComLocation.text = Global.str_location[indexOfLocation_Com];
			setComLogo();
			break;
		case ButtonID.BTN_UICHOOSETEAM_USER_NEXT_LOCATION:
			indexOfLocation_User = indexOfLocation_User+1>=Global.str_location.Length?0:indexOfLocation_User+1;
			labelUserLocation.text = Global.str_location[indexOfLocation_User];
			setUserLogo();
			break;
		case ButtonID.BTN_UICHOOSETEAM_USER_PRE_LOCATION:
			indexOfLocation_User = indexOfLocation_User-1<0?Global.str_location.Length-1:indexOfLocation_User-1;
			labelUserLocation.text = Global.str_location[indexOfLocation_User];
			setUserLogo();
			break;
		default:
			#region LogUtils
			// Unknown ids are logged and otherwise ignored.
			LogUtils.Error (string.Format ("{0}{1}","not find id: ", id));
			#endregion
			break;
		}
	}
}
