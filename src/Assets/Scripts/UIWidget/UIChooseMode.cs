/*
 * Runs the league-selection screen. It switches between a mode list, a team picker, knockout
 * brackets for two season modes and two cup modes, a two-team finals view and an eight-team world
 * cup bracket, and it reacts to button ids passed into handleClick. Start opens the panel named by
 * the static willShowWidgetType, and every show_ method rewrites that field, so coming back to
 * this scene reopens the same panel. Bracket progress lives in GameData arrays holding a win count
 * for each of eight slots; the code renders them, works out the user's next opponent and hands it
 * to UIChooseTeam's static fields before loading the clothing scene. One shared dialog handles
 * reset, unlock and league-result prompts, and three private flags record which kind is open until
 * its Yes button is handled.
 */
using UnityEngine;

/// <summary>
/// Derives from Instance&lt;UIChooseMode&gt;, and its Awake and OnDestroy chain to that base.
/// </summary>
public class UIChooseMode :  Instance<UIChooseMode>
{

	/// <summary>
	/// The panel that Start opens. It is static, so it outlives this component, and each show_
	/// method overwrites it so that the next visit reopens the view the user last had.
	/// </summary>
	public static WidgetType_Mode willShowWidgetType = WidgetType_Mode.MODE;

	#region widget
	/// <summary>
	/// Panels switched by the show_ methods. currentWidget records which one the Back and Next
	/// buttons act on. show_season marks widgetSeason as current but displays its bracket on
	/// widgetPlayOffs.
	/// </summary>
	public UIWidget widgetChooseMode;
	public UIWidget widgetChooseTeam;
	public UIWidget widgetSeason;
	public UIWidget widgetPlayOffs;
	public UIWidget widgetFinals;
    public UIWidget widgetWorldCup;
	/// <summary>
	/// Shared prompt. show_dialog sets it up, and handleBackEvent reads whether its OK button is
	/// active to tell a result prompt from a yes/no prompt.
	/// </summary>
	public UIDialog dialog;


	/// <summary>
	/// The side line is shown with the mode list and the team picker. The middle line is shown with
	/// the bracket, finals and world cup views.
	/// </summary>
	public GameObject ojLineDown_Side;
	public GameObject ojLineDown_Middle;

	public UITexture textureTitle;
	#endregion
	#region public field
	public Texture textureChooseMode;
	public Texture textureChooseTeam;
	#endregion
	#region title field	
	/// <summary>
	/// Indexed by (int)gameMode to pick the header for the bracket, finals and world cup views.
	/// </summary>
	public Texture[] textureTitles;
	#endregion
	#region static field
	/// <summary>
	/// The selected mode. Its integer value indexes GameData.IsUnLockMode, IsModeChooseTeam,
	/// Achieve_WinLeagueCup, the per-mode texture and sprite arrays and several Global string
	/// tables. handleClick sets it from button-id offsets, so the GameMode order has to match those
	/// button ranges.
	/// </summary>
	public static GameMode gameMode;
	#endregion

	#region private field
	/// <summary>
	/// Compared by reference in the Back and Next handlers, in ToLeft and in ToRight to decide
	/// which panel a press applies to.
	/// </summary>
	private UIWidget currentWidget;
	/// <summary>
	/// show_dialog sets these two flags on every call, so a result prompt clears both. The show_
	/// methods set isDialogForWin directly after calling show_dialog. OnClickDialogYes reads all
	/// three.
	/// </summary>
	private bool isDialogForReset;
	private bool isDialogForUnlock;
	private bool isDialogForWin;
	#endregion

	# region ChooseMode field
	public UILabel labelUnlockCost;
	public UILabel labelYes;
	public UITexture textureHand;
	/// <summary>
	/// Each of these per-mode arrays is indexed by mode number, matching the order of GameMode.
	/// </summary>
	public UITexture[] textureModes;
	public UITexture[] textureCup;
	public UISprite[] spriteInfoBg;
	public UISprite[] spriteCupCount;
	public UILabel[] labelCupCount;
	public UIButton[] btnInfo;
	public UILabel[] labelModeInfo;
	public UIButton[] btnModeCost;
	public UIPanel panel_mode;
	public UIScrollView scrollview_mode;
	public UILabel LabelWinLeagueReward;
	#endregion
	#region Choose Team field

	/// <summary>
	/// Four cards that form a carousel. index maps each on-screen slot to the card that currently
	/// sits in it.
	/// </summary>
	public UICard[] cards_ChooseTeam;
	/// <summary>
	/// Pose of each carousel slot. Slot 0 is the front (largest and fully opaque), slot 1 is on the
	/// left, slot 3 is on the right, and slot 2 is the centre back slot at scale 0.7 with alpha 0,
	/// so the card there cannot be seen. changeTeam tweens card index[i] toward element i of these
	/// three tables.
	/// </summary>
	private static Vector3[] pos_texture = {new Vector3(0,-35,0),new Vector3(-200,0,0),new Vector3(0,0,0),new Vector3(200,0,0)};
	private static Vector3[] scale_texture = {new Vector3(1.5f,1.5f,1.5f),new Vector3(1.1f,1.1f,1.1f),new Vector3(0.7f,0.7f,0.7f),new Vector3(1.1f,1.1f,1.1f)};
	private static Color[] color_texture = {new Color(1f,1f,1f,1f),new Color(0.5f,0.5f,0.5f,0.5f),new Color(0f,0f,0f,0f),new Color(0.5f,0.5f,0.5f,0.5f)};
	/// <summary>
	/// Tween length in seconds when the user spins the carousel. initCards uses Time.fixedDeltaTime
	/// instead so the cards snap into place.
	/// </summary>
	private static float changeLogoSpeed = 0.4f;
	/// <summary>
	/// index[slot] is the card number shown in that slot. initCards resets it to 0,1,2,3, and each
	/// rotation shifts every entry by one, modulo 4.
	/// </summary>
	private int[] index = new int[4];
	public UILabel labelLocation;
	#endregion
	#region playoffs field
	/// <summary>
	/// Bracket labels. Left entry i is first-round slot i. Middle entry i covers left slots 2i and
	/// 2i+1. Right entry i covers left slots 4i to 4i+3.
	/// </summary>
	public UILabel[] labelLeft;
	public UILabel[] labelMiddle;
	public UILabel[] labelRight;
	public UILabel[] labelLeftScore;
	public UILabel[] labelMiddleScore;
	public UILabel[] labelRightScore;
	public UISprite[] spriteSuccessLine;
	public UITexture[] textureLogosLeft;
	public UITexture[] textureLogosRight;
	public UITexture[] textureLogosMiddle;
	public UITexture texturePlayoffsCup;
	#endregion
	#region Finals field
	/// <summary>
	/// Element 0 is the user's team and element 1 is the opponent, matching GameData.FinalsTeam.
	/// </summary>
	public UITexture[] texture_Finals;
	public UILabel[] labelSocre_Finals;
	public UILabel[] labelRate_Finals;
	public UILabel[] labelName_Finals;
	public UILabel[] labelLevel_Finals;
	public UILabel labelDot_Finals;
    #endregion
    #region World Cup
    public UILabel[] labelLeft_world;
    public UILabel[] labelMiddle_world;
    public UILabel[] labelRight_world;
    public UILabel[] labelLeftScore_world;
    public UILabel[] labelMiddleScore_world;
    public UILabel[] labelRightScore_world;
    public UITexture[] textureLogosLeft_world;
    public UITexture[] textureLogosRight_world;
    public UITexture[] textureLogosMiddle_world;
    #endregion
    #region unity method
    /// <summary>
    /// Clears the references to the logo texture arrays, then runs the base class teardown.
    /// </summary>
    void OnDestroy()
	{
		textureLogosLeft = null;
        textureLogosLeft_world = null;
		textureLogosMiddle = null;
        textureLogosMiddle_world = null;
		textureLogosRight = null;
        textureLogosRight_world = null;
        texture_Finals = null;
		base.OnDestroy();
	}
	void Awake()
	{
		// LoadData.teamDatas is read by the init_ methods that Start reaches, so the resource load
		// runs here. Unity calls Awake before Start.
		base.Awake();
		LoadData.LoadDataInResource();
	}
	void Start()
	{
		// Restores the panel recorded in willShowWidgetType. Each case calls the matching show_
		// method, which also writes the same value back.
		switch(willShowWidgetType)
		{
		case WidgetType_Mode.MODE:
			show_choosemode();
			break;
		case WidgetType_Mode.SHORTSEASON:
			show_season(true);
			break;
		case WidgetType_Mode.LONGSEASON:
			show_season(false);
			break;
		case WidgetType_Mode.EASTCUP:
			show_playoffs(true);
			break;
		case WidgetType_Mode.WESTCUP:
			show_playoffs(false);
			break;
		case WidgetType_Mode.FINAL:
			show_Finals();
			break;
		case WidgetType_Mode.WORLD:
			show_WorldCup();
			break;
		case WidgetType_Mode.CHOOSETEAM:
			show_chooseteam();
			break;
		}
		AudioController.instance.play(AudioType.Music_main);
	}
	// Update is called once per frame
	void Update () {
		// Unity also reports the Android back button as Escape, so this one check covers both.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			handleBackEvent();
		}
	}

	/// <summary>
	/// Back handling works in priority order. Nothing happens before the tutorial is finished. An
	/// open coin dialog is dismissed first. Next, an open league dialog is answered: Yes when its
	/// OK button is showing (a result prompt, whose only exit is OK), otherwise No. With no dialog
	/// open, it acts like the on-screen Back button.
	/// </summary>
	private void handleBackEvent()
	{
		if(!GameData.IsFinishTutorial)
		{
			return;
		}
		if(UICoinGroup.instance.isDialogShowing())
		{
			UICoinGroup.instance.ClickDiaolg_No();
		}else {
			if(dialog.gameObject.active)
			{
				if(dialog.btnOk.gameObject.active)
				{
					this.handleClick(ButtonID.BTN_DIALOG_YES);
				}else {
					this.handleClick(ButtonID.BTN_DIALOG_NO);
				}
			}else {
				this.handleClick(ButtonID.BTN_UICHOOSEMODE_BACK);
			}
		}
	}
	/// <summary>
	/// The swipe entry points only rotate the carousel while the team picker is current, so input
	/// received on other panels is ignored.
	/// </summary>
	public void ToLeft()
	{
		if(currentWidget == widgetChooseTeam)
		{
			towardLeft();
		}
	}
	public void ToRight()
	{
		if(currentWidget == widgetChooseTeam)
		{
			towardRight();
		}
	}
	#endregion
	#region main logic 

	/// <summary>
	/// Returns to the mode list. It hides every other panel and the dialog, closes all info popups
	/// and refreshes the cup counts, the lock state and the button labels through init_choosemode.
	/// </summary>
	public void show_choosemode()
	{
		currentWidget = widgetChooseMode;
		willShowWidgetType = WidgetType_Mode.MODE;
		widgetChooseMode.gameObject.SetActiveRecursively(true);
		widgetPlayOffs.gameObject.SetActiveRecursively(false);
		widgetChooseTeam.gameObject.SetActiveRecursively(false);
		widgetFinals.gameObject.SetActiveRecursively(false);
		widgetSeason.gameObject.SetActiveRecursively(false);
		dialog.gameObject.SetActiveRecursively(false);
        widgetWorldCup.gameObject.SetActiveRecursively(false);
		ojLineDown_Side.SetActiveRecursively(true);
		ojLineDown_Middle.SetActiveRecursively(false);
		textureTitle.mainTexture = textureChooseMode;
		// The header texture changes between views, so the widget is resized to the new texture's
		// pixel size.
		textureTitle.SetDimensions(textureTitle.mainTexture.width,textureTitle.mainTexture.height);

        // Info popups are toggled by handleClick. They are closed here so the mode list always
        // reopens without any popup showing.
        for (int i = 0; i < spriteInfoBg.Length; i++)
        {
            spriteInfoBg[i].gameObject.SetActiveRecursively(false);
        }

		init_choosemode();
		Platform.showFeatureView();
		// IsFirstEnterLeague is cleared before the dialog is shown, so this welcome prompt and
		// hand pointer appear only once after the tutorial is finished.
		if(GameData.IsFinishTutorial && GameData.IsFirstEnterLeague)
		{
			GameData.IsFirstEnterLeague = false;
			this.dialog.show();
			this.dialog.setTitle("JOIN LEAGUE");
			this.dialog.setContent("There are 6 challenging league matches waiting for you! The opponent will be more and more powerful. It's time to writing your legend!");
			this.dialog.showCloseOnly();
			// Reparents the pointer under the first mode's cost button and offsets it by (20,-10)
			// in that button's local space, so it follows the button as the list scrolls.
			this.textureHand.transform.parent = this.btnModeCost[0].transform;
			this.textureHand.transform.localPosition = new Vector3(20, -10,0);
			this.textureHand.gameObject.SetActiveRecursively(true);
		}else {
			this.textureHand.gameObject.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Shows a season bracket on the playoffs panel using winCount 1, so a slot's result is 1 after
	/// winning round one, 2 after the semifinal and 3 as champion. It also stores the user's next
	/// opponent in UIChooseTeam, for the Next button to use, and opens the result prompt if the
	/// user's run has ended.
	/// </summary>
	public void show_season(bool isShortSeason)
	{
		currentWidget = widgetSeason;
		if(isShortSeason)
		{
			willShowWidgetType = WidgetType_Mode.SHORTSEASON;
		}else{
			willShowWidgetType = WidgetType_Mode.LONGSEASON;
		}
		widgetChooseMode.gameObject.SetActiveRecursively(false);
		widgetChooseTeam.gameObject.SetActiveRecursively(false);
		widgetFinals.gameObject.SetActiveRecursively(false);
        widgetWorldCup.gameObject.SetActiveRecursively(false);
		textureTitle.mainTexture = textureTitles[(int)gameMode];
		textureTitle.SetDimensions(textureTitle.mainTexture.width,textureTitle.mainTexture.height);
		ojLineDown_Side.SetActiveRecursively(false);
		ojLineDown_Middle.SetActiveRecursively(true);
		if(isShortSeason)
		{
			widgetSeason.gameObject.SetActiveRecursively(false);
			widgetPlayOffs.gameObject.SetActiveRecursively(true);
			// Short season: the bracket slots, results and teams come from the KnockJ arrays, and
			// the cup shown is the first element of textureCup.
			init_playoffs(GameData.UserIndexInPlayOffs_KnockJ,GameData.PlayOffsResult_KnockJ,GameData.PlayOffsTeam_KnockJ,1);
			texturePlayoffsCup.mainTexture = textureCup[0].mainTexture;
			texturePlayoffsCup.MakePixelPerfect();
			// Picks the opponent's slot. With 0 wins, the opponent is the other slot of the user's
			// pair: slot 5 is odd, so the opponent is slot 4. With 1 win, the search looks in the
			// user's half (slots 4 to 7 when i/4 is 1) for the first other team with at least 1
			// win. With 2 or more wins, it takes the first slot in the other half with at least 2
			// wins. If no slot matches, the value stays 0.
			int compGroupIndex = 0;
			if(GameData.PlayOffsResult_KnockJ[GameData.UserIndexInPlayOffs_KnockJ] < 1)
			{
				if(GameData.UserIndexInPlayOffs_KnockJ % 2 == 0)
				{
					compGroupIndex = GameData.UserIndexInPlayOffs_KnockJ + 1;
				}else {
					compGroupIndex = GameData.UserIndexInPlayOffs_KnockJ - 1;
				}
			}else if(GameData.PlayOffsResult_KnockJ[GameData.UserIndexInPlayOffs_KnockJ] >= 1 && GameData.PlayOffsResult_KnockJ[GameData.UserIndexInPlayOffs_KnockJ] < 2)
			{
				for(int i = 0;i < 8;i++)
				{
					if(i/4 == GameData.UserIndexInPlayOffs_KnockJ/4 && GameData.PlayOffsResult_KnockJ[i] >= 1 && i != GameData.UserIndexInPlayOffs_KnockJ)
					{
						compGroupIndex = i;
						break;
					}
				}
			}else if(GameData.PlayOffsResult_KnockJ[GameData.UserIndexInPlayOffs_KnockJ] >= 2)
			{
				for(int i = 0;i < 8;i++)
				{
					if(i/4 != GameData.UserIndexInPlayOffs_KnockJ/4 && GameData.PlayOffsResult_KnockJ[i] >= 2)
					{
						compGroupIndex = i;
						break;
					}
				}
			}
			// Passes the opponent's team index and level, and the user's team index, through
			// UIChooseTeam's static fields. The clothing scene is loaded later, from the Next
			// button.
			UIChooseTeam.indexInTeamData_Com = GameData.PlayOffsTeam_KnockJ[compGroupIndex];
			UIChooseTeam.comLevel = GameData.PlayOffsLevel_KnockJ[compGroupIndex];
			UIChooseTeam.indexInTeamData_User = GameData.PlayOffsTeam_KnockJ[GameData.UserIndexInPlayOffs_KnockJ];
		}else{
			widgetSeason.gameObject.SetActiveRecursively(false);
			widgetPlayOffs.gameObject.SetActiveRecursively(true);
			// Long season: the same steps as above, using the KnockS arrays and the second cup
			// texture.
			init_playoffs(GameData.UserIndexInPlayOffs_KnockS,GameData.PlayOffsResult_KnockS,GameData.PlayOffsTeam_KnockS,1);
			texturePlayoffsCup.mainTexture = textureCup[1].mainTexture;
			texturePlayoffsCup.MakePixelPerfect();
			int compGroupIndex = 0;
			if(GameData.PlayOffsResult_KnockS[GameData.UserIndexInPlayOffs_KnockS] < 1)
			{
				if(GameData.UserIndexInPlayOffs_KnockS % 2 == 0)
				{
					compGroupIndex = GameData.UserIndexInPlayOffs_KnockS + 1;
				}else {
					compGroupIndex = GameData.UserIndexInPlayOffs_KnockS - 1;
				}
			}else if(GameData.PlayOffsResult_KnockS[GameData.UserIndexInPlayOffs_KnockS] >= 1 && GameData.PlayOffsResult_KnockS[GameData.UserIndexInPlayOffs_KnockS] < 2)
			{
				for(int i = 0;i < 8;i++)
				{
					if(i/4 == GameData.UserIndexInPlayOffs_KnockS/4 && GameData.PlayOffsResult_KnockS[i] >= 1 && i != GameData.UserIndexInPlayOffs_KnockS)
					{
						compGroupIndex = i;
						break;
					}
				}
			}else if(GameData.PlayOffsResult_KnockS[GameData.UserIndexInPlayOffs_KnockS] >= 2)
			{
				for(int i = 0;i < 8;i++)
				{
					if(i/4 != GameData.UserIndexInPlayOffs_KnockS/4 && GameData.PlayOffsResult_KnockS[i] >= 2)
					{
						compGroupIndex = i;
						break;
					}
				}
			}
			UIChooseTeam.indexInTeamData_Com = GameData.PlayOffsTeam_KnockS[compGroupIndex];
			UIChooseTeam.comLevel = GameData.PlayOffsLevel_KnockS[compGroupIndex];
			UIChooseTeam.indexInTeamData_User = GameData.PlayOffsTeam_KnockS[GameData.UserIndexInPlayOffs_KnockS];
		}
		// A finished season shows an OK-only result prompt. isDialogForWin is set after
		// show_dialog so that OnClickDialogYes knows whether to grant the reward.
		if(isFinishSeason(isShortSeason))
		{
			if(isWinSeason(isShortSeason))
			{
				show_dialog("LEAGUE RESULT",Global.str_dialog_league_win[(int)gameMode],false,false,true);
				this.isDialogForWin = true;
			}else{
				show_dialog("LEAGUE RESULT",Global.str_dialog_league_lose[(int)gameMode],false,false,true);
				this.isDialogForWin = false;
			}
		}
		Platform.closeFeatureView();
	}
	/// <summary>
	/// Shows the East or West cup bracket with winCount 2, so results step through 2, 4 and 6
	/// (champion). Unlike show_season, it does not compute the opponent here; the Next button
	/// handler does that.
	/// </summary>
	public void show_playoffs(bool isEast)
	{
		currentWidget = widgetPlayOffs;
		if(isEast)
		{
			willShowWidgetType = WidgetType_Mode.EASTCUP;
		}else
		{
			willShowWidgetType = WidgetType_Mode.WESTCUP;
		}
		widgetChooseMode.gameObject.SetActiveRecursively(false);
		widgetPlayOffs.gameObject.SetActiveRecursively(true);
		widgetChooseTeam.gameObject.SetActiveRecursively(false);
		widgetFinals.gameObject.SetActiveRecursively(false);
		widgetSeason.gameObject.SetActiveRecursively(false);
        widgetWorldCup.gameObject.SetActiveRecursively(false);
		ojLineDown_Side.SetActiveRecursively(false);
		ojLineDown_Middle.SetActiveRecursively(true);
		textureTitle.mainTexture = textureTitles[(int)gameMode];
		textureTitle.SetDimensions(textureTitle.mainTexture.width,textureTitle.mainTexture.height);
		if(isEast)
		{
			init_playoffs(GameData.UserIndexInPlayOffs_East,GameData.PlayOffsResult_East,GameData.PlayOffsTeam_East,2);
			// East and West use the third and fourth cup textures. MakePixelPerfect below then
			// sizes the shared cup widget to whichever texture was assigned.
			texturePlayoffsCup.mainTexture = textureCup[2].mainTexture;
		}else{
			init_playoffs(GameData.UserIndexInPlayOffs_West,GameData.PlayOffsResult_West,GameData.PlayOffsTeam_West,2);
			texturePlayoffsCup.mainTexture = textureCup[3].mainTexture;
		}
		texturePlayoffsCup.MakePixelPerfect();
		// Same ending rule as the season view, with the thresholds doubled: see isFinishPlayoffs.
		if(isFinishPlayoffs(isEast))
		{
			if(isWinPlayoffs(isEast))
			{
				show_dialog("LEAGUE RESULT",Global.str_dialog_league_win[(int)gameMode],false,false,true);
				this.isDialogForWin = true;
			}else{
				show_dialog("LEAGUE RESULT",Global.str_dialog_league_lose[(int)gameMode],false,false,true);
				this.isDialogForWin = false;
			}
		}
		Platform.closeFeatureView();
	}
	/// <summary>
	/// Opens the team picker. East and West cups fix the conference label. For other modes the
	/// label keeps its current text, which changeLocation toggles.
	/// </summary>
	public void show_chooseteam()
	{
		currentWidget = widgetChooseTeam;
		willShowWidgetType = WidgetType_Mode.CHOOSETEAM;
		widgetChooseMode.gameObject.SetActiveRecursively(false);
		widgetPlayOffs.gameObject.SetActiveRecursively(false);
		widgetChooseTeam.gameObject.SetActiveRecursively(true);
		widgetFinals.gameObject.SetActiveRecursively(false);
		widgetSeason.gameObject.SetActiveRecursively(false);
        widgetWorldCup.gameObject.SetActiveRecursively(false);
		ojLineDown_Side.SetActiveRecursively(true);
		ojLineDown_Middle.SetActiveRecursively(false);
		textureTitle.mainTexture = textureChooseTeam;
		textureTitle.SetDimensions(textureTitle.mainTexture.width,textureTitle.mainTexture.height);
		if(gameMode == GameMode.EASTCUP)
		{
			labelLocation.text = Global.str_location[0];
		}else if(gameMode == GameMode.WESTCUP)
		{
			labelLocation.text = Global.str_location[1];
		}
		// initCards chooses the East or West team list by comparing labelLocation's text, so the
		// label has to be set before this call.
		initCards();

	}

	/// <summary>
	/// Shows the two-team finals view. A team wins the finals on reaching 4 wins, see
	/// isFinishFinals.
	/// </summary>
	public void show_Finals()
	{
		currentWidget = widgetFinals;
		willShowWidgetType = WidgetType_Mode.FINAL;
		widgetChooseMode.gameObject.SetActiveRecursively(false);
		widgetPlayOffs.gameObject.SetActiveRecursively(false);
		widgetChooseTeam.gameObject.SetActiveRecursively(false);
		widgetSeason.gameObject.SetActiveRecursively(false);
		widgetFinals.gameObject.SetActiveRecursively(true);
		ojLineDown_Side.SetActiveRecursively(false);
        widgetWorldCup.gameObject.SetActiveRecursively(false);
		ojLineDown_Middle.SetActiveRecursively(true);
		textureTitle.mainTexture = textureTitles[(int)gameMode];
		textureTitle.SetDimensions(textureTitle.mainTexture.width,textureTitle.mainTexture.height);
		init_finals();
		if(isFinishFinals())
		{
			if(isWinFinals())
			{
				show_dialog("LEAGUE RESULT",Global.str_dialog_league_win[(int)gameMode],false,false,true);
				this.isDialogForWin = true;
			}else{
				show_dialog("LEAGUE RESULT",Global.str_dialog_league_lose[(int)gameMode],false,false,true);
				this.isDialogForWin = false;
			}
		}
		Platform.closeFeatureView();
	}

    /// <summary>
    /// Shows the eight-slot world cup bracket with winCount 3, so results step through 3, 6 and 9
    /// (champion).
    /// </summary>
    public void show_WorldCup()
    {
        currentWidget = widgetWorldCup;
        willShowWidgetType = WidgetType_Mode.WORLD;
        widgetChooseMode.gameObject.SetActiveRecursively(false);
        widgetPlayOffs.gameObject.SetActiveRecursively(false);
        widgetChooseTeam.gameObject.SetActiveRecursively(false);
        widgetFinals.gameObject.SetActiveRecursively(false);
        widgetSeason.gameObject.SetActiveRecursively(false);
        ojLineDown_Side.SetActiveRecursively(false);
        widgetWorldCup.gameObject.SetActiveRecursively(true);
        ojLineDown_Middle.SetActiveRecursively(true);
        textureTitle.mainTexture = textureTitles[(int)gameMode];
        textureTitle.SetDimensions(textureTitle.mainTexture.width, textureTitle.mainTexture.height);

        init_worldcup(GameData.UserIndexInWorldCup, GameData.WorldCupResult, GameData.WorldCupTeam, 3);
        if (isFinishWorldCup())
        {
            if (isWinWorldCup())
            {
                show_dialog("LEAGUE RESULT", Global.str_dialog_league_win[(int)gameMode], false, false, true);
                this.isDialogForWin = true;
            }
            else
            {
                show_dialog("LEAGUE RESULT", Global.str_dialog_league_lose[(int)gameMode], false, false, true);
                this.isDialogForWin = false;
            }
        }
        Platform.closeFeatureView();
    }
	/// <summary>
	/// Configures the shared dialog. A result prompt (isForWin) gets only an OK button and no close
	/// button. Other prompts get Yes/No; an unlock prompt shows the gem cost in place of the Yes
	/// label. The reset and unlock flags are stored for OnClickDialogYes. The win flag is not
	/// stored here; callers set isDialogForWin themselves.
	/// </summary>
	public void show_dialog(string title,string content,bool isForReset,bool isForUnlock,bool isForWin)
	{
		dialog.show();
		dialog.setContent(content);
		dialog.setTitle(title);
		if(isForWin)
		{
			dialog.showOk();
			dialog.hideBtnClose();
		}else{
			dialog.showYesNo();
			if(isForUnlock)
			{
				// The cost is read from Global.cost_unlockMode for the current mode.
				// OnClickDialogYes charges the same value, so the number shown matches the amount
				// charged.
				this.labelUnlockCost.text = Global.cost_unlockMode[(int)gameMode].ToString();
				this.labelUnlockCost.transform.parent.gameObject.SetActiveRecursively(true);
				this.labelYes.gameObject.SetActiveRecursively(false);
			}else{
				this.labelUnlockCost.transform.parent.gameObject.SetActiveRecursively(false);
				this.labelYes.gameObject.SetActiveRecursively(true);
			}
		}
		this.isDialogForReset = isForReset;
		this.isDialogForUnlock = isForUnlock;
	}


	#endregion

	#region choosemode logic
	/// <summary>
	/// Refreshes the mode list from GameData. A mode's cup badge appears only with at least one
	/// win, for example 2 wins shows "x2". Unlocked modes get a PLAY label on sprite_btn_bg2, and
	/// locked ones get INFO on sprite_achievement_btn1. The reward label is hidden here, which is
	/// why OnClickDialogYes re-enables it after calling show_choosemode.
	/// </summary>
	private void init_choosemode ()
	{
		for (int i = 0; i < GameData.Achieve_WinLeagueCup.Length; i++) {
			if (GameData.Achieve_WinLeagueCup [i] > 0) {
				spriteCupCount[i].gameObject.SetActiveRecursively(true);
				labelCupCount[i].text = "x" + GameData.Achieve_WinLeagueCup [i];
			} else {
				spriteCupCount[i].gameObject.SetActiveRecursively(false);
			}
		}
		// changeSelectedMode also plays the switch sound, so that sound plays each time the mode
		// list opens.
		changeSelectedMode ();
		init_Gray ();
		for (int i = 0; i < textureModes.Length; i++) {
			if(GameData.IsUnLockMode[i])
			{
				labelModeInfo[i].text = "PLAY";
				btnModeCost[i].normalSprite = "sprite_btn_bg2";
			}else {
				labelModeInfo[i].text = "INFO";
				labelModeInfo[i].gameObject.SetActiveRecursively(true);
				btnModeCost[i].normalSprite = "sprite_achievement_btn1";
			}
		}
		this.LabelWinLeagueReward.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// The selected mode's texture is drawn at full scale and every other mode at 0.8, so the
	/// selection stands out.
	/// </summary>
	private void changeSelectedMode ()
	{
		for (int i = 0; i < textureModes.Length; i++) {
			if (i != (int)gameMode) {
				this.textureModes[i].transform.localScale = Vector3.one * 0.8f;
			} else {
				this.textureModes[i].transform.localScale = Vector3.one;
			}
		}
		AudioController.instance.play(AudioType.Sound_changeModeOrTeam);
	}
	/// <summary>
	/// Locked modes get the gray shader on the mode art and cup art, plus the greyed info-button
	/// sprite. Unlocked modes get the coloured shader. Both branches set the values explicitly, so
	/// a mode unlocked earlier is restored correctly when this runs again.
	/// </summary>
	private void init_Gray()
	{
		for (int i = 0; i < GameData.IsUnLockMode.Length; i++) {
			if(!GameData.IsUnLockMode[i])
			{
				textureModes[i].shader = Shader.Find("Unlit/Transparent Gray");
				textureCup[i].shader = Shader.Find("Unlit/Transparent Gray");
				btnInfo[i].normalSprite = "sprite_teammanage_infobtn2";
			}else {
				textureModes[i].shader = Shader.Find("Unlit/Transparent Colored");
				textureCup[i].shader = Shader.Find("Unlit/Transparent Colored");
                btnInfo[i].normalSprite = "sprite_teammanage_infobtn";
			}
		}
	}

	#endregion
	#region choosetame logic
	/// <summary>
	/// Fills the carousel from the team list for the current conference. Element 0 is read without
	/// a check, so the list must hold at least one team. Card 0 (front) gets the first team, card 1
	/// (left) the second, or the first again when the list has one entry, and card 3 (right) the
	/// last. For the list [4,9,12,15], the cards show front 4, left 9 and right 15. Card 2 starts
	/// in the invisible back slot and is not assigned here.
	/// </summary>
	public void initCards()
	{
		GameHelper.resetUserHaveTeam();
		if(this.labelLocation.text == Global.str_location[0])//east
		{
			this.cards_ChooseTeam[0].indexInTeamData = GameHelper.indexHaveTeam_East[0];
			if(GameHelper.indexHaveTeam_East.Count == 1)
			{
				this.cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_East[0];
			}else{
				this.cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_East[1];
			}
			this.cards_ChooseTeam[3].indexInTeamData = GameHelper.indexHaveTeam_East[GameHelper.indexHaveTeam_East.Count-1];
		}else {
			this.cards_ChooseTeam[0].indexInTeamData = GameHelper.indexHaveTeam_West[0];
			if(GameHelper.indexHaveTeam_West.Count == 1)
			{
				this.cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_West[0];
			}else{
				this.cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_West[1];
			}
			this.cards_ChooseTeam[3].indexInTeamData = GameHelper.indexHaveTeam_West[GameHelper.indexHaveTeam_West.Count-1];
		}
		
		
		for(int i = 0;i < cards_ChooseTeam.Length;i++)
		{
			cards_ChooseTeam[i].refreshInfomation();
		}

        // Resets the slot mapping so that slot i shows card i, which matches the teams just
        // assigned above.
        for (int i = 0; i < 4; i++)
        {
            index[i] = i;
        }
        // A duration of one fixed timestep makes the tweens snap the cards into their slot poses
        // almost at once.
        changeTeam(Time.fixedDeltaTime);
		for(int i = 0;i < this.cards_ChooseTeam.Length;i++)
		{
			this.cards_ChooseTeam[i].OnUnFocus();
		}
	}
	/// <summary>
	/// Rotates the carousel so that the right card moves to the front. Before rotating, the hidden
	/// back card is loaded with the team that comes before the right card's team, wrapping to the
	/// end of the list. For the list [4,9,12,15] with right = 15, the back card gets 12; afterwards
	/// the front shows 15, the left 4 and the right 12. If the right team is not in the list,
	/// IndexOf returns -1, giving -2, which wraps to the last team.
	/// </summary>
	public void towardLeft()
	{
		if(labelLocation.text == Global.str_location[0])//east
		{
			int indexInCardList = GameHelper.indexHaveTeam_East.IndexOf(cards_ChooseTeam [index [3]].indexInTeamData) - 1;
			if(indexInCardList < 0)
			{
				indexInCardList = GameHelper.indexHaveTeam_East.Count - 1;
			}
			cards_ChooseTeam [index [2]].indexInTeamData = GameHelper.indexHaveTeam_East[indexInCardList];
		}else {
			int indexInCardList = GameHelper.indexHaveTeam_West.IndexOf(cards_ChooseTeam [index [3]].indexInTeamData) - 1;
			if(indexInCardList < 0)
			{
				indexInCardList = GameHelper.indexHaveTeam_West.Count - 1;
			}
			cards_ChooseTeam [index [2]].indexInTeamData = GameHelper.indexHaveTeam_West[indexInCardList];
		}
		cards_ChooseTeam [index [2]].refreshInfomation();
		for (int i = 0; i < index.Length; i++) {
			// Adding 3 modulo 4 subtracts one while keeping the value non-negative: [0,1,2,3]
			// becomes [3,0,1,2], so the front slot now shows the card that was on the right.
			index[i] = (index[i] + 3) % 4;
		}
		changeTeam (changeLogoSpeed);
		AudioController.instance.play(AudioType.Sound_changeModeOrTeam);
	}

	/// <summary>
	/// Rotates the other way, so the left card moves to the front. The hidden card first gets the
	/// team after the left card's team, wrapping to element 0. For the list [4,9,12,15] with left =
	/// 9, the back card gets 12; afterwards the front shows 9, the left 12 and the right 4.
	/// </summary>
	public void towardRight()
	{
		if(labelLocation.text == Global.str_location[0])//east
		{
			int indexInCardList = GameHelper.indexHaveTeam_East.IndexOf(cards_ChooseTeam [index [1]].indexInTeamData) + 1;
			if(indexInCardList == GameHelper.indexHaveTeam_East.Count)
			{
				indexInCardList = 0;
			}
			cards_ChooseTeam [index [2]].indexInTeamData = GameHelper.indexHaveTeam_East[indexInCardList];
		}else {
			int indexInCardList = GameHelper.indexHaveTeam_West.IndexOf(cards_ChooseTeam [index [1]].indexInTeamData) + 1;
			if(indexInCardList == GameHelper.indexHaveTeam_West.Count)
			{
				indexInCardList = 0;
			}
			cards_ChooseTeam [index [2]].indexInTeamData = GameHelper.indexHaveTeam_West[indexInCardList];
		}
		cards_ChooseTeam [index [2]].refreshInfomation();

		for (int i = 0; i < index.Length; i++) {
			// Adding 5 modulo 4 is adding one: [0,1,2,3] becomes [1,2,3,0].
			index[i] = (index[i] + 5) % 4;
		}
		changeTeam (changeLogoSpeed);
		AudioController.instance.play(AudioType.Sound_changeModeOrTeam);
	}


	/// <summary>
	/// For each slot i, tweens the card in that slot from its current position, scale and sprite
	/// colour to the slot's entries in pos_texture, scale_texture and color_texture, easing out
	/// over the given duration. ResetToBeginning comes after the new from and to values are set, so
	/// a tween still running restarts from the card's present pose.
	/// </summary>
	private void changeTeam (float speed)
	{
		for (int i = 0; i < 4; i++) {
			TweenPosition tpTeamIndex = cards_ChooseTeam [index [i]].GetComponent<TweenPosition> ();
			tpTeamIndex.enabled = true;
			tpTeamIndex.from = cards_ChooseTeam [index [i]].transform.localPosition;
			tpTeamIndex.to = pos_texture [i];
			tpTeamIndex.method = UITweener.Method.EaseOut;
			tpTeamIndex.duration = speed;
			tpTeamIndex.ResetToBeginning();
			tpTeamIndex.PlayForward();

			TweenScale tcScale = cards_ChooseTeam [index [i]].GetComponent<TweenScale> ();
			tcScale.enabled = true;
			tcScale.from = cards_ChooseTeam [index [i]].transform.localScale;
			tcScale.to = scale_texture [i];
			tcScale.method = UITweener.Method.EaseOut;
			tcScale.duration = speed;
			tcScale.ResetToBeginning();
			tcScale.PlayForward();

			TweenColor tcColor = cards_ChooseTeam [index [i]].GetComponent<TweenColor> ();
			tcColor.enabled = true;
			tcColor.from = cards_ChooseTeam [index [i]].GetComponent<UISprite> ().color;
			tcColor.to = color_texture [i];
			tcColor.method = UITweener.Method.EaseOut;
			tcColor.duration = speed;
			tcColor.ResetToBeginning();
			tcColor.PlayForward();
		}
	}
	#endregion
	#region season logic

	/// <summary>
	/// Decides whether the user's season run is over. That is the case when any slot has 3 wins (a
	/// champion exists), when another slot in the user's pair (same i/2) has 1 win, or when another
	/// slot in the user's half (same i/4) has 2 wins. For example, with the user in slot 2, slot 3
	/// reaching 1 ends the run. The loop returns at the first match.
	/// </summary>
	private bool isFinishSeason(bool isShortSeason)
	{
		if(isShortSeason)
		{
			for(int i = 0;i < 8;i++)
			{
				if(GameData.PlayOffsResult_KnockJ[i] == 3)
				{
					return true;//someone got champion
				}else if(i != GameData.UserIndexInPlayOffs_KnockJ)
				{
					if(GameData.PlayOffsResult_KnockJ[i] == 1 && i/2 == GameData.UserIndexInPlayOffs_KnockJ/2)
					{
						return true;//someone is out of the competition
					}else if(GameData.PlayOffsResult_KnockJ[i] == 2 && i/4 == GameData.UserIndexInPlayOffs_KnockJ/4)
					{
						return true;//someone is out of the competition
					}
				}
			}
		}else
		{
			for(int i = 0;i < 8;i++)
			{
				if(GameData.PlayOffsResult_KnockS[i] == 3)
				{
					return true;//someone got champion
				}else if(i != GameData.UserIndexInPlayOffs_KnockS)
				{
					if(GameData.PlayOffsResult_KnockS[i] == 1 && i/2 == GameData.UserIndexInPlayOffs_KnockS/2)
					{
						return true;//someone is out of the competition
					}else if(GameData.PlayOffsResult_KnockS[i] == 2 && i/4 == GameData.UserIndexInPlayOffs_KnockS/4)
					{
						return true;//someone is out of the competition
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// The user wins only by reaching 3 wins, the top of the short and long season brackets.
	/// </summary>
	private bool isWinSeason(bool isShortSeason)
	{
		if(isShortSeason)
		{
			if(GameData.PlayOffsResult_KnockJ[GameData.UserIndexInPlayOffs_KnockJ] == 3)
			{
				return true;
			}
		}else{
			if(GameData.PlayOffsResult_KnockS[GameData.UserIndexInPlayOffs_KnockS] == 3)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Clears the chosen season's bracket: every level back to 1, results and teams to 0, and the
	/// user back to slot 0. Clearing IsModeChooseTeam makes OnClickCost open the team picker again
	/// instead of the bracket.
	/// </summary>
	private void reset_season(bool isShortSeason)
	{
		if(isShortSeason)
		{
			for(int i = 0;i < 8;i++)
			{
				GameData.PlayOffsLevel_KnockJ[i] = 1;
				GameData.PlayOffsResult_KnockJ[i] = 0;
				GameData.PlayOffsTeam_KnockJ[i] = 0;
			}
			GameData.UserIndexInPlayOffs_KnockJ = 0;
			GameData.IsModeChooseTeam[0] = false;
		}else
		{
			for(int i = 0;i < 8;i++)
			{
				GameData.PlayOffsLevel_KnockS[i] = 1;
				GameData.PlayOffsResult_KnockS[i] = 0;
				GameData.PlayOffsTeam_KnockS[i] = 0;
			}
			GameData.UserIndexInPlayOffs_KnockS = 0;
			GameData.IsModeChooseTeam[1] = false;
		}
	}
	#endregion
	#region playoffs logic
	/// <summary>
	/// Draws a three-column bracket from per-slot win counts. Columns advance at winCount and at
	/// 2*winCount wins. The user's entries are drawn in gold (1, 201/255, 0) and all others in
	/// white. Middle and right entries stay hidden until some team in their group reaches the
	/// threshold.
	/// </summary>
	private void init_playoffs(int indexInPlayoffs,int[] result,int[] team,int winCount)
	{
		for(int i = 0;i < labelLeft.Length;i++)
		{
			if(i == indexInPlayoffs)
			{
				labelLeft[i].color = new Color(1,201f/255,0,1);
			}else{
				labelLeft[i].color = new Color(1,1,1,1);
			}
			labelLeft[i].text = LoadData.teamDatas[team[i]].data_name_abbr;
			// Caps the first-column score at winCount. With winCount 2 and a result of 5, it shows
			// 2.
			labelLeftScore[i].text = (result[i] > winCount ? winCount:result[i]).ToString();
			textureLogosLeft[i].mainTexture = ((Texture)Resources.Load("Logo/"+team[i],typeof(Texture)));
		}
		for(int i = 0;i < labelMiddle.Length;i++)
		{
			// A middle entry appears once either team of pair i has won round one. Its score is
			// the wins beyond round one, capped at winCount: with winCount 2, a result of 5 gives
			// 3, capped to 2, and a result of 3 gives 1.
			if(result[2*i] >= winCount || result[2*i+1] >= winCount)
			{
				labelMiddle[i].gameObject.SetActiveRecursively(true);
				this.labelMiddleScore[i].gameObject.SetActiveRecursively(true);
				textureLogosMiddle[i].gameObject.SetActiveRecursively(true);
				labelMiddle[i].color = new Color(1,1,1,1);
				// Colours the user's middle entry gold once the user has won round one. The entry
				// is picked by indexInPlayoffs/2 rather than i, and a later loop pass resets only
				// labelMiddle[i], so the gold stays.
				if(result[indexInPlayoffs] >= winCount)
					labelMiddle[indexInPlayoffs/2].color = new Color(1,201f/255,0,1);
				if(result[2*i] >= winCount)
				{
					labelMiddle[i].text = LoadData.teamDatas[team[2*i]].data_name_abbr;
					labelMiddleScore[i].text = (result[2*i]-winCount > winCount?winCount:result[2*i]-winCount).ToString();
					textureLogosMiddle[i].mainTexture = ((Texture)Resources.Load("Logo/"+team[2*i],typeof(Texture)));
				}else{
					labelMiddle[i].text = LoadData.teamDatas[team[2*i+1]].data_name_abbr;
					labelMiddleScore[i].text = (result[2*i+1]-winCount > winCount?winCount:result[2*i+1]-winCount).ToString();
					textureLogosMiddle[i].mainTexture = ((Texture)Resources.Load("Logo/"+team[2*i+1],typeof(Texture)));
				}
			}else{
				labelMiddle[i].gameObject.SetActiveRecursively(false);
				this.labelMiddleScore[i].gameObject.SetActiveRecursively(false);
				textureLogosMiddle[i].gameObject.SetActiveRecursively(false);
			}
		}
		for(int i = 0;i < labelRight.Length;i++)
		{
			// A right entry appears once any of the four slots 4i to 4i+3 reaches 2*winCount wins.
			// The first such slot found supplies the name, the logo and the score, which is result
			// minus 2*winCount. With winCount 2 and a result of 6, it shows 2.
			if(result[4*i] >= winCount*2 || result[4*i+1] >= winCount*2 || result[4*i+2] >= winCount*2 || result[4*i+3] >= winCount*2)
			{
				labelRight[i].gameObject.SetActiveRecursively(true);
				this.labelRightScore[i].gameObject.SetActiveRecursively(true);
				textureLogosRight[i].gameObject.SetActiveRecursively(true);
				labelRight[i].color = new Color(1,1,1,1);
				if(result[indexInPlayoffs] >= winCount*2)
					labelRight[indexInPlayoffs/4].color = new Color(1,201f/255,0,1);
				for(int j = 0;j < 4;j++)
				{
					if(result[4*i+j] >= winCount*2)
					{
						labelRight[i].text = LoadData.teamDatas[team[4*i+j]].data_name_abbr;
						labelRightScore[i].text = (result[4*i+j]-winCount*2).ToString();
						textureLogosRight[i].mainTexture = ((Texture)Resources.Load("Logo/"+team[4*i+j],typeof(Texture)));
						break;
					}
				}
			}else{
				labelRight[i].gameObject.SetActiveRecursively(false);
				this.labelRightScore[i].gameObject.SetActiveRecursively(false);
				textureLogosRight[i].gameObject.SetActiveRecursively(false);
			}
		}
		if(result[indexInPlayoffs] >= winCount*2)
		{
			setSuccessLine1(indexInPlayoffs);
			spriteSuccessLine[1].gameObject.SetActiveRecursively(true);
			if(indexInPlayoffs/4 == 1)
			{
				spriteSuccessLine[1].flip = UISprite.Flip.Nothing;
                spriteSuccessLine[1].transform.localPosition = new Vector3(90, -42, 0); 
			}else
			{
				spriteSuccessLine[1].flip = UISprite.Flip.Vertically;
                spriteSuccessLine[1].transform.localPosition = new Vector3(90, 39, 0); 
			}
		}else if(result[indexInPlayoffs] >= winCount)
		{
			setSuccessLine1(indexInPlayoffs);
			spriteSuccessLine[1].gameObject.SetActiveRecursively(false);
		}else
		{
			spriteSuccessLine[0].gameObject.SetActiveRecursively(false);
			spriteSuccessLine[1].gameObject.SetActiveRecursively(false);
		}
	}
	private void setSuccessLine1(int index)
	{
		spriteSuccessLine[0].gameObject.SetActiveRecursively(true);
		if(index/2 == 0)
		{
			spriteSuccessLine[0].flip = UISprite.Flip.Vertically;
            spriteSuccessLine[0].transform.localPosition = new Vector3(-142, 97, 0);
		}else if(index/2 == 1)
		{
			spriteSuccessLine[0].flip = UISprite.Flip.Nothing;
            spriteSuccessLine[0].transform.localPosition = new Vector3(-142, 59, 0);
		}else if(index/2 == 2)
		{
			spriteSuccessLine[0].flip = UISprite.Flip.Vertically;
            spriteSuccessLine[0].transform.localPosition = new Vector3(-142, -68, 0);
		}else if(index/2 == 3)
		{
			spriteSuccessLine[0].flip = UISprite.Flip.Nothing;
            spriteSuccessLine[0].transform.localPosition = new Vector3(-142, -105, 0);
		}
	}
	/// <summary>
	/// Same ending rule as isFinishSeason with doubled thresholds. The run is over at 6 wins
	/// anywhere, at 2 for another slot in the user's pair, or at 4 for another slot in the user's
	/// half.
	/// </summary>
	private bool isFinishPlayoffs(bool isEast)
	{
		if(isEast)
		{
			for(int i = 0;i < 8;i++)
			{
				if(GameData.PlayOffsResult_East[i] == 6)
				{
					return true;//someone got champion
				}else if(i != GameData.UserIndexInPlayOffs_East)
				{
					if(GameData.PlayOffsResult_East[i] == 2 && i/2 == GameData.UserIndexInPlayOffs_East/2)
					{
						return true;//someone is out of the competition
					}else if(GameData.PlayOffsResult_East[i] == 4 && i/4 == GameData.UserIndexInPlayOffs_East/4)
					{
						return true;//someone is out of the competition
					}
				}
			}
		}else{
			for(int i = 0;i < 8;i++)
			{
				if(GameData.PlayOffsResult_West[i] == 6)
				{
					return true;//someone got champion
				}else if(i != GameData.UserIndexInPlayOffs_West)
				{
					if(GameData.PlayOffsResult_West[i] == 2 && i/2 == GameData.UserIndexInPlayOffs_West/2)
					{
						return true;//someone is out of the competition
					}else if(GameData.PlayOffsResult_West[i] == 4 && i/4 == GameData.UserIndexInPlayOffs_West/4)
					{
						return true;//someone is out of the competition
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// The user wins the cup only by reaching 6 wins.
	/// </summary>
	private bool isWinPlayoffs(bool isEast)
	{
		if(isEast)
		{
			if(GameData.PlayOffsResult_East[GameData.UserIndexInPlayOffs_East] == 6)
			{
				return true;
			}
		}else{
			if(GameData.PlayOffsResult_West[GameData.UserIndexInPlayOffs_West] == 6)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Clears the chosen cup's bracket, then clears IsModeChooseTeam[2] for East or [3] for West,
	/// so the next visit starts at the team picker.
	/// </summary>
	private void reset_playoffs(bool isEast)
	{
		if(isEast)
		{
			for(int i = 0;i < 8;i++)
			{
				GameData.PlayOffsLevel_East[i] = 1;
				GameData.PlayOffsResult_East[i] = 0;
				GameData.PlayOffsTeam_East[i] = 0;
			}
			GameData.UserIndexInPlayOffs_East = 0;
			GameData.IsModeChooseTeam[2] = false;
		}else
		{
			for(int i = 0;i < 8;i++)
			{
				GameData.PlayOffsLevel_West[i] = 1;
				GameData.PlayOffsResult_West[i] = 0;
				GameData.PlayOffsTeam_West[i] = 0;
			}
			GameData.UserIndexInPlayOffs_West = 0;
			GameData.IsModeChooseTeam[3] = false;
		}
	}

	#endregion
	#region finals logic
	/// <summary>
	/// Fills both finals columns from GameData.FinalsTeam: the logo (made pixel perfect, then
	/// scaled to 0.9), the rate text, the name in upper case and an outlined score. The user's
	/// level comes from GameData.TeamLevel for their team, and the opponent's from
	/// FinalsTeam_Level[1].
	/// </summary>
	private void init_finals()
	{
		for(int i = 0;i < texture_Finals.Length;i++)
		{
			texture_Finals[i].mainTexture = (Texture)Resources.Load("Logo/" + GameData.FinalsTeam[i],typeof(Texture));
			texture_Finals[i].MakePixelPerfect();
			texture_Finals[i].transform.localScale = Vector3.one*0.9f;
			labelRate_Finals[i].text = LoadData.teamDatas[GameData.FinalsTeam[i]].data_rate;
			labelName_Finals[i].text = LoadData.teamDatas[GameData.FinalsTeam[i]].data_name.ToUpper();
			labelSocre_Finals[i].effectStyle = UILabel.Effect.Outline;
			labelSocre_Finals[i].effectColor = new Color(41f/255,31f/255,11f/255,1);
			labelSocre_Finals[i].effectDistance = new Vector2(2,2);
			labelSocre_Finals[i].text = GameData.FinalsTeam_Result[i].ToString();
		}
		labelDot_Finals.effectStyle = UILabel.Effect.Outline;
		labelDot_Finals.effectColor = new Color(41f/255,31f/255,11f/255,1);
		labelDot_Finals.effectDistance = new Vector2(2,2);
		labelLevel_Finals[0].text = GameData.TeamLevel[GameData.FinalsTeam[0]].ToString();
		labelLevel_Finals[1].text = GameData.FinalsTeam_Level[1].ToString();
	}
	/// <summary>
	/// The finals end as soon as either side reaches 4 wins.
	/// </summary>
	private bool isFinishFinals()
	{

		for(int i = 0;i < 2;i++)
		{
			if(GameData.FinalsTeam_Result[i] == 4)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Slot 0 is the user's team, so the user wins only when that slot reaches 4.
	/// </summary>
	private bool isWinFinals()
	{
		if(GameData.FinalsTeam_Result[0] == 4)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears both finals slots to team 0, level 1 and no wins, then clears IsModeChooseTeam[4].
	/// </summary>
	private void reset_finals()
	{
		for(int i = 0;i < 2;i++)
		{
			GameData.FinalsTeam[i] = 0;
			GameData.FinalsTeam_Level[i] = 1;
			GameData.FinalsTeam_Result[i] = 0;
		}
		GameData.IsModeChooseTeam[4] = false;
	}
	#endregion
    #region WorldCup
    /// <summary>
    /// Draws the world cup bracket on its own label and texture arrays, using the column thresholds
    /// of init_playoffs with winCount 3. It draws no progress lines. It paints the user's middle
    /// and right entries gold whenever any entry of that column is shown, without checking the
    /// user's own wins.
    /// </summary>
    private void init_worldcup(int indexInWorldCup, int[] result, int[] team,int winCount)
    {
        for (int i = 0; i < labelLeft_world.Length; i++)
        {
            if (i == indexInWorldCup)
            {
                labelLeft_world[i].color = new Color(1, 201f / 255, 0, 1);
            }
            else
            {
                labelLeft_world[i].color = new Color(1, 1, 1, 1);
            }
            labelLeft_world[i].text = LoadData.teamDatas[team[i]].data_name_abbr;
            labelLeftScore_world[i].text = (result[i] > winCount ? winCount : result[i]).ToString();
            textureLogosLeft_world[i].mainTexture = ((Texture)Resources.Load("Logo/" + team[i], typeof(Texture)));
        }
        for (int i = 0; i < labelMiddle_world.Length; i++)
        {
            if (result[2 * i] >= winCount || result[2 * i + 1] >= winCount)
            {
                labelMiddle_world[i].gameObject.SetActiveRecursively(true);
                this.labelMiddleScore_world[i].gameObject.SetActiveRecursively(true);
                textureLogosMiddle_world[i].gameObject.SetActiveRecursively(true);
                labelMiddle_world[i].color = new Color(1, 1, 1, 1);
                labelMiddle_world[indexInWorldCup / 2].color = new Color(1, 201f / 255, 0, 1);
                if (result[2 * i] >= winCount)
                {
                    labelMiddle_world[i].text = LoadData.teamDatas[team[2 * i]].data_name_abbr;
                    // Middle score. The comparison subtracts 2 while the value shown subtracts
                    // winCount. With winCount 3, a result of 4 gives 4-3 = 1, and a result of 6
                    // gives 6-2 = 4, which is greater than 3, so 3 is shown.
                    labelMiddleScore_world[i].text = (result[2 * i] - 2 > winCount ? winCount : result[2 * i] - winCount).ToString();
                    textureLogosMiddle_world[i].mainTexture = ((Texture)Resources.Load("Logo/" + team[2 * i], typeof(Texture)));
                }
                else
                {
                    labelMiddle_world[i].text = LoadData.teamDatas[team[2 * i + 1]].data_name_abbr;
                    labelMiddleScore_world[i].text = (result[2 * i + 1] - 2 > winCount ? winCount : result[2 * i + 1] - winCount).ToString();
                    textureLogosMiddle_world[i].mainTexture = ((Texture)Resources.Load("Logo/" + team[2 * i + 1], typeof(Texture)));
                }
            }
            else
            {
                labelMiddle_world[i].gameObject.SetActiveRecursively(false);
                this.labelMiddleScore_world[i].gameObject.SetActiveRecursively(false);
                textureLogosMiddle_world[i].gameObject.SetActiveRecursively(false);
            }
        }
        for (int i = 0; i < labelRight_world.Length; i++)
        {
            if (result[4 * i] >= winCount * 2 || result[4 * i + 1] >= winCount * 2 || result[4 * i + 2] >= winCount * 2 || result[4 * i + 3] >= winCount * 2)
            {
                labelRight_world[i].gameObject.SetActiveRecursively(true);
                this.labelRightScore_world[i].gameObject.SetActiveRecursively(true);
                textureLogosRight_world[i].gameObject.SetActiveRecursively(true);
                labelRight_world[i].color = new Color(1, 1, 1, 1);
                labelRight_world[indexInWorldCup / 4].color = new Color(1, 201f / 255, 0, 1);
                for (int j = 0; j < 4; j++)
                {
                    if (result[4 * i + j] >= winCount * 2)
                    {
                        labelRight_world[i].text = LoadData.teamDatas[team[4 * i + j]].data_name_abbr;
                        labelRightScore_world[i].text = (result[4 * i + j] - winCount * 2).ToString();
                        textureLogosRight_world[i].mainTexture = ((Texture)Resources.Load("Logo/" + team[4 * i + j], typeof(Texture)));
                        break;
                    }
                }
            }
            else
            {
                labelRight_world[i].gameObject.SetActiveRecursively(false);
                this.labelRightScore_world[i].gameObject.SetActiveRecursively(false);
                textureLogosRight_world[i].gameObject.SetActiveRecursively(false);
            }
        }
    }
    /// <summary>
    /// The world cup ends at 9 wins for any slot, at 3 for another slot in the user's pair, or at 6
    /// for another slot in the user's half.
    /// </summary>
    private bool isFinishWorldCup()
    {
        for (int i = 0; i < 8; i++)
        {
            if (GameData.WorldCupResult[i] == 9)
            {
                return true;//someone got champion
            }
            else if (i != GameData.UserIndexInWorldCup)
            {
                if (GameData.WorldCupResult[i] == 3 && i / 2 == GameData.UserIndexInWorldCup / 2)
                {
                    return true;//someone is out of the competition
                }
                else if (GameData.WorldCupResult[i] == 6 && i / 4 == GameData.UserIndexInWorldCup / 4)
                {
                    return true;//someone is out of the competition
                }
            }
        }
        return false;
    }
    /// <summary>
    /// The user wins the world cup only by reaching 9 wins.
    /// </summary>
    private bool isWinWorldCup()
    {
        if (GameData.WorldCupResult[GameData.UserIndexInWorldCup] == 9)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Clears the world cup bracket, then clears IsModeChooseTeam[5].
    /// </summary>
    private void reset_worldcup()
    {
        for (int i = 0; i < 8; i++)
        {
            GameData.WorldCupLevel[i] = 1;
            GameData.WorldCupResult[i] = 0;
            GameData.WorldCupTeam[i] = 0;
        }
        GameData.UserIndexInWorldCup = 0;
        GameData.IsModeChooseTeam[5] = false;
    }
    #endregion

    #region handleClick

    /// <summary>
    /// Handles every button on this screen. Two id ranges are matched before the switch: info
    /// buttons and mode buttons. Both depend on the ButtonID values being consecutive and in
    /// GameMode order, because the offset from the range start becomes the mode index.
    /// </summary>
    public void handleClick(ButtonID id)
	{
		// An info button does nothing for a locked mode. Otherwise it toggles that mode's info
		// popup and selects the mode.
		if(id >= ButtonID.BTN_UICHOOSEMODE_INFO1 && id <= ButtonID.BTN_UICHOOSEMODE_INFO6)
		{
			if(!GameData.IsUnLockMode[(int)id-(int)ButtonID.BTN_UICHOOSEMODE_INFO1])
			{
				return;
			}
			if(spriteInfoBg[(int)id-(int)ButtonID.BTN_UICHOOSEMODE_INFO1].gameObject.active)
			{
                spriteInfoBg[(int)id - (int)ButtonID.BTN_UICHOOSEMODE_INFO1].gameObject.SetActiveRecursively(false);
			}else
			{
                spriteInfoBg[(int)id - (int)ButtonID.BTN_UICHOOSEMODE_INFO1].gameObject.SetActiveRecursively(true);
			}
			gameMode = (GameMode)((int)id - (int)ButtonID.BTN_UICHOOSEMODE_INFO1);
			changeSelectedMode();
			return;
		}else if(id >= ButtonID.BTN_UICHOOSEMODE_SHORT && id <= ButtonID.BTN_UICHOOSEMODE_WORLD)
		{
			gameMode = (GameMode)((int)id-(int)ButtonID.BTN_UICHOOSEMODE_SHORT);
			changeSelectedMode();
			return;
		}
		switch(id)
		{
		// Back leaves the scene for the main menu from the mode list. From every other panel it
		// returns to the mode list.
		case ButtonID.BTN_UICHOOSEMODE_BACK:
			if(currentWidget == widgetChooseMode)
			{
				Platform.closeFeatureView();
				SceneController.loadNextScene(Global.sceneMainmenu);
			}else if(currentWidget == widgetChooseTeam)
			{
				show_choosemode();
			}else if(currentWidget == widgetFinals)
			{
				show_choosemode();
			}else if(currentWidget == widgetPlayOffs)
			{
				show_choosemode();
			}else if(currentWidget == widgetSeason)
			{
				show_choosemode();
			}else if(currentWidget == widgetWorldCup)
            {
                show_choosemode();
            }
			break;
		// Next depends on the current panel. From the team picker it builds a new bracket for the
		// selected mode. From a bracket it passes the opponent to UIChooseTeam and loads the
		// clothing scene. From the mode list it acts like a cost button.
		case ButtonID.BTN_UICHOOSEMODE_NEXT:
			if(currentWidget == widgetChooseTeam)
			{
				switch(gameMode)
				{
				case GameMode.SHORTSEASON:
					// Random.Range with int bounds excludes the upper bound, so the user lands in
					// a slot from 0 to 7. The remaining seven slots take the helper's teams in
					// order, skipping the user's slot. With the user in slot 3, slots 0 to 2 get
					// elements 0 to 2 and slots 4 to 7 get elements 3 to 6.
					GameData.UserIndexInPlayOffs_KnockJ = Random.Range(0,8);
					int userTeamIndex = this.cards_ChooseTeam[index[0]].indexInTeamData;
					int[] paraTeam_KnockJ = GameHelper.getParaTeam_ShortSeason(userTeamIndex);
					int high_count = 0;
					int low_count = 0;
					for(int i = 0;i < 8;i++)
					{
						if(i == GameData.UserIndexInPlayOffs_KnockJ)
						{
							GameData.PlayOffsTeam_KnockJ[i] = userTeamIndex;
						}else if(i > GameData.UserIndexInPlayOffs_KnockJ)
						{
							GameData.PlayOffsTeam_KnockJ[i] = paraTeam_KnockJ[i-1];
						}else if(i < GameData.UserIndexInPlayOffs_KnockJ)
						{
							GameData.PlayOffsTeam_KnockJ[i] = paraTeam_KnockJ[i];
						}
						if(i != GameData.UserIndexInPlayOffs_KnockJ)
						{
							// Opponent levels are 1 to 5. highLevel is the user's team level
							// capped at 5. After more than four opponents at or below highLevel,
							// further ones are re-rolled into highLevel to 5. After more than four
							// above it, further ones are re-rolled into 1 to highLevel. For
							// example, with user level 3 and rolls 2,1,3,3,2, the fifth roll is
							// re-rolled into 3 to 5.
							GameData.PlayOffsLevel_KnockJ[i] = Random.Range(1,6);
							int highLevel = GameData.TeamLevel[userTeamIndex]>=5?5:GameData.TeamLevel[userTeamIndex];
							if(GameData.PlayOffsLevel_KnockJ[i] <= highLevel)
							{
								high_count ++;
								if(high_count > 4)
								{
									GameData.PlayOffsLevel_KnockJ[i] = Random.Range(highLevel,6);
								}
							}else{
								low_count ++;
								if(low_count > 4)
								{
									GameData.PlayOffsLevel_KnockJ[i] = Random.Range(1,highLevel + 1);
								}
							}
						}
					}
					GameData.IsModeChooseTeam[(int)gameMode] = true;
					show_season(true);
					break;
				case GameMode.LONGSEASON:
					GameData.UserIndexInPlayOffs_KnockS = Random.Range(0,8);
					int userTeamIndexS = this.cards_ChooseTeam[index[0]].indexInTeamData;
					int[] paraTeam_KnockS = GameHelper.getParaTeam_LongSeason(userTeamIndexS);
					int high_count1 = 0;
					int low_count1 = 0;
					for(int i = 0;i < 8;i++)
					{
						if(i == GameData.UserIndexInPlayOffs_KnockS)
						{
							GameData.PlayOffsTeam_KnockS[i] = userTeamIndexS;
						}else if(i > GameData.UserIndexInPlayOffs_KnockS)
						{
							GameData.PlayOffsTeam_KnockS[i] = paraTeam_KnockS[i-1];
						}else if(i < GameData.UserIndexInPlayOffs_KnockS)
						{
							GameData.PlayOffsTeam_KnockS[i] = paraTeam_KnockS[i];
						}
						if(i != GameData.UserIndexInPlayOffs_KnockS)
						{
							// Long season levels are 3 to 6, with highLevel clamped to the range 3
							// to 5. The re-roll rule is the same as for the short season, using
							// the ranges highLevel to 6 and 3 to highLevel.
							GameData.PlayOffsLevel_KnockS[i] = Random.Range(3,7);
							int highLevel = GameData.TeamLevel[userTeamIndexS]>=5?5:GameData.TeamLevel[userTeamIndexS];
							highLevel = highLevel<3?3:highLevel;
							if(GameData.PlayOffsLevel_KnockS[i] <= highLevel)
							{
								high_count1 ++;
								if(high_count1 > 4)
								{
									GameData.PlayOffsLevel_KnockS[i] = Random.Range(highLevel,7);
								}
							}else{
								low_count1 ++;
								if(low_count1 > 4)
								{
									GameData.PlayOffsLevel_KnockS[i] = Random.Range(3,highLevel + 1);
								}
							}
						}
					}
					// Marking the mode as started makes OnClickCost reopen this bracket instead of
					// the team picker until a reset or result clears the flag.
					GameData.IsModeChooseTeam[(int)gameMode] = true;
					show_season(false);
					break;
				case GameMode.EASTCUP:
					GameData.UserIndexInPlayOffs_East = Random.Range(0,8);
					int userTeamIndexE = this.cards_ChooseTeam[index[0]].indexInTeamData;
					int[] paraTeam_E = GameHelper.getParaTeam_PlayOffs(true,userTeamIndexE);
					int high_count2 = 0;
					int low_count2 = 0;
					for(int i = 0;i < 8;i++)
					{
						if(i == GameData.UserIndexInPlayOffs_East)
						{
							GameData.PlayOffsTeam_East[i] = userTeamIndexE;
						}else if(i > GameData.UserIndexInPlayOffs_East)
						{
							GameData.PlayOffsTeam_East[i] = paraTeam_E[i-1];
						}else if(i < GameData.UserIndexInPlayOffs_East)
						{
							GameData.PlayOffsTeam_East[i] = paraTeam_E[i];
						}
						if(i != GameData.UserIndexInPlayOffs_East)
						{
							// Cup levels are 5 to 8, with highLevel clamped to the range 5 to 8.
							// Re-rolls start after more than two opponents at or below highLevel
							// (into highLevel to 8), or after more than five above it (into 5 to
							// highLevel).
							GameData.PlayOffsLevel_East[i] = Random.Range(5,9);
							int highLevel = GameData.TeamLevel[userTeamIndexE]>=8?8:GameData.TeamLevel[userTeamIndexE];
							highLevel = highLevel<5?5:highLevel;
							if(GameData.PlayOffsLevel_East[i] <= highLevel)
							{
								high_count2 ++;
								if(high_count2 > 2)
								{
									GameData.PlayOffsLevel_East[i] = Random.Range(highLevel,9);
								}
							}else{
								low_count2 ++;
								if(low_count2 > 5)
								{
									GameData.PlayOffsLevel_East[i] = Random.Range(5,highLevel+1);
								}
							}
						}
					}
					GameData.IsModeChooseTeam[(int)gameMode] = true;
					show_playoffs(true);
					break;
				case GameMode.WESTCUP:
					GameData.UserIndexInPlayOffs_West = Random.Range(0,8);
					int userTeamIndexW = this.cards_ChooseTeam[index[0]].indexInTeamData;
					int[] paraTeam_W = GameHelper.getParaTeam_PlayOffs(false,userTeamIndexW);
					int high_count3 = 0;
					int low_count3 = 0;
					for(int i = 0;i < 8;i++)
					{
						if(i == GameData.UserIndexInPlayOffs_West)
						{
							GameData.PlayOffsTeam_West[i] = userTeamIndexW;
						}else if(i > GameData.UserIndexInPlayOffs_West)
						{
							GameData.PlayOffsTeam_West[i] = paraTeam_W[i-1];
						}else if(i < GameData.UserIndexInPlayOffs_West)
						{
							GameData.PlayOffsTeam_West[i] = paraTeam_W[i];
						}
						if(i != GameData.UserIndexInPlayOffs_West)
						{
							GameData.PlayOffsLevel_West[i] = Random.Range(5,9);
							int highLevel = GameData.TeamLevel[userTeamIndexW]>=8?8:GameData.TeamLevel[userTeamIndexW];
							highLevel = highLevel<5?5:highLevel;
							if(GameData.PlayOffsLevel_West[i] <= highLevel)
							{
								high_count3 ++;
								if(high_count3 > 2)
								{
									GameData.PlayOffsLevel_West[i] = Random.Range(highLevel,9);
								}
							}else{
								low_count3 ++;
								if(low_count3 > 5)
								{
									GameData.PlayOffsLevel_West[i] = Random.Range(5,highLevel+1);
								}
							}
						}
					}
					GameData.IsModeChooseTeam[(int)gameMode] = true;
					show_playoffs(false);
					break;
				case GameMode.FINALS:
					GameData.FinalsTeam[0] = this.cards_ChooseTeam[index[0]].indexInTeamData;
					// The opponent comes from GameHelper based on the user's team. Its level is 9
					// when MathHelper.isInPercent(85) returns true, otherwise 10.
					GameData.FinalsTeam[1] = GameHelper.getParaTeam_Finals(GameData.FinalsTeam[0]);
					if(MathHelper.isInPercent(85))
					{
						GameData.FinalsTeam_Level[1] = 9;
					}else
					{
						GameData.FinalsTeam_Level[1] = 10;
					}
					GameData.IsModeChooseTeam[(int)gameMode] = true;
					show_Finals();
					break;
                case GameMode.WORLDCUP:
                    // World cup seeding. The opponents come from GameHelper without reference to
                    // the user's team, and each one gets level 9 or 10, since the upper bound 11
                    // is excluded.
                    GameData.UserIndexInWorldCup = Random.Range(0, 8);
                    int userTeamIndexWorld = this.cards_ChooseTeam[index[0]].indexInTeamData;
                    int[] paraTeam_World = GameHelper.getParaTeam_WorldCup();
                    for (int i = 0; i < 8; i++)
                    {
                        if (i == GameData.UserIndexInWorldCup)
                        {
                            GameData.WorldCupTeam[i] = userTeamIndexWorld;
                        }
                        else if (i > GameData.UserIndexInWorldCup)
                        {
                            GameData.WorldCupTeam[i] = paraTeam_World[i - 1];
                        }
                        else if (i < GameData.UserIndexInWorldCup)
                        {
                            GameData.WorldCupTeam[i] = paraTeam_World[i];
                        }
                        if (i != GameData.UserIndexInWorldCup)
                        {
                            GameData.WorldCupLevel[i] = Random.Range(9, 11);
                        }
                    }
                    GameData.IsModeChooseTeam[(int)gameMode] = true;
                    show_WorldCup();
                    break;
				}
				
			}else if(currentWidget == widgetSeason)
			{
				// For seasons, show_season has already stored the opponent in UIChooseTeam, so
				// Next only loads the scene.
				SceneController.loadNextScene(Global.sceneChooseClothe);
			}else if(currentWidget == widgetPlayOffs)
			{
				if(gameMode == GameMode.EASTCUP)
				{
					// Cup opponent search, using the thresholds 2 and 4 for the cup's
					// two-wins-per-round scoring. Below 2 wins, the opponent is the pair partner.
					// From 2 to 3 wins, it is the first other slot in the user's half with at
					// least 2. At 4 or more, it is the first slot in the other half with at least
					// 4. If nothing matches, slot 0 is used.
					int compGroupIndex = 0;
					if(GameData.PlayOffsResult_East[GameData.UserIndexInPlayOffs_East] < 2)
					{
						if(GameData.UserIndexInPlayOffs_East % 2 == 0)
						{
							compGroupIndex = GameData.UserIndexInPlayOffs_East + 1;
						}else {
							compGroupIndex = GameData.UserIndexInPlayOffs_East - 1;
						}
					}else if(GameData.PlayOffsResult_East[GameData.UserIndexInPlayOffs_East] >= 2 && GameData.PlayOffsResult_East[GameData.UserIndexInPlayOffs_East] < 4)
					{
						for(int i = 0;i < 8;i++)
						{
							if(i/4 == GameData.UserIndexInPlayOffs_East/4 && GameData.PlayOffsResult_East[i] >= 2 && i != GameData.UserIndexInPlayOffs_East)
							{
								compGroupIndex = i;
								break;
							}
						}
					}else if(GameData.PlayOffsResult_East[GameData.UserIndexInPlayOffs_East] >= 4)
					{
						for(int i = 0;i < 8;i++)
						{
							if(i/4 != GameData.UserIndexInPlayOffs_East/4 && GameData.PlayOffsResult_East[i] >= 4)
							{
								compGroupIndex = i;
								break;
							}
						}
					}
					UIChooseTeam.indexInTeamData_Com = GameData.PlayOffsTeam_East[compGroupIndex];
					UIChooseTeam.comLevel = GameData.PlayOffsLevel_East[compGroupIndex];
					UIChooseTeam.indexInTeamData_User = GameData.PlayOffsTeam_East[GameData.UserIndexInPlayOffs_East];
				}else if(gameMode == GameMode.WESTCUP)
				{
					int compGroupIndex = 0;
					if(GameData.PlayOffsResult_West[GameData.UserIndexInPlayOffs_West] < 2)
					{
						if(GameData.UserIndexInPlayOffs_West % 2 == 0)
						{
							compGroupIndex = GameData.UserIndexInPlayOffs_West + 1;
						}else {
							compGroupIndex = GameData.UserIndexInPlayOffs_West - 1;
						}
					}else if(GameData.PlayOffsResult_West[GameData.UserIndexInPlayOffs_West] >= 2 && GameData.PlayOffsResult_West[GameData.UserIndexInPlayOffs_West] < 4)
					{
						for(int i = 0;i < 8;i++)
						{
							if(i/4 == GameData.UserIndexInPlayOffs_West/4 && GameData.PlayOffsResult_West[i] >= 2 && i != GameData.UserIndexInPlayOffs_West)
							{
								compGroupIndex = i;
								break;
							}
						}
					}else if(GameData.PlayOffsResult_West[GameData.UserIndexInPlayOffs_West] >= 4)
					{
						for(int i = 0;i < 8;i++)
						{
							if(i/4 != GameData.UserIndexInPlayOffs_West/4 && GameData.PlayOffsResult_West[i] >= 4)
							{
								compGroupIndex = i;
								break;
							}
						}
					}
					UIChooseTeam.indexInTeamData_Com = GameData.PlayOffsTeam_West[compGroupIndex];
					UIChooseTeam.comLevel = GameData.PlayOffsLevel_West[compGroupIndex];
					UIChooseTeam.indexInTeamData_User = GameData.PlayOffsTeam_West[GameData.UserIndexInPlayOffs_West];
				}

				SceneController.loadNextScene(Global.sceneChooseClothe);
			}else if(currentWidget == widgetFinals)
			{
				// In the finals, slot 0 is always the user and slot 1 the opponent, so no search
				// is needed.
				UIChooseTeam.indexInTeamData_User = GameData.FinalsTeam[0];
				UIChooseTeam.indexInTeamData_Com = GameData.FinalsTeam[1];
				UIChooseTeam.comLevel = GameData.FinalsTeam_Level[1];
				SceneController.loadNextScene(Global.sceneChooseClothe);
            } else if (currentWidget == widgetWorldCup)
            {
                // The same opponent search for the world cup, using its thresholds 3 and 6.
                int compGroupIndex = 0;
                if (GameData.WorldCupResult[GameData.UserIndexInWorldCup] < 3)
                {
                    if (GameData.UserIndexInWorldCup % 2 == 0)
                    {
                        compGroupIndex = GameData.UserIndexInWorldCup + 1;
                    }
                    else
                    {
                        compGroupIndex = GameData.UserIndexInWorldCup - 1;
                    }
                }
                else if (GameData.WorldCupResult[GameData.UserIndexInWorldCup] >= 3 && GameData.WorldCupResult[GameData.UserIndexInWorldCup] < 6)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (i / 4 == GameData.UserIndexInWorldCup / 4 && GameData.WorldCupResult[i] >= 3 && i != GameData.UserIndexInWorldCup)
                        {
                            compGroupIndex = i;
                            break;
                        }
                    }
                }
                else if (GameData.WorldCupResult[GameData.UserIndexInWorldCup] >= 6)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if (i / 4 != GameData.UserIndexInWorldCup / 4 && GameData.WorldCupResult[i] >= 6)
                        {
                            compGroupIndex = i;
                            break;
                        }
                    }
                }
                UIChooseTeam.indexInTeamData_Com = GameData.WorldCupTeam[compGroupIndex];
                UIChooseTeam.comLevel = GameData.WorldCupLevel[compGroupIndex];
                UIChooseTeam.indexInTeamData_User = GameData.WorldCupTeam[GameData.UserIndexInWorldCup];
                SceneController.loadNextScene(Global.sceneChooseClothe);
            }else if(currentWidget == widgetChooseMode)
			{
				OnClickCost();
			}
			break;
		// Each cost button selects its mode, then opens it through OnClickCost, which may switch
		// panels before changeSelectedMode rescales the mode art.
		case ButtonID.BTN_UICHOOSEMODE_SHORT_COST:
			gameMode = GameMode.SHORTSEASON;
			OnClickCost();
			changeSelectedMode();
			break;
		case ButtonID.BTN_UICHOOSEMODE_LONG_COST:
			gameMode = GameMode.LONGSEASON;
			OnClickCost();
			changeSelectedMode();
			break;
		case ButtonID.BTN_UICHOOSEMODE_EAST_COST:
			gameMode = GameMode.EASTCUP;
			OnClickCost();
			changeSelectedMode();
			break;
		case ButtonID.BTN_UICHOOSEMODE_WEST_COST:
			gameMode = GameMode.WESTCUP;
			OnClickCost();
			changeSelectedMode();
			break;
		case ButtonID.BTN_UICHOOSEMODE_FINAL_COST:
			gameMode = GameMode.FINALS;
			OnClickCost();
			changeSelectedMode();
			break;
        case ButtonID.BTN_UICHOOSEMODE_WORLD_COST:
            gameMode = GameMode.WORLDCUP;
            OnClickCost();
            changeSelectedMode();
            break;

        // Both arrows in the team picker switch the conference through changeLocation rather than
        // rotating the cards; card rotation comes through ToLeft and ToRight.
        case ButtonID.BTN_UICHOOSEMODE_SELECTTEAM_LEFF:
			changeLocation();
			break;
		case ButtonID.BTN_UICHOOSEMODE_SELECTTEAM_RIGHT:
			changeLocation();
			break;
		case ButtonID.BTN_UICHOOSEMODE_RESET:
			// The reset prompt names the current mode through Global.str_leagueName and passes
			// isForReset, so Yes clears that mode's progress.
			show_dialog("RESET",Global.str_dialog_resetSeason+Global.str_leagueName[(int)gameMode]+". All this league process will be deleted.",true,false,false);
			break;
		case ButtonID.BTN_DIALOG_NO:
			dialog.close();
			break;
		case ButtonID.BTN_DIALOG_YES:
			// Passes the stored flags, because the button itself carries no information about
			// which prompt is open.
			OnClickDialogYes(isDialogForReset,isDialogForUnlock,isDialogForWin);
			break;
		default:
			LogUtils.Error("not find id: "+id);

			break;
		}
	}

	/// <summary>
	/// Routes a mode press. A locked mode opens the unlock prompt; its text table is indexed one
	/// below the mode number. A started mode reopens its bracket or finals view. A mode not yet
	/// started opens the team picker.
	/// </summary>
	private void OnClickCost()
	{
		if(!GameData.IsUnLockMode[(int)gameMode])
		{
			show_dialog("INFO",Global.str_dialog_costToUnlock[(int)gameMode-1],false,true,false);
		}else if(GameData.IsModeChooseTeam[(int)gameMode])
		{
			if(gameMode == GameMode.SHORTSEASON || gameMode == GameMode.LONGSEASON)
			{
				show_season(gameMode == GameMode.SHORTSEASON);
			}else if(gameMode == GameMode.EASTCUP || gameMode == GameMode.WESTCUP)
			{
				show_playoffs(gameMode == GameMode.EASTCUP);
			}else if(gameMode == GameMode.FINALS)
			{
				show_Finals();
			}else if(gameMode == GameMode.WORLDCUP)
            {
                show_WorldCup();
            }
		}else{
			show_chooseteam();
		}
	}

	/// <summary>
	/// Answers the dialog's Yes or OK. Reset clears the current mode and returns to the mode list.
	/// Unlock spends gems or sends the user to the gem shop. A result prompt grants the cup and the
	/// reward on a win, then clears the mode's progress whether the user won or lost.
	/// </summary>
	private void OnClickDialogYes(bool isReset,bool isUnlockMode,bool isWin)
	{
		if(isReset)
		{
			switch(gameMode)
			{
			case GameMode.SHORTSEASON:
				reset_season(true);
				break;
			case GameMode.LONGSEASON:
				reset_season(false);
				break;
			case GameMode.EASTCUP:
				reset_playoffs(true);
				break;
			case GameMode.WESTCUP:
				reset_playoffs(false);
				break;
			case GameMode.FINALS:
				reset_finals();
                break;
            case GameMode.WORLDCUP:
                reset_worldcup();
                break;
			}
			show_choosemode();
		}else if(isDialogForUnlock)
		{
			// UICoinGroup.cost returns false when the charge does not go through. In that case,
			// the shop opens on its gem tab instead of unlocking the mode.
			if(UICoinGroup.instance.cost(Global.cost_unlockMode[(int)gameMode],CoinType.GEM))
			{
				GameData.IsUnLockMode[(int)gameMode] = true;
				Platform.flurryEventUnlockLeague((int)gameMode);
				// Refreshes the shader and the button label immediately, so the mode shows as
				// unlocked without reopening the list.
				init_Gray();
				dialog.close();
				if(GameData.IsUnLockMode[(int)gameMode])
				{
					labelModeInfo[(int)gameMode].text = "PLAY";
					btnModeCost[(int)gameMode].normalSprite = "sprite_btn_bg2";
				}
				Platform.flurryCostGemUnlockMode();
			}else {
				Platform.closeFeatureView();
				UIShop.willShowShopType = ShopType.GEMS;
				SceneController.loadNextScene(Global.sceneShop);
			}
		}else
		{
			if(isWin)
			{
				// The cup count and the next mode's unlock are updated before show_choosemode runs
				// below, so the refreshed list shows both. World cup is the last mode and unlocks
				// nothing after it.
				GameData.Achieve_WinLeagueCup[(int)gameMode]++;
				if(gameMode != GameMode.WORLDCUP)
                {
                    if (!GameData.IsUnLockMode[(int)gameMode + 1])
                    {
                        GameData.IsUnLockMode[(int)gameMode + 1] = true;
                        Platform.flurryEventUnlockLeague((int)gameMode + 1);
                    }
                }
				Platform.flurryEventWinLeagueCount((int)gameMode);
				toCenter(gameMode);
				// Gem reward: 3 for the short season, 5 for the long season, 10 for the world cup,
				// and 8 for the East cup, the West cup and the finals. The same mapping is
				// repeated below for the floating label and must be kept in step with this one.
				int reward = 8;
				if(gameMode == GameMode.SHORTSEASON)
				{
					reward = 3;
				}
				if(gameMode == GameMode.LONGSEASON)
				{
					reward = 5;
				}else if(gameMode == GameMode.WORLDCUP)
                {
                    reward = 10;
                }
				UICoinGroup.instance.reward(reward,CoinType.GEM);
				UICoinGroup.instance.rewardAnimation(CoinType.GEM,spriteCupCount[(int)gameMode].transform.localPosition,5,dialog.transform.parent);
			}
			// Progress is cleared on every finished run, won or lost, so the next visit starts
			// again at the team picker.
			switch(gameMode)
			{
			case GameMode.SHORTSEASON:
				reset_season(true);
				break;
			case GameMode.LONGSEASON:
				reset_season(false);
				break;
			case GameMode.EASTCUP:
				reset_playoffs(true);
				break;
			case GameMode.WESTCUP:
				reset_playoffs(false);
				break;
			case GameMode.FINALS:
				reset_finals();
                break;
            case GameMode.WORLDCUP:
                reset_worldcup();
                break;
            }
			show_choosemode();
			// show_choosemode hides this label in init_choosemode, so it is re-enabled here, after
			// that call. It is parented to the cup badge and rises 20 units over 1 s after a 0.3 s
			// delay, while fading from 1 to 0 over 0.8 s after a 0.7 s delay.
			if(isWin)
			{
				this.LabelWinLeagueReward.gameObject.SetActiveRecursively(true);
				int reward = 8;
				if(gameMode == GameMode.SHORTSEASON)
				{
					reward = 3;
				}else if(gameMode == GameMode.LONGSEASON)
				{
					reward = 5;
				}else if(gameMode == GameMode.WORLDCUP)
                {
                    reward = 10;
                }
				LabelWinLeagueReward.text = "+"+reward;
				this.LabelWinLeagueReward.transform.parent = spriteCupCount[(int)gameMode].transform;
				LabelWinLeagueReward.transform.localPosition = new Vector3(20,0,0);
				TweenPosition tpReward = LabelWinLeagueReward.GetComponent<TweenPosition>();
				tpReward.enabled = true;
				tpReward.from = new Vector3(20,0,0);
				tpReward.to = new Vector3(20,20,0);
				tpReward.delay = 0.3f;
				tpReward.duration = 1f;
				tpReward.ResetToBeginning();
				tpReward.PlayForward();

				TweenAlpha taReward = LabelWinLeagueReward.GetComponent<TweenAlpha>();
				taReward.delay = 0.7f;
				taReward.enabled = true;
				taReward.from = 1;
				taReward.to = 0;
				taReward.duration = 0.8f;
				taReward.ResetToBeginning();
				taReward.PlayForward();
			}
		}
	}
	
	/// <summary>
	/// Scrolls the mode list to bring the given mode into view. The target is the negated position
	/// of the mode texture in the panel's local space. Axes the scroll view cannot move keep the
	/// panel's current value, and SpringPanel animates to the target with strength 50.
	/// </summary>
	private void toCenter (GameMode mode)
	{
		Vector3 target = -panel_mode.cachedTransform.InverseTransformPoint(textureModes[(int)mode].transform.position);
		if (!scrollview_mode.canMoveHorizontally) target.x = panel_mode.cachedTransform.localPosition.x;
		if (!scrollview_mode.canMoveVertically) target.y = panel_mode.cachedTransform.localPosition.y;
		SpringPanel.Begin(panel_mode.cachedGameObject, target, 50f);
	}

	/// <summary>
	/// East and West cups fix the conference, so the toggle does nothing for them. For other modes
	/// it flips the label between the two str_location entries and rebuilds the carousel from the
	/// other team list.
	/// </summary>
	private void changeLocation()
	{
		if(gameMode == GameMode.WESTCUP || gameMode == GameMode.EASTCUP)
		{
			return;
		}
		if(labelLocation.text == Global.str_location[0])//east
		{
			labelLocation.text = Global.str_location[1];
		}else{
			labelLocation.text = Global.str_location[0];
		}
		initCards();
	}

	#endregion

}
