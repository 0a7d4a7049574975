/*
 * Sets up the outfit-selection screen shown before a match. Awake builds two player models, the
 * user's team on the left and the computer's on the right, and dresses each with a clothe texture,
 * hair, skin and shirt number taken from the teams picked earlier. Start fills the name, level and
 * rate labels and puts the match-length toggle in its 4 MIN state. Button presses arrive through
 * handleClick, which cycles the user's outfit through owned indices, switches the quarter length,
 * goes back, or pays a heart and starts the game; the Escape key feeds into the same method. The
 * outfit indices and quarter length are static fields, so their values persist after this object
 * is destroyed.
 */
using UnityEngine;

public class UIChooseClothe : Instance<UIChooseClothe> {

    public GameObject prefabPlayer;
    public GameObject[] prefabHair;
    public UISprite spriteMinTag;
    public UILabel label4Min;
    public UILabel label8Min;
    private Player player_User;
    private Player player_Com;

    public UILabel labelClotheName_User;
    public UILabel labelClotheName_Com;
    public UILabel labelName_User;
    public UILabel labelName_Com ;
    public UILabel labelLevel_User;
    public UILabel labelLevel_Com;
    public UILabel labelRate_User;
    public UILabel labelRate_Com;
    
    public UITexture textureTutorialHand;

    public Texture textureUserClothe;
    public Texture textureComClothe;

    public GameObject ojPlayerUser;
    public GameObject ojPlayerCom;
    public GameObject ojHairUser;
    public GameObject ojHairCom;
    public GameObject ojMiddle;
    /// <summary>
    /// Set to 60 by the 4 MIN button and 120 by the 8 MIN button; Awake puts it back to 60 on every
    /// visit.
    /// </summary>
    public static int quarter_time = 60;

    /// <summary>
    /// Being static, the user's last pick carries over to the next visit; Awake falls back to 0 if
    /// that outfit is not owned once the tutorial is done.
    /// </summary>
    public static int indexOfClothe_User = 11;
    public static int indexOfClothe_Com = 2;

    /// <summary>
    /// Drops the references to the loaded textures and spawned models before handing on to the base
    /// class.
    /// </summary>
    void OnDestroy()
    {
        textureUserClothe = null;
        textureComClothe = null;
        player_User = null;
        player_Com = null;
        ojPlayerUser = null;
        ojPlayerCom = null;
        ojHairUser = null;
        ojHairCom = null;
        base.OnDestroy();
    }
	void Awake () {
        base.Awake();
        LoadData.LoadDataInResource();

        // Matches the 4 MIN state that Start gives the toggle, so the label and the value agree.
        quarter_time = 60;

        // While the tutorial runs the stored index is kept even when it is not unlocked.
        if (GameData.IsFinishTutorial && !IsHaveClothe(indexOfClothe_User))
        {
            indexOfClothe_User = 0;
        }

        // In World Cup mode the team index is shifted by 14, e.g. team 20 wears clothe 6; other
        // teams below 30 use the Global.clotheIndex table, and higher ones get 15, 16 or 17
        // because Random.Range with ints excludes its upper bound.
        if (UIChooseMode.gameMode == GameMode.WORLDCUP)
        {
            indexOfClothe_Com = UIChooseTeam.indexInTeamData_Com - 14;
        }
        else if (UIChooseTeam.indexInTeamData_Com < 30)
        {
            indexOfClothe_Com = Global.clotheIndex[UIChooseTeam.indexInTeamData_Com];
        }
        else
        {
            indexOfClothe_Com = Random.Range(15, 18);
        }

        
        // Every per-player array is read at data_star - 1. A hair value of 0 means no hair;
        // otherwise value minus one picks the prefab and the offset column, e.g. hair 3 gives
        // prefabHair[2].
        TeamData teamDatas_User = LoadData.teamDatas[UIChooseTeam.indexInTeamData_User];
        ojPlayerUser = Instantiate(prefabPlayer) as GameObject;
        player_User = ojPlayerUser.GetComponent<Player>();
        player_User.heightType = HeightType.NORMAL;
        player_User.getMaterial_Clothe().shader = Shader.Find("Unlit/Texture");
        textureUserClothe = Resources.Load("Clothe/clothe" + indexOfClothe_User, typeof(Texture)) as Texture;
        player_User.setClothe(textureUserClothe, indexOfClothe_User);
        if (teamDatas_User.data_player_hair[teamDatas_User.data_star - 1] != 0)
        {
            ojHairUser = Instantiate(prefabHair[teamDatas_User.data_player_hair[teamDatas_User.data_star - 1] - 1]) as GameObject;
            player_User.setHair(ojHairUser.transform, Global.posHairOffset[(int)player_User.heightType][teamDatas_User.data_player_hair[teamDatas_User.data_star - 1] - 1]);
            ojHairUser.renderer.material.shader = Shader.Find("Unlit/Texture");
        }
        player_User.setSkin(teamDatas_User.data_player_skin[teamDatas_User.data_star - 1]);
        // The second argument is found by looking up the same shirt number in
        // LoadData.numberTextureIndex.
        player_User.setNum(teamDatas_User.data_player_number[teamDatas_User.data_star - 1], LoadData.numberTextureIndex[LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_player_number[LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_star - 1]]);
        player_User.setEulerAngles(new Vector3(15f, 170f, 0f));
        player_User.heightType = HeightType.NORMAL;
        // The x position is scaled by MyScreen.factor; the user stands at negative x and the
        // computer at positive x, each turned slightly toward the middle.
        player_User.setPosition(new Vector3(-1.9f * MyScreen.factor, -1.02f, 8.6f));
        player_User.playAnimation(AnimationName.player_idle_hand, 1f, 0.8f);

        TeamData teamDatas_Com = LoadData.teamDatas[UIChooseTeam.indexInTeamData_Com];
        ojPlayerCom = Instantiate(prefabPlayer) as GameObject;
        player_Com = ojPlayerCom.GetComponent<Player>();
        player_Com.heightType = HeightType.NORMAL; 
        player_Com.getMaterial_Clothe().shader = Shader.Find("Unlit/Texture");
        textureComClothe = Resources.Load("Clothe/clothe" + indexOfClothe_Com, typeof(Texture)) as Texture;
        player_Com.setClothe(textureComClothe, indexOfClothe_Com);
        if (teamDatas_Com.data_player_hair[teamDatas_Com.data_star - 1] != 0)
        {
            ojHairCom = Instantiate(prefabHair[teamDatas_Com.data_player_hair[teamDatas_Com.data_star - 1] - 1]) as GameObject;
            // The offset row comes from heightType, which is NORMAL for both models at this point.
            player_Com.setHair(ojHairCom.transform, Global.posHairOffset[(int)player_User.heightType][teamDatas_Com.data_player_hair[teamDatas_Com.data_star - 1] - 1]);
            ojHairCom.renderer.material.shader = Shader.Find("Unlit/Texture");
        }
        player_Com.setSkin(teamDatas_Com.data_player_skin[teamDatas_Com.data_star - 1]);
        player_Com.setNum(teamDatas_Com.data_player_number[teamDatas_Com.data_star - 1], LoadData.numberTextureIndex[LoadData.teamDatas[UIChooseTeam.indexInTeamData_Com].data_player_number[LoadData.teamDatas[UIChooseTeam.indexInTeamData_Com].data_star - 1]]);
        player_Com.heightType = HeightType.NORMAL;
        player_Com.setEulerAngles(new Vector3(15f, 195f, 0f));
        player_Com.setPosition(new Vector3(2.1f * MyScreen.factor, -1.02f, 8.53f));
        player_Com.playAnimation(AnimationName.player_idle_hand, 1f, 0.8f);
	}

	void Start () {
        // Same tag position and label colours as the 4 MIN case in handleClick, matching
        // quarter_time 60 set in Awake.
        spriteMinTag.transform.localPosition = new Vector3(-39, -15, 0);
        label4Min.color = Color.black;
        label8Min.color = Color.white;
        labelLevel_Com.text = UIChooseTeam.comLevel.ToString();
        labelRate_Com.text = LoadData.teamDatas[UIChooseTeam.indexInTeamData_Com].data_rate;
        labelName_Com.text = LoadData.teamDatas[UIChooseTeam.indexInTeamData_Com].data_name.ToUpper();
        labelLevel_User.text = GameData.TeamLevel[UIChooseTeam.indexInTeamData_User].ToString();
        labelRate_User.text = LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_rate;
        labelName_User.text = LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_name.ToUpper();

        setClotheName();

        Instance<AudioController>.instance.play(AudioType.Music_main);

        Platform.showFeatureView();

        // The tutorial hand stays visible until the tutorial is finished; while it is shown,
        // tutorial step 10 is reported.
        if (GameData.IsFinishTutorial)
        {
            textureTutorialHand.gameObject.SetActiveRecursively(false);
        }
        else
        {
            Platform.flurryTutorial(10);
        }
        
        // ojMiddle is hidden in level mode and shown in every other mode.
        if (UIChooseMode.gameMode == GameMode.LEVELMODE)
        {
            ojMiddle.gameObject.SetActiveRecursively(false);

        }
        else
        {
            ojMiddle.gameObject.SetActiveRecursively(true);
        }
	}

	void Update () {
	    if (Input.GetKeyDown (KeyCode.Escape)) {
			handleBackEvent ();       
		}
	}

    /// <summary>
    /// During the tutorial Escape does nothing; if the coin dialog is open it answers No instead of
    /// leaving the screen.
    /// </summary>
    void handleBackEvent()
    {
        if (!GameData.IsFinishTutorial)
        {
            return;
        }

        if (Instance<UICoinGroup>.instance.isDialogShowing())
        {
            Instance<UICoinGroup>.instance.ClickDiaolg_No();
        }
        else
        {
            handleClick(ButtonID.BTN_UICHOOSECLOTHE_BACK);
        }
    }

    public void handleClick(ButtonID id)
    {
        // Once startGame is scheduled, every button is ignored until the scene changes, so a
        // second NEXT cannot charge another heart and BACK cannot leave.
        if (IsInvoking("startGame"))
        {
            return;
        }

        // During the tutorial NEXT is the only button that acts.
        if (!GameData.IsFinishTutorial && id != ButtonID.BTN_UICHOOSECLOTHE_NEXT)
        {
            return;
        }

        switch (id)
        {
                case ButtonID.BTN_UICHOOSECLOTHE_4MIN:
                    spriteMinTag.transform.localPosition = new Vector3(-39, -15, 0);
                    label4Min.color = Color.black;
                    label8Min.color = Color.white;
                    quarter_time = 60;
                    break;
                case ButtonID.BTN_UICHOOSECLOTHE_8MIN:
                    spriteMinTag.transform.localPosition = new Vector3(39, -15, 0);
                    label4Min.color = Color.white;
                    label8Min.color = Color.black;
                    quarter_time = 120;
                    break;
                case ButtonID.BTN_UICHOOSECLOTHE_USER_NEXT_CLOTHE:
                    // Steps forward with wrap from 17 to 0, then skips locked outfits; indices 0
                    // to 4 are always owned, so the loop ends. From 4 with 5 and 6 locked and 7
                    // unlocked it lands on 7.
                    indexOfClothe_User = indexOfClothe_User + 1 > 17 ? 0 : indexOfClothe_User + 1;
                    while (!IsHaveClothe(indexOfClothe_User))
                    {
                        indexOfClothe_User = indexOfClothe_User + 1 > 17 ? 0 : indexOfClothe_User + 1;
                    }
                    textureUserClothe = Resources.Load("Clothe/clothe" + indexOfClothe_User, typeof(Texture)) as Texture;
                    player_User.setClothe(textureUserClothe, indexOfClothe_User);
                    setClotheName();
                    break;
                case ButtonID.BTN_UICHOOSECLOTHE_USER_PRE_CLOTHE:
                    // Same search backward, wrapping from 0 to 17.
                    indexOfClothe_User = indexOfClothe_User - 1 < 0 ? 17 : indexOfClothe_User - 1;
                    while (!IsHaveClothe(indexOfClothe_User))
                    {
                        indexOfClothe_User = indexOfClothe_User - 1 < 0 ? 17 : indexOfClothe_User - 1;
                    }
                    textureUserClothe = Resources.Load("Clothe/clothe" + indexOfClothe_User, typeof(Texture)) as Texture;
                    player_User.setClothe(textureUserClothe, indexOfClothe_User);
                    setClotheName();
                    break;
                case ButtonID.BTN_UICHOOSECLOTHE_BACK:

                    // Back goes to team choice in quick play, to the quest widget of level choice
                    // in level mode, and to mode choice otherwise.
                    if (UIChooseMode.gameMode == GameMode.QUICKPLAY)
                    {
                        SceneController.loadNextScene(Global.sceneChooseTeam);
                    }
                    else if (UIChooseMode.gameMode == GameMode.LEVELMODE)
                    {
                        UIChooseLevel.willShowWidgetType = WidgetType_Level.QUEST;
                        SceneController.loadNextScene(Global.sceneChooseLevel);
                    }
                    else
                    {
                        SceneController.loadNextScene(Global.sceneChooseMode);
                    }
                    
                    break;
                case ButtonID.BTN_UICHOOSECLOTHE_NEXT:

                    // One heart is spent to play; when cost reports failure the message is shown
                    // and the break skips the tutorial and analytics steps below.
                    if (!Instance<UICoinGroup>.instance.cost(1, CoinType.HEART))
                    {
                        Instance<UICoinGroup>.instance.MyChangeShow("ENERGY SHORTAGE");
                        break;
                    }
                    else
                    {
                        Instance<UICoinGroup>.instance.costHeartAnimation();
                        // The 1.5 second delay leaves time for the heart animation before the game
                        // scene loads.
                        Invoke("startGame",1.5f);
                    }
                    
                    
                    // The first paid start ends the tutorial path: the hand is hidden and tutorial
                    // step 11 is reported.
                    if (!GameData.IsFinishTutorial)
                    {
                        Platform.setEnterRealGame();
                        textureTutorialHand.gameObject.SetActiveRecursively(false);
                        Platform.flurryTutorial(11);
                    }

                    if (UIChooseMode.gameMode == GameMode.QUICKPLAY)
                    {
                        Platform.flurryEventQuickPlayStart();
                    }
                    else if(UIChooseMode.gameMode == GameMode.LEVELMODE)
                    {
                        Platform.flurryLevel_Enter(UIChooseLevel.currentSelectLevel);
                    }
                    else
                    {
                        // Remaining modes report the game mode as its integer value.
                        Platform.flurryEventLeaguePlayStart((int)UIChooseMode.gameMode);
                    }
                    break;
                default:
                    // Any button ID not handled above is only logged.
                    LogUtils.Error("not find id: " + id);
                    break;
        }
    }


    void startGame()
    {

        SceneController.loadNextScene(Global.sceneGame);
    }
    /// <summary>
    /// Indices 0 to 4 are always owned; from 5 up the index maps to GameData.IsUnlockClothe[index -
    /// 5], e.g. outfit 11 reads entry 6.
    /// </summary>
    bool IsHaveClothe(int index)
    {
        if (index < 5)
        {
            return true;
        }

        return GameData.IsUnlockClothe[index - 5];
    }

    /// <summary>
    /// The computer's label is refreshed as well, though only the user's index changes after Awake.
    /// </summary>
    void setClotheName()
    {
        labelClotheName_User.text = Global.str_clothe_name[indexOfClothe_User];
        labelClotheName_Com.text = Global.str_clothe_name[indexOfClothe_Com];
    }

   
}
