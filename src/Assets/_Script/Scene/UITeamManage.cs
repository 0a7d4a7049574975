/*
 * Runs the team-management screen. Owned teams appear as a card list in three groups, a coach tab
 * sells random stat boosts, and the action, costume and ball tabs unlock and preview items on a 3D
 * player model. An upgrade page spends currency and cards to raise a team's level. Almost every
 * button goes through handleClick, which is gated by acceptID and dispatches first on ButtonID
 * ranges and then through a switch. The static currentType chooses the page Start opens, and each
 * show method rewrites it. Level-ups run unlock checks, and coroutines count labels up or down
 * toward stored values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITeamManage : Instance<UITeamManage>
{
    /// <summary>
    /// Instantiated only once, by player_showPlayer, when player_User is still null; ojPlayer and
    /// player_User then point at that one instance for the rest of the screen's life.
    /// </summary>
    public GameObject prefabPlayer;

    /// <summary>
    /// One instance per entry is created and attached to the player model. ojHair is index-aligned
    /// with this array, and only the entry that matches the shown member's hair value stays active.
    /// </summary>
    public GameObject[] prefabHair;

    //Sprite
    public UIWidget widgetTeamManage,
        widgetUpgrade,
        widgetUpgrade_Success,
        widgetTeamManage_Team,
        widgetTeamManage_Coach,
        widgetTeamManage_Team_Team,
        widgetTeamManage_Team_BallClotheAction,
        widgetUnlock;
    /// <summary>
    /// Instantiated once for each owned team in Start; the resulting UICard components are
    /// collected in cards.
    /// </summary>
    public GameObject prefabCard;
    public UISprite spriteTag;

    /// <summary>
    /// Tab buttons, index-aligned with labelsInTeamManage. changeClickButtonSprite highlights by
    /// index, and Start's switch uses 0 for team, 1 for coach, 2 for action, 3 for costume and 4
    /// for ball. All of them are hidden while combine mode is active.
    /// </summary>
    public UIButton[] btnsInTeamManage;
    public UILabel[] labelsInTeamManage;
    /// <summary>
    /// Tutorial pointer. It is reparented onto whichever control it should point at, given a local
    /// offset and then passed through MathHelper.fitXPos.
    /// </summary>
    public UITexture spriteHand;
    public UITexture texturePlayerBg;

    //Label
    public UILabel labelCombineTitle, labelCombineCount, labelCount_East, labelCount_West, labelCount_Special;



    //Other
    public UIPanel scroll_team;
    /// <summary>
    /// Its height is collapsed to zero around each scroll-view reset. The team tab then sizes it
    /// from the content bounds, while the action, costume and ball tabs use fixed heights of 720,
    /// 900 and 540.
    /// </summary>
    public UIWidget widgetCollider;
    /// <summary>
    /// Filled once in Start with one card per owned team, and each card knows its team through
    /// indexInTeamData. The list is never rebuilt, so showTeamManage_Team hides cards for teams
    /// that are no longer owned instead of removing them.
    /// </summary>
    public List<UICard> cards = new List<UICard>();

    //TeamManageType_Team
    public UILabel[] labelBallBtns;
    /// <summary>
    /// Cost labels for the item slots. Like the other slot arrays nearby, each is indexed by slot
    /// position 0 to 12 and shared by the action, costume and ball tabs.
    /// </summary>
    public UILabel[] labelBallBtnsCost;
    /// <summary>
    /// The parent of each button is the whole slot object. Tabs switch slots on or off through it:
    /// 11 slots are used for actions, 13 for costumes and 9 for balls.
    /// </summary>
    public UIButton[] spriteBallBtns;
    public UISprite[] spriteBallBtnsLock, spriteBallBtnsCost;
    /// <summary>
    /// Item icons for the slots. Their sprite names are rewritten per tab from a prefix plus slot
    /// number, and the unlock popup copies the icon of the bought slot.
    /// </summary>
    public UISprite[] spriteBallClotheAction;
    /// <summary>
    /// Reparented onto the slot of the equipped ball whenever the ball tab is drawn.
    /// </summary>
    public UISprite spriteEquipedTag;

    //Upgrade Page
    public UICard cardUpgrade, cardUpGrade_Success;
    /// <summary>
    /// Null until the first preview. Code uses a null check on it to decide whether the model must
    /// be built and whether hiding is needed.
    /// </summary>
    public Player player_User;


    /// <summary>
    /// Five labels, one per team member, each filled as player type, colon and shirt number.
    /// </summary>
    public UILabel[] labelNums;
    /// <summary>
    /// Eight-stat arrays. labelValues shows the current level, labelValues_add the gain at the next
    /// level, and labelValues_coach the CoachAdd row of the selected member.
    /// </summary>
    public UILabel[] labelValues, labelValues_add, labelValues_coach;
    public UILabel labelCost, labelType;
    public UISprite spriteCost, spriteTypeTage;
    /// <summary>
    /// Five member selectors. The selected one is drawn white at 0.8 scale and the others grey at
    /// 0.7.
    /// </summary>
    public UISprite[] spriteNums;

    public UIButton btnUpgrade;
    public UIButton btnTeamManage;

    /// <summary>
    /// Copies of labelValues and labelValues_add, filled by team_refreshData before the level
    /// rises. They therefore hold the old values and the pending increase that
    /// upgrade_success_playAddAnimation counts up.
    /// </summary>
    public UILabel[] labelValues_success, labelValues_add_success;
    public UITexture textureEffect;
    public GameObject ojEffect_UpgradeSuccess, ojEffect_UpgradeSuccess_circle;

    //Coach
    public UISprite[] spriteCoin_Coach;
    /// <summary>
    /// Two entries per coach row: index 2*i is the coin purchase and 2*i+1 the gem purchase for
    /// coach i. spriteCoin_Coach uses the same indexing.
    /// </summary>
    public UILabel[] labelCost_Coach;
    /// <summary>
    /// Five rows of eight labels, one row per coach index, mirroring GameData.CoachAdd[row, stat].
    /// </summary>
    public UILabel[] labelAbility1, labelAbility2, labelAbility3, labelAbility4, labelAbility5;

    /// <summary>
    /// Four floating "+n" labels reused on every coach purchase. The display loop in handleClick
    /// takes the next free one for each stat whose gain is above zero.
    /// </summary>
    public UILabel[] labelCoachAdd;

    //Unlock
    public UILabel labelUnlockThing;
    public UISprite spriteUnlockThing;
    public GameObject ojEffect_Unlock;
    public GameObject ojCamera;




    /// <summary>
    /// Backed by a static field, so the selection outlives this component, for example across a
    /// scene reload. It is set to -1 when the team list is shown and to 30 by the action, costume
    /// and ball tabs.
    /// </summary>
    public int currentSelectTeamIndex { get { return selectTeamIndex; } set { selectTeamIndex = value; } }
    private static int selectTeamIndex;
    /// <summary>
    /// Start reads this to choose the page to open, so it can be set before the scene loads. Every
    /// show method overwrites it with its own page.
    /// </summary>
    public static TeamManageType currentType;



    public GameObject prefabBall;
    /// <summary>
    /// Created on first use by the action or ball tab, or by an action preview, and then only shown
    /// or hidden.
    /// </summary>
    private Ball ball;

    public Texture textuerClothe;
    public GameObject ojPlayer;
    public GameObject[] ojHair;
    public GameObject ojHair2, ojHair3;




    public TutorialController tutorial;
    public UIDialog dialog;


    /// <summary>
    /// Last previewed ball index and costume texture index. They are kept so that redrawing a tab
    /// recomputes the model's effect flags by comparing them with 6, 7 and 8 for the ball and with
    /// 17, 16 and 15 for the costume.
    /// </summary>
    public int ballPreEffect;
    public int playerPreEffect;

    //MBMCards
    public bool isInCombineProgress = false;
    /// <summary>
    /// Number of other cards needed to cover the shortfall, computed in the NEXT handler as missing
    /// cards times the team's combine ratio.
    /// </summary>
    public int combineNeedConut;
    public int combineSelectCount;

    public UISprite spriteRightBtnBg;
    public UISprite spriteDotTeam, spriteDotAction, spriteDotClothe, spriteDotBall;

    /// <summary>
    /// Click gate read by handleClick: -1 rejects every click, 0 accepts any click, and a positive
    /// value accepts only the ButtonID with that integer value.
    /// </summary>
    public int acceptID = -1;

    /// <summary>
    /// Eight-stat gain rolled for the current coach purchase. coach_checkAddCoachData may replace
    /// it, then the display loop and the CoachAdd update both read it.
    /// </summary>
    private int[] temCoachAdd;

    /// <summary>
    /// Drops the held references and clears the ball material's main texture before calling the
    /// base OnDestroy. The effect objects are only un-referenced here, not destroyed.
    /// </summary>
    void OnDestroy()
    {

        textuerClothe = null;

        player_User = null;
        ojPlayer = null;
        ojHair = null;

        cards = null;

        if (ball != null)
        {
            ball.renderer.material.mainTexture = null;

            ball = null;
        }

        if (ojEffect_Unlock != null)
        {
            ojEffect_Unlock = null;
        }

        if (ojEffect_UpgradeSuccess != null)
        {
            ojEffect_UpgradeSuccess = null;
        }

        if (ojEffect_UpgradeSuccess_circle != null)
        {
            ojEffect_UpgradeSuccess_circle = null;
        }

        base.OnDestroy();
    }

    void Awake()
    {
        base.Awake();

        // Awake runs before Start on the same object, so the team data is loaded before Start and
        // the show methods index LoadData.teamDatas.
        LoadData.LoadDataInResource();
    }

    /// <summary>
    /// Builds the model on first call, then dresses it as a member of team currentSelectTeamIndex.
    /// Skin, number and hair come from slot data_star-1, so a team with data_star 3 shows member
    /// index 2. isInfomation selects the larger background layout used on the upgrade page.
    /// </summary>
    private void player_showPlayer(bool isInfomation)
    {
        TeamData td = LoadData.teamDatas[currentSelectTeamIndex];
        if (player_User == null)
        {
            ojPlayer = Instantiate(prefabPlayer) as GameObject;
            player_User = ojPlayer.GetComponent<Player>();

            // The unlit shader and the first costume texture are applied only at creation. Later
            // costume previews change the texture through setClothe.
            player_User.getMaterial_Clothe().shader = Shader.Find("Unlit/Texture");
            player_User.setClothe(player_getTexture(1), 1);
            player_User.heightType = HeightType.NORMAL;

            ojHair = new GameObject[prefabHair.Length];
            for (int i = 0; i < prefabHair.Length; i++)
            {
                ojHair[i] = Instantiate(prefabHair[i]) as GameObject;
                // The hair offset is looked up by height type and hair index. Height is forced to
                // NORMAL just before, so the NORMAL row is always the one used here.
                player_User.setHair(ojHair[i].transform, Global.posHairOffset[(int)player_User.heightType][i]);
                ojHair[i].renderer.material.shader = Shader.Find("Unlit/Texture");
            }
        }

        player_User.heightType = HeightType.NORMAL;

        player_User.setSkin(td.data_player_skin[td.data_star - 1]);

        // The shirt number and the texture index for it are both taken from the same member slot;
        // the texture index comes from LoadData.numberTextureIndex keyed by the number value.
        player_User.setNum(td.data_player_number[td.data_star - 1], LoadData.numberTextureIndex[LoadData.teamDatas[currentSelectTeamIndex].data_player_number[LoadData.teamDatas[currentSelectTeamIndex].data_star - 1]]);

        player_User.setEulerAngles(new Vector3(12, 205, 0));
        player_User.setPosition(new Vector3(2.7f * MyScreen.factor, 0.001f, -2.5f));
        player_User.show();

        player_User.playAnimation(AnimationName.player_idle_hand, 1, 0.8f);


        // Hair values are 1-based: a value of 2 activates ojHair[1] and hides the rest, and a
        // value of 0 matches no index, so every hair stays hidden.
        for (int i = 0; i < prefabHair.Length; i++)
        {
            if (td.data_player_hair[td.data_star - 1] - 1 == i)
            {
                ojHair[i].SetActiveRecursively(true);
            }
            else
            {
                ojHair[i].SetActiveRecursively(false);
            }

        }
        // The background is re-shown on every call, because player_hidePlayer turns it off.
        texturePlayerBg.gameObject.SetActiveRecursively(true);
        if (isInfomation)
        {
            texturePlayerBg.transform.localScale = Vector3.one * 1.2f;
            texturePlayerBg.transform.localPosition = new Vector3(304, 6, 0);
        }
        else
        {
            texturePlayerBg.transform.localScale = Vector3.one;
            texturePlayerBg.transform.localPosition = new Vector3(205, -29, 0);
        }


        // Effect flags come from playerPreEffect, so redrawing keeps the effect of the last
        // previewed costume.
        player_User.getEffect(playerPreEffect == 17, playerPreEffect == 16, playerPreEffect == 15);
    }

    private void player_hidePlayer()
    {
        // The model may not exist yet when a page without a preview is shown first; the background
        // is hidden either way.
        if (player_User != null)
        {
            player_User.hide();
        }
        texturePlayerBg.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Loads "Clothe/clothe" followed by the index, so index 7 loads "Clothe/clothe7". The result
    /// is kept in textuerClothe; when no such resource exists, Resources.Load returns null and so
    /// does this method.
    /// </summary>
    private Texture player_getTexture(int index)
    {
        textuerClothe = Resources.Load("Clothe/clothe" + index, typeof(Texture)) as Texture;
        return textuerClothe;
    }


    // Use this for initialization
    private void Start()
    {
        /* team infomation */
        int count_east = 0;
        int count_west = 0;
        int count_special = 0;

        // Team index ranges decide the group: 0 to 14 go under the east label, 15 to 29 under the
        // west label and 30 and up under the special label. Cards sit in five columns, 125 units
        // apart from x = -250, and rows 180 units apart starting 100 below the group label. For
        // example, the sixth east card (count_east 5) lands at x = -250, y = label - 280.
        for (int i = 0; i < Global.TeamCount; i++)
        {
            if (GameHelper.isUserHaveTeam(i))
            {
                GameObject newCard = Instantiate(prefabCard) as GameObject;
                UICard uiCard = newCard.GetComponent<UICard>();
                cards.Add(uiCard);

                uiCard.indexInTeamData = i;

                // Every new card starts unfocused.
                uiCard.OnUnFocus();

                if (i < 15)
                {
                    uiCard.transform.parent = labelCount_East.transform.parent;
                    uiCard.transform.localPosition = new Vector3(-250 + 125 * (count_east % 5), labelCount_East.transform.localPosition.y - 100 - 180 * (count_east / 5), 0);
                    count_east++;
                }
                else if (i < 30)
                {
                    uiCard.transform.parent = labelCount_West.transform.parent;
                    uiCard.transform.localPosition = new Vector3(-250 + 125 * (count_west % 5), labelCount_West.transform.localPosition.y - 100 - 180 * (count_west / 5), 0);
                    count_west++;
                }
                else
                {
                    uiCard.transform.parent = labelCount_Special.transform.parent;
                    uiCard.transform.localPosition = new Vector3(-250 + 125 * (count_special % 5), labelCount_Special.transform.localPosition.y - 100 - 180 * (count_special / 5), 0);
                    count_special++;
                }

                // The scale is reset after reparenting so the card is not scaled by its new
                // parent's transform.
                uiCard.transform.localScale = Vector3.one;
            }
        }

        // The group sizes 15, 15 and 2 are fixed text, matching the index ranges used above.
        labelCount_East.text = count_east + "/15";
        labelCount_West.text = count_west + "/15";
        labelCount_Special.text = count_special + "/2";

        /* team infomation */
        labelCount_West.transform.parent.transform.localPosition = new Vector3(-15f, labelCount_East.transform.parent.transform.localPosition.y - 55 - ((count_east - 1) / 5 + 1) * 180, 0);

        labelCount_Special.transform.parent.transform.localPosition = new Vector3(-15f, labelCount_West.transform.parent.transform.localPosition.y - 55 - ((count_west - 1) / 5 + 1) * 180, 0);



        // The tab index passed to changeClickButtonSprite matches each page. The upgrade page has
        // no tab, so no highlight is set for it.
        switch (currentType)
        {
            case TeamManageType.TEAM:
                showTeamManage_Team(true);
                changeClickButtonSprite(0);
                break;
            case TeamManageType.ACTION:
                showTeamManage_Action(true);
                changeClickButtonSprite(2);
                break;
            case TeamManageType.BALL:
                showTeamManage_Ball(true);
                changeClickButtonSprite(4);
                break;
            case TeamManageType.CLOTHE:
                showTeamManage_Clothe(true);
                changeClickButtonSprite(3);
                break;
            case TeamManageType.COACH:
                showTeamManage_Coach();
                changeClickButtonSprite(1);
                break;
            case TeamManageType.UPGRADE:
                showUpGrade();
                break;
        }


        /*
         * Dot
         * */
        if (currentType != TeamManageType.UPGRADE)
        {
            if (GameData.IsFirstEnterTeam)
            {
                spriteDotTeam.gameObject.SetActiveRecursively(true);
            }
            else
            {
                spriteDotTeam.gameObject.SetActiveRecursively(false);
            }

            if (GameData.IsFirstEnterAction)
            {
                spriteDotAction.gameObject.SetActiveRecursively(true);
            }
            else
            {
                spriteDotAction.gameObject.SetActiveRecursively(false);
            }

            if (GameData.IsFirstEnterClothe)
            {
                spriteDotClothe.gameObject.SetActiveRecursively(true);
            }
            else
            {
                spriteDotClothe.gameObject.SetActiveRecursively(false);
            }

            if (GameData.IsFirstEnterBall)
            {
                spriteDotBall.gameObject.SetActiveRecursively(true);
            }
            else
            {
                spriteDotBall.gameObject.SetActiveRecursively(false);
            }
        }

        Instance<AudioController>.instance.play(AudioType.Music_main);
    }


    void Update()
    {
        /*
         * Handle Back Event
         * */
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            handleBackEvent();
        }

        // Whenever the current clip ends, the dribble loop restarts. After the one-shot idle clip
        // or an action preview, the model therefore returns to dribbling.
        if (player_User != null)
        {
            if (!player_User.IsPlayingAnimation())
            {
                player_User.playAnimation(AnimationName.player_dribble_stay_crossleg, 1, 0.8f);
            }
        }
    }

    /// <summary>
    /// Back is ignored until the tutorial is finished. Otherwise it first closes the coin dialog,
    /// then this screen's dialog (redrawing the current item tab), and only then acts as the
    /// on-screen back button.
    /// </summary>
    private void handleBackEvent()
    {
        if (!GameData.IsFinishTutorial)
        {
            return;
        }

        if (Instance<UICoinGroup>.instance.isDialogShowing())
        {
            Instance<UICoinGroup>.instance.ClickDiaolg_No();
        }
        else if (dialog.gameObject.active)
        {
            dialog.close();

            if (currentType == TeamManageType.ACTION)
            {
                showTeamManage_Action(false);
            }
            else if (currentType == TeamManageType.BALL)
            {
                showTeamManage_Ball(false);
            }
            else if (currentType == TeamManageType.CLOTHE)
            {
                showTeamManage_Clothe(false);
            }
        }
        else
        {
            // Going through handleClick means the acceptID gate also applies to the hardware back
            // key.
            handleClick(ButtonID.BTN_UITEAMMANAGE_BACK);
        }
    }

    /// <summary>
    /// Opens the upgrade page for currentSelectTeamIndex: cost, card type tag, coach bonuses of the
    /// lead member, member selectors, stats and model. Callers must set currentSelectTeamIndex to a
    /// valid team before calling.
    /// </summary>
    public void showUpGrade()
    {
        currentType = TeamManageType.UPGRADE;

        widgetTeamManage.gameObject.SetActiveRecursively(false);

        cardUpgrade.indexInTeamData = currentSelectTeamIndex;
        widgetUpgrade.gameObject.SetActiveRecursively(true);

        cardUpgrade.refreshInfomation();
        cardUpgrade.OnUnFocus();

        /*
         * coin
         */
        if (GameData.TeamLevel[currentSelectTeamIndex] >= 8)
        {
            spriteCost.spriteName = "sprite_coingroup_gem";
        }
        else
        {
            spriteCost.spriteName = "sprite_coingroup_coin";
        }


        // The cost label is only filled for levels 1 to 9 (indices 0 to 8). At level 10 it keeps
        // its previous text, and the upgrade button is swapped out below.
        if (GameData.TeamLevel[currentSelectTeamIndex] - 1 < 9)
        {
            labelCost.text = Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1] + "";
            if ((GameData.TeamLevel[currentSelectTeamIndex] >= 8 && Platform.getGemCount() < Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1])
                || (GameData.TeamLevel[currentSelectTeamIndex] < 8 && Platform.getCoinCount() < Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1]))
            {
                labelCost.color = Color.white;
            }
            else
            {
                labelCost.color = Color.white;
            }
        }

        /*
         * Type
         */
        CardType type = (CardType)(LoadData.teamDatas[currentSelectTeamIndex].data_type - 1);
        if (type == CardType.OFFENSIVE)
        {
            spriteTypeTage.spriteName = "sprite_teammanage_tagOffense";
            labelType.text = "OFFENSIVE";
            labelType.color = Color.red;
        }
        else if (type == CardType.CONTROL)
        {
            spriteTypeTage.spriteName = "sprite_teammanage_tagControl";
            labelType.text = "CONTROL";
            labelType.color = new Color(0, 239.0f / 255, 254.0f / 255, 1);
        }
        else if (type == CardType.BALANCE)
        {
            spriteTypeTage.spriteName = "sprite_teammanage_tagBalance";
            labelType.text = "BALANCE";
            labelType.color = new Color(1, 132.0f / 255, 0, 1);
        }


        // Shows the coach bonus row of the member selected by data_star, the same member the model
        // is dressed as.
        for (int i = 0; i < 8; i++)
        {
            labelValues_coach[i].text = "+" + GameData.CoachAdd[LoadData.teamDatas[currentSelectTeamIndex].data_star - 1, i];
        }

        for (int i = 0; i < 5; i++)
        {
            if (i == LoadData.teamDatas[currentSelectTeamIndex].data_star - 1)
            {
                spriteNums[i].color = Color.white;
                spriteNums[i].transform.localScale = Vector3.one * 0.8f;
            }
            else
            {
                spriteNums[i].color = new Color(0.75f, 0.75f, 0.75f, 1);
                spriteNums[i].transform.localScale = Vector3.one * 0.7f;
            }
        }


        // At level 10 and above the upgrade button is replaced by the team-manage button, and the
        // NEXT handler sends the user to the package screen.
        if (GameData.TeamLevel[cardUpgrade.indexInTeamData] >= 10)
        {
            btnUpgrade.gameObject.SetActiveRecursively(false);
            btnTeamManage.gameObject.SetActiveRecursively(true);
        }
        else
        {
            btnTeamManage.gameObject.SetActiveRecursively(false);
            btnUpgrade.gameObject.SetActiveRecursively(true);
        }

        // Cleared here so the team list shown after this page lays out normally.
        isInCombineProgress = false;
        /*
         * team datas
         */
        team_refreshData();


        /*
         * PLayer
         */
        player_showPlayer(true);

        // Only the model is shown on this page, so a ball left from an item tab is hidden.
        if (ball != null)
        {
            ball.gameObject.SetActiveRecursively(false);
        }

        spriteDotTeam.gameObject.SetActiveRecursively(false);
        spriteDotAction.gameObject.SetActiveRecursively(false);
        spriteDotClothe.gameObject.SetActiveRecursively(false);
        spriteDotBall.gameObject.SetActiveRecursively(false);

        Platform.showFeatureView();
    }

    /// <summary>
    /// Called right after TeamLevel has been incremented. The success card is refreshed at the new
    /// level, while the stat labels still hold the values prepared by team_refreshData and are
    /// animated upward.
    /// </summary>
    public void showUpgrade_Success()
    {
        widgetUpgrade.gameObject.SetActiveRecursively(false);
        widgetUpgrade_Success.gameObject.SetActiveRecursively(true);
        cardUpGrade_Success.indexInTeamData = cardUpgrade.indexInTeamData;
        cardUpGrade_Success.OnUnFocus();
        cardUpGrade_Success.refreshInfomation();
        cardUpGrade_Success.playReduceAnimation();


        cardUpGrade_Success.transform.localScale = Vector3.one * 1.2f;

        // Particle effects are skipped on LOW phones. The main effect is created once and reused.
        // The circle effect is only made for teams found in the rate A or S lists; it is created
        // anew each time and destroyed when the success page is dismissed.
        if (MyScreen.phoneType != PhoneType.LOW)
        {
            if (ojEffect_UpgradeSuccess == null)
            {
                ojEffect_UpgradeSuccess = Instantiate(Resources.Load("Effect/partical_upgradesuccess", typeof(GameObject)) as GameObject) as GameObject;
            }
            ojEffect_UpgradeSuccess.SetActiveRecursively(true);

            if (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), cardUpgrade.indexInTeamData)
                || MathHelper.isArrayHaveNum(GameHelper.getRateSTeam(), cardUpgrade.indexInTeamData))
            {
                // Teams from index 30 up always get the rateS effect; lower teams pick by
                // data_type 1, 2 or 3.
                if (cardUpgrade.indexInTeamData >= 30)
                {
                    ojEffect_UpgradeSuccess_circle = Instantiate(Resources.Load("Effect/partical_team_rateS", typeof(GameObject)) as GameObject) as GameObject;
                }
                else
                {
                    if (LoadData.teamDatas[cardUpgrade.indexInTeamData].data_type == 1)
                    {
                        ojEffect_UpgradeSuccess_circle = Instantiate(Resources.Load("Effect/partical_team_offense", typeof(GameObject)) as GameObject) as GameObject;
                    }
                    else if (LoadData.teamDatas[cardUpgrade.indexInTeamData].data_type == 2)
                    {
                        ojEffect_UpgradeSuccess_circle = Instantiate(Resources.Load("Effect/partical_team_control", typeof(GameObject)) as GameObject) as GameObject;
                    }
                    else if (LoadData.teamDatas[cardUpgrade.indexInTeamData].data_type == 3)
                    {
                        ojEffect_UpgradeSuccess_circle = Instantiate(Resources.Load("Effect/partical_team_balance", typeof(GameObject)) as GameObject) as GameObject;
                    }
                }

                // The x offset and x scale are multiplied by MyScreen.factor, the same factor used
                // for the model's position, so the effect follows screen width.
                ojEffect_UpgradeSuccess_circle.transform.position = new Vector3(-1.16f * MyScreen.factor, 1.162f, -1.63f);
                ojEffect_UpgradeSuccess_circle.transform.localScale = new Vector3(1.1f * MyScreen.factor, 1, 1);


                ojEffect_UpgradeSuccess_circle.SetActiveRecursively(true);
            }
        }


        // The tint of textureEffect follows the same split: special teams get one fixed colour,
        // and the others are coloured by data_type.
        if (cardUpgrade.indexInTeamData >= 30)
        {
            textureEffect.color = new Color(236.0f / 255, 119.0f / 255, 1, 1);
        }
        else
        {
            if (LoadData.teamDatas[cardUpgrade.indexInTeamData].data_type == 1)
            {
                textureEffect.color = new Color(1, 43.0f / 255, 57.0f / 255, 1);
            }
            else if (LoadData.teamDatas[cardUpgrade.indexInTeamData].data_type == 2)
            {
                textureEffect.color = new Color(131.0f / 255, 242.0f / 255, 1, 1);
            }
            else if (LoadData.teamDatas[cardUpgrade.indexInTeamData].data_type == 3)
            {
                textureEffect.color = new Color(1, 175.0f / 255, 105.0f / 255, 1);
            }
        }


        player_hidePlayer();

        // Stats with no gain are hidden so only rising stats stay visible while the counter runs.
        for (int i = 0; i < 8; i++)
        {
            if (labelValues_add_success[i].text == "+0")
            {
                labelValues_add_success[i].gameObject.SetActiveRecursively(false);
            }
        }

        StartCoroutine(upgrade_success_playAddAnimation());



        Instance<AudioController>.instance.play(AudioType.Sound_levelup);

        Platform.closeFeatureView();
    }

    /// <summary>
    /// Redraws the card list on every call, because ownership and combine mode can change between
    /// calls. isResetScroll also resets the scroll view and runs the tutorial pointer step.
    /// </summary>
    public void showTeamManage_Team(bool isResetScroll)
    {
        currentType = TeamManageType.TEAM;

        widgetTeamManage.gameObject.SetActiveRecursively(true);
        widgetUpgrade.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Coach.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Team.gameObject.SetActiveRecursively(true);
        widgetTeamManage_Team_BallClotheAction.gameObject.SetActiveRecursively(false);
        widgetUpgrade_Success.gameObject.SetActiveRecursively(false);

        changeClickButtonSprite(0);
        spriteHand.gameObject.SetActiveRecursively(false);

        texturePlayerBg.gameObject.SetActiveRecursively(false);




        /*
         * MBM Cards
         * */
        if (isInCombineProgress)
        {
            btnUpgrade.gameObject.SetActiveRecursively(true);
            btnTeamManage.gameObject.SetActiveRecursively(false);
        }
        else
        {
            btnUpgrade.gameObject.SetActiveRecursively(false);
            btnTeamManage.gameObject.SetActiveRecursively(true);
        }


        int count_east = 0;
        int count_west = 0;
        int count_special = 0;
        // Same layout as in Start. In combine mode the target team's card is hidden and left out
        // of the counts, and cards of teams no longer owned are hidden.
        for (int i = 0; i < cards.Count; i++)
        {
            if (isInCombineProgress && cards[i].indexInTeamData == currentSelectTeamIndex)
            {
                cards[i].gameObject.SetActiveRecursively(false);
            }
            else
            {
                if (GameHelper.isUserHaveTeam(cards[i].indexInTeamData))
                {
                    if (cards[i].indexInTeamData < 15)
                    {
                        cards[i].transform.localPosition = new Vector3(-250 + 125 * (count_east % 5), labelCount_East.transform.localPosition.y - 100 - 180 * (count_east / 5), 0);
                        count_east++;
                    }
                    else if (cards[i].indexInTeamData < 30)
                    {
                        cards[i].transform.localPosition = new Vector3(-250 + 125 * (count_west % 5), labelCount_West.transform.localPosition.y - 100 - 180 * (count_west / 5), 0);
                        count_west++;
                    }
                    else
                    {
                        cards[i].transform.localPosition = new Vector3(-250 + 125 * (count_special % 5), labelCount_Special.transform.localPosition.y - 100 - 180 * (count_special / 5), 0);
                        count_special++;
                    }
                }
                else
                {
                    cards[i].gameObject.SetActiveRecursively(false);
                }

                cards[i].OnUnFocus();
            }
        }
        labelCount_East.text = count_east + "/15";
        labelCount_West.text = count_west + "/15";
        labelCount_Special.text = count_special + "/2";
        /* team infomation */
        labelCount_West.transform.parent.transform.localPosition = new Vector3(-15f, labelCount_East.transform.parent.transform.localPosition.y - 55 - ((count_east - 1) / 5 + 1) * 180, 0);

        labelCount_Special.transform.parent.transform.localPosition = new Vector3(-15f, labelCount_West.transform.parent.transform.localPosition.y - 55 - ((count_west - 1) / 5 + 1) * 180, 0);



        // -1 marks that no team is selected; the item tabs replace it with 30 before dressing the
        // model.
        currentSelectTeamIndex = -1;
        spriteTag.gameObject.SetActiveRecursively(false);

        player_hidePlayer();


        if (isResetScroll)
        {
            // Tutorial step: input is restricted to id 41, and the pointer is placed on tab button
            // 1, which is the coach tab.
            if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
            {
                setAcceptID(41);
                spriteHand.transform.parent = btnsInTeamManage[1].transform;
                spriteHand.gameObject.SetActiveRecursively(true);
                spriteHand.transform.localPosition = new Vector3(30, -20, 0);
                MathHelper.fitXPos(spriteHand);


                Platform.flurryTutorial(14);
            }


            // scroll_team is briefly reparented under this transform so its local scale can be
            // checked against this root. If x and y scale differ by more than 0.001, the scale is
            // reset to one and the clip width is multiplied by MyScreen.factor to make up for it.
            // The original parent is then restored.
            Transform parent = scroll_team.transform.parent;
            scroll_team.transform.parent = transform;

            if (Mathf.Abs(scroll_team.transform.localScale.x - scroll_team.transform.localScale.y) > 0.001f)
            {
                scroll_team.transform.localScale = Vector3.one;
                scroll_team.baseClipRegion = new Vector4(scroll_team.baseClipRegion.x, scroll_team.baseClipRegion.y, scroll_team.baseClipRegion.z * MyScreen.factor, scroll_team.baseClipRegion.w);
            }


            scroll_team.transform.parent = parent;

            UIScrollView uiscr = scroll_team.GetComponent<UIScrollView>();

            // The collider is collapsed before ResetPosition, then resized to the content bounds
            // plus 20.
            widgetCollider.height = 0;
            uiscr.ResetPosition();
            widgetCollider.height = (int)uiscr.bounds.size.y + 20;

        }


        labelCombineCount.gameObject.SetActiveRecursively(false);
        labelCombineTitle.gameObject.SetActiveRecursively(false);



        Platform.showFeatureView();


        // One-time help shown after the tutorial: a close-only dialog and the pointer on the first
        // card. The flag is cleared first, so the dialog does not return. This step reads
        // cards[0], so at least one team must be owned.
        if (GameData.IsFinishTutorial && GameData.IsFirstEnterTeam)
        {
            GameData.IsFirstEnterTeam = false;
			dialog.show ();
			dialog.showCloseOnly ();
            dialog.setContent("You can check all your team information or upgrade your team here. I think you should upgrade a team first.");
            dialog.setTitle("UPGRADE YOUR TEAM!");

            spriteHand.transform.parent = cards[0].transform;
            spriteHand.gameObject.SetActiveRecursively(true);
            spriteHand.transform.localPosition = new Vector3(20, -10, 0);
            MathHelper.fitXPos(spriteHand);
            spriteDotTeam.gameObject.SetActiveRecursively(false);
        }
        if (GameData.IsFirstEnterTeam)
        {
            spriteDotTeam.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotTeam.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterAction)
        {
            spriteDotAction.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotAction.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterClothe)
        {
            spriteDotClothe.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotClothe.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterBall)
        {
            spriteDotBall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotBall.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Coach page: fills the five coach rows from GameData.CoachAdd, hides the floating gain labels
    /// and marks maxed rows. The model is hidden because this page shows no preview.
    /// </summary>
    private void showTeamManage_Coach()
    {
        currentType = TeamManageType.COACH;

        widgetTeamManage.gameObject.SetActiveRecursively(true);
        widgetUpgrade.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Team.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Coach.gameObject.SetActiveRecursively(true);
        spriteTag.gameObject.SetActiveRecursively(false);
        widgetUpgrade_Success.gameObject.SetActiveRecursively(false);
        spriteHand.gameObject.SetActiveRecursively(false);

        // Row r of CoachAdd feeds labelAbility(r+1); all five rows have eight stats.
        for (int i = 0; i < 8; i++)
        {
            labelAbility1[i].text = GameData.CoachAdd[0, i] + "";
            labelAbility2[i].text = GameData.CoachAdd[1, i] + "";
            labelAbility3[i].text = GameData.CoachAdd[2, i] + "";
            labelAbility4[i].text = GameData.CoachAdd[3, i] + "";
            labelAbility5[i].text = GameData.CoachAdd[4, i] + "";
        }
        for (int i = 0; i < 4; i++)
        {
            labelCoachAdd[i].gameObject.SetActiveRecursively(false);
        }

        // A maxed coach shows MAX on both its coin and gem labels, centred at x = 0, with the coin
        // icons hidden. Rows that are not maxed are left unchanged here.
        for (int i = 0; i < 5; i++)
        {
            if (coach_IsMax(i))
            {
                labelCost_Coach[2 * i].text = "MAX";
                labelCost_Coach[2 * i].transform.localPosition = MathHelper.setX(labelCost_Coach[2 * i].transform.localPosition, 0);
                spriteCoin_Coach[2 * i].gameObject.SetActiveRecursively(false);

                labelCost_Coach[2 * i + 1].text = "MAX";
                labelCost_Coach[2 * i + 1].transform.localPosition = MathHelper.setX(labelCost_Coach[2 * i + 1].transform.localPosition, 0);
                spriteCoin_Coach[2 * i + 1].gameObject.SetActiveRecursively(false);
            }
        }


        labelCombineCount.gameObject.SetActiveRecursively(false);
        labelCombineTitle.gameObject.SetActiveRecursively(false);



        player_hidePlayer();
        Platform.showFeatureView();

        if (GameData.IsFirstEnterTeam)
        {
            spriteDotTeam.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotTeam.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterAction)
        {
            spriteDotAction.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotAction.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterClothe)
        {
            spriteDotClothe.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotClothe.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterBall)
        {
            spriteDotBall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotBall.gameObject.SetActiveRecursively(false);
        }


        btnUpgrade.gameObject.SetActiveRecursively(false);
        btnTeamManage.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Action tab: dresses the model as team 30's member, gives it the ball, and draws 11 action
    /// slots as owned, level-locked or for sale.
    /// </summary>
    private void showTeamManage_Action(bool isResetScroll)
    {
        currentType = TeamManageType.ACTION;

        widgetTeamManage.gameObject.SetActiveRecursively(true);
        widgetUpgrade.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Coach.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Team.gameObject.SetActiveRecursively(true);
        widgetTeamManage_Team_Team.gameObject.SetActiveRecursively(false);
        widgetUpgrade_Success.gameObject.SetActiveRecursively(false);

        spriteTag.gameObject.SetActiveRecursively(false);
        spriteHand.gameObject.SetActiveRecursively(false);

        // The item tabs always dress the preview model with team index 30's data.
        currentSelectTeamIndex = 30;
        player_showPlayer(false);
        // This position overrides the one player_showPlayer just set.
        player_User.setPosition(new Vector3(4.72f * MyScreen.factor, -0.6f, 6));

        // The ball is made once; getBallInHand is only called at creation.
        if (ball == null)
        {
            GameObject newBall = Instantiate(prefabBall) as GameObject;
            ball = newBall.GetComponent<Ball>();

            player_User.getBallInHand();

            ball.renderer.material.shader = Shader.Find("Unlit/Texture");
        }
        ball.gameObject.SetActiveRecursively(true);
        // The effect flags come from ballPreEffect, so the ball shown matches the last previewed
        // ball.
        ball.getEffect(ballPreEffect == 6, ballPreEffect == 7, ballPreEffect == 8);


        player_User.playAnimation(AnimationName.player_dribble_stay_crossleg, 1, 0.8f);



        spriteEquipedTag.gameObject.SetActiveRecursively(false);
        // Only the first 11 of the 13 slots are used for actions; the rest are switched off
        // through their parent.
        for (int i = 0; i < 13; i++)
        {
            if (i < 11)
            {
                spriteBallBtns[i].transform.parent.gameObject.SetActiveRecursively(true);
                spriteBallClotheAction[i].spriteName = "sprite_teammanage_action" + (i + 1);
                spriteBallClotheAction[i].transform.localPosition = new Vector3(0, 10, 0);
                spriteBallClotheAction[i].MakePixelPerfect();
                spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";

                if (GameData.IsUnlockAction[i])
                {
                    labelBallBtns[i].text = "OWNED";
                    spriteBallBtnsLock[i].gameObject.SetActiveRecursively(false);
                    spriteBallBtns[i].defaultColor = Color.white;
                    spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);
                    spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";

                }
                else
                {
                    // Locked slots 0 to 3 are unlocked by level only: slots 0 and 1 read level 2
                    // and 3 (i + 2), and slots 2 and 3 read level 9 and 10 (i + 7). Slots 4 and up
                    // are for sale at cost_teammanage_action[i - 4], with gems for slots 7 to 10
                    // and coins below.
                    if (i < 4)
                    {
                        spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);

                        if (i < 2)
                        {
                            labelBallBtns[i].text = "LEVEL " + (i + 2) + " TO UNLOCK";
                        }
                        else
                        {
                            labelBallBtns[i].text = "LEVEL " + (i + 7) + " TO UNLOCK";
                        }
                        spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";
                        spriteBallBtns[i].defaultColor = new Color(0.75f, 0.75f, 0.75f, 1);
                    }
                    else
                    {
                        labelBallBtns[i].text = "UNLOCK";
                        spriteBallBtnsCost[i].gameObject.SetActiveRecursively(true);
                        labelBallBtnsCost[i].text = Global.cost_teammanage_action[i - 4] + "";

                        if (i > 6)
                        {
                            spriteBallBtnsCost[i].spriteName = "sprite_coingroup_gem";
                        }
                        else
                        {
                            spriteBallBtnsCost[i].spriteName = "sprite_coingroup_coin";
                        }

                        spriteBallBtns[i].normalSprite = "sprite_teammanage_btn1";
                        spriteBallBtns[i].defaultColor = Color.white;
                    }

                    spriteBallBtnsLock[i].gameObject.SetActiveRecursively(true);
                }
            }
            else
            {
                spriteBallBtns[i].transform.parent.gameObject.SetActiveRecursively(false);
            }
        }



        // Same scroll reset as the team tab, but the collider gets a fixed height of 720 instead
        // of the content bounds.
        if (isResetScroll)
        {
            Transform parent = scroll_team.transform.parent;
            scroll_team.transform.parent = transform;
            if (Mathf.Abs(scroll_team.transform.localScale.x - scroll_team.transform.localScale.y) > 0.001f)
            {
                scroll_team.transform.localScale = Vector3.one;
                scroll_team.baseClipRegion = new Vector4(scroll_team.baseClipRegion.x, scroll_team.baseClipRegion.y, scroll_team.baseClipRegion.z * MyScreen.factor, scroll_team.baseClipRegion.w);
            }
            scroll_team.transform.parent = parent;

            UIScrollView uiscr = scroll_team.GetComponent<UIScrollView>();

            widgetCollider.height = 0;
            uiscr.ResetPosition();
            widgetCollider.height = 720;

            // ResetPosition is called a second time, after the collider has its final height.
            scroll_team.GetComponent<UIScrollView>().ResetPosition();
        }



        spriteEquipedTag.gameObject.SetActiveRecursively(false);
        labelCombineCount.gameObject.SetActiveRecursively(false);
        labelCombineTitle.gameObject.SetActiveRecursively(false);



        Platform.showFeatureView();

        // One-time help dialog for this tab. It places the pointer on the first slot and hides the
        // model while the dialog is open; the flag is cleared so it shows only once.
        if (GameData.IsFinishTutorial && GameData.IsFirstEnterAction)
        {
            GameData.IsFirstEnterAction = false;
            dialog.show();
            dialog.showCloseOnly();
            dialog.setContent("There are many classical basketball actions. You can unlock them by upgrade your team or cost some coins. Once you unlock it, your player will use it in the matches.");
            dialog.setTitle("ACTION");

            spriteHand.transform.parent = spriteBallClotheAction[0].transform;
            spriteHand.gameObject.SetActiveRecursively(true);
            spriteHand.transform.localPosition = new Vector3(20, -10, 0);
            MathHelper.fitXPos(spriteHand);

            player_hidePlayer();

            spriteDotAction.gameObject.SetActiveRecursively(false);
        }


        if (GameData.IsFirstEnterTeam)
        {
            spriteDotTeam.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotTeam.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterAction)
        {
            spriteDotAction.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotAction.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterClothe)
        {
            spriteDotClothe.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotClothe.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterBall)
        {
            spriteDotBall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotBall.gameObject.SetActiveRecursively(false);
        }


        btnUpgrade.gameObject.SetActiveRecursively(false);
        btnTeamManage.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Costume tab: same model setup as the action tab, but without the ball, and all 13 slots are
    /// drawn.
    /// </summary>
    private void showTeamManage_Clothe(bool isResetScroll)
    {
        currentType = TeamManageType.CLOTHE;

        widgetTeamManage.gameObject.SetActiveRecursively(true);
        widgetUpgrade.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Coach.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Team.gameObject.SetActiveRecursively(true);
        widgetTeamManage_Team_Team.gameObject.SetActiveRecursively(false);
        widgetUpgrade_Success.gameObject.SetActiveRecursively(false);

        spriteTag.gameObject.SetActiveRecursively(false);
        spriteHand.gameObject.SetActiveRecursively(false);

        currentSelectTeamIndex = 30;
        player_showPlayer(false);
        player_User.setPosition(new Vector3(2f * MyScreen.factor, -0.15f, -2));

        if (ball != null)
        {
            ball.gameObject.SetActiveRecursively(false);
        }

        for (int i = 0; i < 13; i++)
        {

            spriteBallBtns[i].transform.parent.gameObject.SetActiveRecursively(true);
            spriteBallClotheAction[i].spriteName = "sprite_teammanage_clothe" + (i + 1);
            spriteBallClotheAction[i].transform.localPosition = new Vector3(0, 10, 0);
            spriteBallClotheAction[i].MakePixelPerfect();
            spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";

            if (GameData.IsUnlockClothe[i])
            {
                labelBallBtns[i].text = "OWNED";
                spriteBallBtnsLock[i].gameObject.SetActiveRecursively(false);
                spriteBallBtns[i].defaultColor = Color.white;
                spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);
                spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";
            }
            else
            {
                // Locked slots 0 to 4 are level-gated at (i + 1) * 2, that is levels 2, 4, 6, 8
                // and 10. Slots 5 and up cost cost_teammanage_clothe[i - 5], paid in gems for
                // slots 10 to 12 and in coins for the others.
                if (i < 5)
                {
                    spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);
                    labelBallBtns[i].text = "LEVEL " + ((i + 1) * 2) + " TO UNLOCK";
                    spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";
                    spriteBallBtns[i].defaultColor = new Color(0.75f, 0.75f, 0.75f, 1);
                }
                else
                {
                    labelBallBtns[i].text = "UNLOCK";
                    spriteBallBtnsCost[i].gameObject.SetActiveRecursively(true);
                    labelBallBtnsCost[i].text = Global.cost_teammanage_clothe[i - 5] + "";

                    if (i > 9)
                    {
                        spriteBallBtnsCost[i].spriteName = "sprite_coingroup_gem";
                    }
                    else
                    {
                        spriteBallBtnsCost[i].spriteName = "sprite_coingroup_coin";
                    }

                    spriteBallBtns[i].normalSprite = "sprite_teammanage_btn1";
                    spriteBallBtns[i].defaultColor = Color.white;
                }

                spriteBallBtnsLock[i].gameObject.SetActiveRecursively(true);
            }
        }


        // Same scroll reset, with a fixed collider height of 900.
        if (isResetScroll)
        {
            Transform parent = scroll_team.transform.parent;
            scroll_team.transform.parent = transform;
            if (Mathf.Abs(scroll_team.transform.localScale.x - scroll_team.transform.localScale.y) > 0.001f)
            {
                scroll_team.transform.localScale = Vector3.one;
                scroll_team.baseClipRegion = new Vector4(scroll_team.baseClipRegion.x, scroll_team.baseClipRegion.y, scroll_team.baseClipRegion.z * MyScreen.factor, scroll_team.baseClipRegion.w);
            }
            scroll_team.transform.parent = parent;

            UIScrollView uiscr = scroll_team.GetComponent<UIScrollView>();

            widgetCollider.height = 0;
            uiscr.ResetPosition();
            widgetCollider.height = 900;

            scroll_team.GetComponent<UIScrollView>().ResetPosition();
        }



        spriteEquipedTag.gameObject.SetActiveRecursively(false);
        labelCombineCount.gameObject.SetActiveRecursively(false);
        labelCombineTitle.gameObject.SetActiveRecursively(false);



        Platform.showFeatureView();


        if (GameData.IsFinishTutorial && GameData.IsFirstEnterClothe)
        {
            GameData.IsFirstEnterClothe = false;
			dialog.show ();
            dialog.showCloseOnly ();
            dialog.setContent("You can unlock these unique costume by upgrade your team or cost some coins. Once you unlock it, you can select them before the match. Tap the icon to try it on!");
            dialog.setTitle("COSTUME");

            // The pointer goes onto the first costume slot, and the model is hidden while the help
            // dialog is open.
            spriteHand.transform.parent = spriteBallClotheAction[0].transform;
            spriteHand.gameObject.SetActiveRecursively(true);
            spriteHand.transform.localPosition = new Vector3(20, -10, 0);
            MathHelper.fitXPos(spriteHand);

            player_hidePlayer();

            spriteDotClothe.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterTeam)
        {
            spriteDotTeam.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotTeam.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterAction)
        {
            spriteDotAction.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotAction.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterClothe)
        {
            spriteDotClothe.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotClothe.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterBall)
        {
            spriteDotBall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotBall.gameObject.SetActiveRecursively(false);
        }


        btnUpgrade.gameObject.SetActiveRecursively(false);
        btnTeamManage.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Ball tab: the model dribbles the ball, and nine ball slots are drawn with the equipped ball
    /// taking priority over owned or locked states.
    /// </summary>
    private void showTeamManage_Ball(bool isResetScroll)
    {
        currentType = TeamManageType.BALL;

        widgetTeamManage.gameObject.SetActiveRecursively(true);

        widgetUpgrade.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Coach.gameObject.SetActiveRecursively(false);
        widgetTeamManage_Team.gameObject.SetActiveRecursively(true);
        widgetTeamManage_Team_Team.gameObject.SetActiveRecursively(false);
        widgetUpgrade_Success.gameObject.SetActiveRecursively(false);

        spriteTag.gameObject.SetActiveRecursively(false);
        spriteHand.gameObject.SetActiveRecursively(false);

        currentSelectTeamIndex = 30;
        player_showPlayer(false);
        player_User.setPosition(new Vector3(2f * MyScreen.factor, -0.15f, -2));
        if (ball == null)
        {
            GameObject newBall = Instantiate(prefabBall) as GameObject;
            ball = newBall.GetComponent<Ball>();

            player_User.getBallInHand();

            ball.renderer.material.shader = Shader.Find("Unlit/Texture");
        }
        player_User.playAnimation(AnimationName.player_dribble_stay_crossleg, 1, 0.8f);
        ball.gameObject.SetActiveRecursively(true);
        ball.getEffect(ballPreEffect == 6, ballPreEffect == 7, ballPreEffect == 8);

        for (int i = 0; i < 13; i++)
        {
            if (i < 9)
            {
                spriteBallBtns[i].transform.parent.gameObject.SetActiveRecursively(true);

                spriteBallClotheAction[i].spriteName = "sprite_teammanage_ball" + (i + 1);
                spriteBallClotheAction[i].transform.localPosition = new Vector3(0, -8, 0);
                spriteBallClotheAction[i].MakePixelPerfect();

                // The equipped ball gets the btn4 sprite and the equip tag, whatever its unlock
                // flag says.
                if (i == GameData.indexOfUseingBall)
                {
                    labelBallBtns[i].text = "EQUIPED";
                    spriteBallBtnsLock[i].gameObject.SetActiveRecursively(false);

                    spriteEquipedTag.transform.parent = spriteBallBtns[i].transform.parent;
                    spriteEquipedTag.transform.localPosition = new Vector3(-35, 58, 0);

                    spriteBallBtns[i].normalSprite = "sprite_teammanage_btn4";
                    spriteBallBtns[i].defaultColor = Color.white;
                    spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);
                }
                else
                {
                    spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";
                    if (GameData.IsUnlockBall[i])
                    {
                        labelBallBtns[i].text = "OWNED";
                        spriteBallBtnsLock[i].gameObject.SetActiveRecursively(false);
                        spriteBallBtns[i].defaultColor = Color.white;
                        spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);
                        spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";
                    }
                    else
                    {
                        // Locked balls 0 to 2 are level-gated at (i - 1) * 4 + 5, that is levels
                        // 1, 5 and 9. Balls 3 and up cost cost_teammanage_ball[i - 3], paid in
                        // gems for balls 6 to 8 and in coins for the others.
                        if (i < 3)
                        {
                            spriteBallBtnsCost[i].gameObject.SetActiveRecursively(false);
                            labelBallBtns[i].text = "LEVEL " + ((i - 1) * 4 + 5) + " TO UNLOCK";
                            spriteBallBtns[i].normalSprite = "sprite_teammanage_btn3";
                            spriteBallBtns[i].defaultColor = new Color(0.75f, 0.75f, 0.75f, 1);
                        }
                        else
                        {
                            labelBallBtns[i].text = "UNLOCK";
                            spriteBallBtnsCost[i].gameObject.SetActiveRecursively(true);
                            labelBallBtnsCost[i].text = Global.cost_teammanage_ball[i - 3] + "";

                            if (i > 5)
                            {
                                spriteBallBtnsCost[i].spriteName = "sprite_coingroup_gem";
                            }
                            else
                            {
                                spriteBallBtnsCost[i].spriteName = "sprite_coingroup_coin";
                            }

                            
                            spriteBallBtns[i].normalSprite = "sprite_teammanage_btn1";
                            spriteBallBtns[i].defaultColor = Color.white;
                        }

                        spriteBallBtnsLock[i].gameObject.SetActiveRecursively(true);
                    }
                }
            }
            else
            {
                spriteBallBtns[i].transform.parent.gameObject.SetActiveRecursively(false);
            }
        }

        // Same scroll reset, with a fixed collider height of 540.
        if (isResetScroll)
        {
            Transform parent = scroll_team.transform.parent;
            scroll_team.transform.parent = transform;
            if (Mathf.Abs(scroll_team.transform.localScale.x - scroll_team.transform.localScale.y) > 0.001f)
            {
                scroll_team.transform.localScale = Vector3.one;
                scroll_team.baseClipRegion = new Vector4(scroll_team.baseClipRegion.x, scroll_team.baseClipRegion.y, scroll_team.baseClipRegion.z * MyScreen.factor, scroll_team.baseClipRegion.w);
            }
            scroll_team.transform.parent = parent;

            UIScrollView uiscr = scroll_team.GetComponent<UIScrollView>();

            widgetCollider.height = 0;
            uiscr.ResetPosition();
            widgetCollider.height = 540;

            scroll_team.GetComponent<UIScrollView>().ResetPosition();

            // The equip tag is only switched on here. A redraw with isResetScroll false moves the
            // tag but leaves its active state as it was.
            spriteEquipedTag.gameObject.SetActiveRecursively(true);
        }



        labelCombineCount.gameObject.SetActiveRecursively(false);
        labelCombineTitle.gameObject.SetActiveRecursively(false);



        Platform.showFeatureView();
        if (GameData.IsFinishTutorial && GameData.IsFirstEnterBall)
        {
            GameData.IsFirstEnterBall = false;
            dialog.show();
            dialog.showCloseOnly();
            dialog.setContent("You can unlock these colorful basketball by upgrade your team or cost some coins. Once you unlock it, you can equip them here. Tap the icon to try these balls!");
            dialog.setTitle("BASKETBALL");

            // The help pointer sits on ball slot 2.
            spriteHand.transform.parent = spriteBallClotheAction[2].transform;
            spriteHand.gameObject.SetActiveRecursively(true);
            spriteHand.transform.localPosition = new Vector3(20, -10, 0);
            MathHelper.fitXPos(spriteHand);

            player_hidePlayer();

            spriteDotBall.gameObject.SetActiveRecursively(false);
        }


        if (GameData.IsFirstEnterTeam)
        {
            spriteDotTeam.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotTeam.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterAction)
        {
            spriteDotAction.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotAction.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterClothe)
        {
            spriteDotClothe.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotClothe.gameObject.SetActiveRecursively(false);
        }

        if (GameData.IsFirstEnterBall)
        {
            spriteDotBall.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDotBall.gameObject.SetActiveRecursively(false);
        }

        btnUpgrade.gameObject.SetActiveRecursively(false);
        btnTeamManage.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Shows the unlock popup. The effect and its camera are shown only on phones that are not LOW.
    /// The UI camera depth is raised by 2, which hideUnlock undoes, so the two calls must come in
    /// pairs.
    /// </summary>
    public void showUnlock()
    {
        widgetUnlock.gameObject.SetActiveRecursively(true);


        if (MyScreen.phoneType != PhoneType.LOW)
        {
            if (ojEffect_Unlock == null)
            {
                ojEffect_Unlock = Instantiate(Resources.Load("Effect/partical_unlock", typeof(GameObject)) as GameObject) as GameObject;
            }
            ojEffect_Unlock.SetActiveRecursively(true);
            ojCamera.gameObject.SetActiveRecursively(true);
        }

        Instance<AudioController>.instance.play(AudioType.Sound_unlock);

        UICamera.mainCamera.depth += 2;

        Platform.closeFeatureView();
    }

    /// <summary>
    /// Closes the popup and redraws the current item tab, so the newly bought slot now shows OWNED.
    /// </summary>
    public void hideUnlock()
    {
        widgetUnlock.gameObject.SetActiveRecursively(false);
        if (currentType == TeamManageType.ACTION)
        {
            showTeamManage_Action(false);
        }
        else if (currentType == TeamManageType.CLOTHE)
        {
            showTeamManage_Clothe(false);
        }
        else if (currentType == TeamManageType.BALL)
        {
            showTeamManage_Ball(false);
        }

        // ojCamera is only hidden when the effect exists, which matches showUnlock showing it only
        // together with the effect.
        if (ojEffect_Unlock != null)
        {
            ojEffect_Unlock.SetActiveRecursively(false);
            ojCamera.gameObject.SetActiveRecursively(false);
        }

        UICamera.mainCamera.depth -= 2;

        Platform.showFeatureView();
    }

    public void setAcceptID(int id)
    {
        acceptID = id;
    }

    /// <summary>
    /// Central click handler. It checks the acceptID gate first, then dispatches coach training,
    /// member selectors, item buy slots and item preview icons by ButtonID range, and passes the
    /// remaining buttons to a switch.
    /// </summary>
    public void handleClick(ButtonID id)
    {
        if (acceptID < 0)
        {
            return;
        }
        else if (acceptID > 0)
        {
            if ((int)id != acceptID)
            {
                return;
            }
        }


        // Coach purchase: j = id - TRAINING1, j / 2 is the coach row and j % 2 chooses coins
        // (even) or gems (odd). For example, j = 5 buys a gem boost for coach row 2.
        if ((int)id >= (int)ButtonID.BTN_UITEAMMANAGE_TRAINING1 && (int)id <= (int)ButtonID.BTN_UITEAMMANAGE_TRAINING10)
        {
            if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
            {
                spriteHand.gameObject.SetActiveRecursively(false);

                setAcceptID(-1);
            }

            int j = (int)id - (int)ButtonID.BTN_UITEAMMANAGE_TRAINING1;
            // Clicks on a maxed coach do nothing and cost nothing.
            if (coach_IsMax(j / 2))
            {
                return;
            }

            // cost() both charges and reports whether the balance was enough: 300 coins for even j
            // and 3 gems for odd j.
            bool isEnough = false;
            if(j % 2 == 0){
                isEnough = Instance<UICoinGroup>.instance.cost(300, CoinType.COIN);
            }else{
                isEnough = Instance<UICoinGroup>.instance.cost(3, CoinType.GEM);
            }
				
            if (!isEnough)
            {
                if (j % 2 == 0)
                {
                    Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                }
                else
                {
                    Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                }
                return;
            }

            // Rolls the gain, with the gem flag set for odd j, then rerolls until no stat would
            // pass 25.
            temCoachAdd = GameHelper.getCoachAdd(j % 2 == 1);

            coach_checkAddCoachData(j / 2, j % 2);
            /*
	        * 隐藏 属性
	        * */
            for (int i = 0; i < 4; i++)
            {
                labelCoachAdd[i].gameObject.SetActiveRecursively(false);
                labelCoachAdd[i].text = "+0";
                labelCoachAdd[i].GetComponent<TweenAlpha>().enabled = false;
            }


            /*
	        * 显示 属性
	        * */
            int count = 0;
            // Each stat with a gain above zero takes the next free floating label, placed 25 units
            // right of that stat's label in the coach row. For example, j = 3 uses the
            // labelAbility2 row.
            for (int i = 0; i < temCoachAdd.Length; i++)
            {
                if (temCoachAdd[i] > 0)
                {
                    labelCoachAdd[count].gameObject.SetActiveRecursively(true);
                    labelCoachAdd[count].color = new Color(labelCoachAdd[count].color.r, labelCoachAdd[count].color.g, labelCoachAdd[count].color.b, 1);
                    labelCoachAdd[count].text = "+" + temCoachAdd[i];
                    labelCoachAdd[count].transform.parent = coach_getWhichPlayerLabel(j)[i].transform.parent;
                    labelCoachAdd[count++].transform.localPosition = MathHelper.setOffsetXYZ(coach_getWhichPlayerLabel(j)[i].transform.localPosition, 25, 0, 0);
                }
            }

            // The gains are committed to CoachAdd here, but the ability labels still show the old
            // numbers until coach_playAddAnimation counts them up.
            for (int i = 0; i < 8; i++)
            {
                GameData.CoachAdd[j / 2, i] += temCoachAdd[i];

            }


            StartCoroutine(coach_playAddAnimation(j / 2));

            // Buying can max out only the coach that was just trained, but all five rows are
            // checked again so each one shows MAX as needed.
            for (int i = 0; i < 5; i++)
            {
                if (coach_IsMax(i))
                {
                    labelCost_Coach[2 * i].text = "MAX";
                    labelCost_Coach[2 * i].transform.localPosition = MathHelper.setX(labelCost_Coach[2 * i].transform.localPosition, 0);
                    spriteCoin_Coach[2 * i].gameObject.SetActiveRecursively(false);

                    labelCost_Coach[2 * i + 1].text = "MAX";
                    labelCost_Coach[2 * i + 1].transform.localPosition = MathHelper.setX(labelCost_Coach[2 * i + 1].transform.localPosition, 0);
                    spriteCoin_Coach[2 * i + 1].gameObject.SetActiveRecursively(false);
                }
            }

            Platform.flurryEventCoachUpgrade(j % 2);
        }
        else if ((int)id >= (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1 && (int)id <= (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER5)
        {
            for (int i = 0; i < 8; i++)
            {
                labelValues_coach[i].text = "+" + GameData.CoachAdd[(int)id - (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1, i];
            }
            for (int i = 0; i < 5; i++)
            {
                if (i == (int)id - (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1)
                {
                    spriteNums[i].color = Color.white;
                    spriteNums[i].transform.localScale = Vector3.one * 0.8f;
                }
                else
                {
                    spriteNums[i].color = new Color(0.75f, 0.75f, 0.75f, 1);
                    spriteNums[i].transform.localScale = Vector3.one * 0.7f;
                }
            }


            TeamData td = LoadData.teamDatas[currentSelectTeamIndex];

            for (int i = 0; i < prefabHair.Length; i++)
            {
                // Hair values are 1-based, as in player_showPlayer.
                if (i == td.data_player_hair[(int)id - (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1] - 1)
                {
                    ojHair[i].SetActiveRecursively(true);
                }
                else
                {
                    ojHair[i].SetActiveRecursively(false);
                }

            }


            player_User.setNum(td.data_player_number[(int)id - (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1], LoadData.numberTextureIndex[LoadData.teamDatas[currentSelectTeamIndex].data_player_number[(int)id - (int)ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1]]);

        }
        else if ((int)id >= (int)ButtonID.BTN_UITEAMMANAGE_BUY_BALL1 && (int)id <= (int)ButtonID.BTN_UITEAMMANAGE_BUY_BALL13)
        {
            // Buy slots first hide the pointer and park it on the first card. The slot index is id
            // - BUY_BALL1, and its meaning depends on the current tab.
            spriteHand.gameObject.SetActiveRecursively(false);
            spriteHand.transform.parent = cards[0].transform;

            int index;

            /*
             * unlock
             * */
            index = (int)id - (int)ButtonID.BTN_UITEAMMANAGE_BUY_BALL1;
            if (currentType == TeamManageType.ACTION)
            {
                // Only locked slots 4 and up can be bought. Clicking a level-gated slot or an
                // owned action does nothing. The price is cost_teammanage_action[index - 4], paid
                // in gems above index 6.
                if (index >= 4 && !GameData.IsUnlockAction[index])
                {
                    bool isEnough = false;

                    if (index > 6)
                    {
                        isEnough = Instance<UICoinGroup>.instance.cost(Global.cost_teammanage_action[index - 4], CoinType.GEM);
                    }
                    else
                    {
                        isEnough = Instance<UICoinGroup>.instance.cost(Global.cost_teammanage_action[index - 4], CoinType.COIN);
                    }
                    if (!isEnough)
                    {
                        if (index > 6)
                        {
                            Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                        }
                        else
                        {
                            Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                        }
                        return;
                    }

                    // After a successful charge the model is hidden, the unlock popup shows the
                    // slot's icon, and the action is marked unlocked.
                    player_hidePlayer();
                    showUnlock();
                    spriteUnlockThing.spriteName = spriteBallClotheAction[index].spriteName;
                    spriteUnlockThing.MakePixelPerfect();
                    labelUnlockThing.text = "NEW ACTION";


                    GameData.IsUnlockAction[index] = true;

                    Platform.flurryEventUnlockAction(index);

                }

            }
            else if (currentType == TeamManageType.CLOTHE)
            {
                // Costume slots from 5 up that are still locked are bought at
                // cost_teammanage_clothe[index - 5], paid in gems above index 9.
                if (index >= 5 && !GameData.IsUnlockClothe[index])
                {
                    bool isEnough = false;

                    if (index > 9)
                    {
                        isEnough = Instance<UICoinGroup>.instance.cost(Global.cost_teammanage_clothe[index - 5], CoinType.GEM);
                    }
                    else
                    {
                        isEnough = Instance<UICoinGroup>.instance.cost(Global.cost_teammanage_clothe[index - 5], CoinType.COIN);
                    }

                    if (!isEnough)
                    {
                        if (index > 9)
                        {
                            Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                        }
                        else
                        {
                            Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                        }
                        return;
                    }



                    player_hidePlayer();
                    showUnlock();
                    spriteUnlockThing.spriteName = spriteBallClotheAction[index].spriteName;
                    spriteUnlockThing.MakePixelPerfect();
                    labelUnlockThing.text = "NEW CUSTUME";

                    GameData.IsUnlockClothe[index] = true;

                    Platform.flurryEventUnlockClothe(index);
                }


                // After any purchase attempt that does not fail on funds, the costume is previewed
                // using texture index + 5, even for level-locked slots. Slot 0 previews
                // "Clothe/clothe5".
                player_User.setClothe(player_getTexture(index + 5), index + 5);

                player_User.getEffect(index + 5 == 17, index + 5 == 16, index + 5 == 15);
                playerPreEffect = index + 5;
            }
            else if (currentType == TeamManageType.BALL)
            {
                // An owned ball is equipped and the tab redrawn, with no preview. A locked ball
                // from 3 up is bought, and then it, or a level-locked ball 0 to 2, is previewed
                // from "Ball/" plus the index.
                if (GameData.IsUnlockBall[index])
                {
                    GameData.indexOfUseingBall = index;

                    showTeamManage_Ball(false);

                    return;
                }

                if (index >= 3 && !GameData.IsUnlockBall[index])
                {
                    bool isEnough = false;

                    if (index > 5)
                    {
                        isEnough = Instance<UICoinGroup>.instance.cost(Global.cost_teammanage_ball[index - 3], CoinType.GEM);
                    }
                    else
                    {
                        isEnough = Instance<UICoinGroup>.instance.cost(Global.cost_teammanage_ball[index - 3], CoinType.COIN);
                    }
                    if (!isEnough)
                    {
                        if (index > 5)
                        {
                            Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                        }
                        else
                        {
                            Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                        }
                        return;
                    }

                    player_hidePlayer();
                    showUnlock();
                    spriteUnlockThing.spriteName = spriteBallClotheAction[index].spriteName;
                    spriteUnlockThing.MakePixelPerfect();
                    labelUnlockThing.text = "NEW BALL";

                    GameData.IsUnlockBall[index] = true;

                    Platform.flurryEventUnlockBall(index);
						
                }

                //设置Ball的paramter
                ball.renderer.material.mainTexture = Resources.Load("Ball/" + index, typeof(Texture)) as Texture;
                ball.getEffect(index == 6, index == 7, index == 8);

                ballPreEffect = index;
            }
        }
        else if ((int)id >= (int)ButtonID.BTN_TEAMMANAGE_ACTION_TYPE1 && (int)id <= (int)ButtonID.BTN_TEAMMANAGE_ACTION_TYPE13)
        {
            spriteHand.gameObject.SetActiveRecursively(false);
            spriteHand.transform.parent = cards[0].transform;

            int index = (int)id - (int)ButtonID.BTN_TEAMMANAGE_ACTION_TYPE1;
            if (currentType == TeamManageType.ACTION)
            {
                // The clip is started directly on the Animation component. When it ends, Update
                // switches the model back to the dribble loop.
                player_User.animation.Play(GameHelper.getActionAnimationName(index));

                if (ball == null)
                {
                    GameObject newBall = Instantiate(prefabBall) as GameObject;
                    ball = newBall.GetComponent<Ball>();

                    player_User.getBallInHand();

                    ball.renderer.material.shader = Shader.Find("Unlit/Texture");
                }
                ball.gameObject.SetActiveRecursively(true);
                ball.getEffect(ballPreEffect == 6, ballPreEffect == 7, ballPreEffect == 8);
            }
            else if (currentType == TeamManageType.CLOTHE)
            {
                player_User.setClothe(player_getTexture(index + 5), index + 5);
                player_User.getEffect(index + 5 == 17, index + 5 == 16, index + 5 == 15);
                playerPreEffect = index + 5;
            }
            else if (currentType == TeamManageType.BALL)
            {
                player_User.playAnimation(AnimationName.player_dribble_stay_crossleg, 1, 0.8f);
                ball.renderer.material.mainTexture = Resources.Load("Ball/" + index, typeof(Texture)) as Texture;
                ball.getEffect(index == 6, index == 7, index == 8);
                ballPreEffect = index;
            }
        }
        else
        {
            switch (id)
            {
                // On the upgrade page, Back returns to the team list. During combine it returns to
                // the target's upgrade page. Otherwise it loads the main menu, first marking the
                // tutorial end if that tutorial step is active.
                case ButtonID.BTN_UITEAMMANAGE_BACK:
                    if (currentType == TeamManageType.UPGRADE)
                    {
                        showTeamManage_Team(true);
                    }
                    else
                    {
                        if (isInCombineProgress)
                        {
                            showUpGrade();
                            isInCombineProgress = false;
                        }
                        else
                        {
                            if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
                            {
                                TutorialController.willShowEnd = true;
                            }
                            UIMain.willShowWidgetType = WidgetType_Main.MAIN;
                            SceneController.loadNextScene(Global.sceneMainmenu);
                        }
                    }
                    break;
                // NEXT on the upgrade page raises the selected team one level. At level 10 and
                // above it opens the package screen instead.
                case ButtonID.BTN_UITEAMMANAGE_NEXT:
                    if (currentType == TeamManageType.UPGRADE)
                    {
                        if (GameData.TeamLevel[currentSelectTeamIndex] >= 10)
                        {
                            UIMain.willShowWidgetType = WidgetType_Main.PACKAGE;
                            UIMain.isPackageBackToTeamManage = true;
                            SceneController.loadNextScene(Global.sceneMainmenu);

                            return;
                        }

						
                        //是否有足够的游戏币升级
                        bool isEnough = false;
                        if (GameData.TeamLevel[currentSelectTeamIndex] >= 8)
                        {
                            isEnough = Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1] <= Platform.getGemCount();
                        }
                        else
                        {
                            isEnough = Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1] <= Platform.getCoinCount();
                        }
                        if (!isEnough)
                        {
                            if (GameData.TeamLevel[currentSelectTeamIndex] >= 8)
                            {
                                Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                            }
                            else
                            {
                                Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                            }
                            return;
                        }

                        //判断是否需要调用MBM功能
                        if (!isInCombineProgress && GameData.CardsCount[cardUpgrade.indexInTeamData] < Global.card_upgrade_total[GameData.TeamLevel[cardUpgrade.indexInTeamData] - 1])
                        {
							dialog.show ();
							dialog.showYesNo ();
                            combineNeedConut = (Global.card_upgrade_total[GameData.TeamLevel[cardUpgrade.indexInTeamData] - 1] - GameData.CardsCount[cardUpgrade.indexInTeamData]) * Global.combineCardRatio[cardUpgrade.getRate()];

                            dialog.setContent("Your team cards are not enough for upgrading. Do you want to use other cards to replace this process?\n" + Global.combineCardRatio[cardUpgrade.getRate()] + "  OTHER CARDS = 1 " + LoadData.teamDatas[cardUpgrade.indexInTeamData].data_name.ToUpper() + " CARDS");
                            dialog.setTitle("CARDS MAKING");


                            return;
                        }

                        // Charged only here, after both checks have passed; the result is not read
                        // because the balance was checked above.
                        if (GameData.TeamLevel[currentSelectTeamIndex] >= 8)
                        {
                            Instance<UICoinGroup>.instance.cost(Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1], CoinType.GEM);
                        }
                        else
                        {
                            Instance<UICoinGroup>.instance.cost(Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1], CoinType.COIN);
                        }

                        // The team pays the card count required for its current level, read before
                        // the level is incremented.
                        GameData.CardsCount[currentSelectTeamIndex] -= Global.card_upgrade_total[GameData.TeamLevel[currentSelectTeamIndex] - 1];





                        // The highest level across all teams is read before the increment, so a
                        // new record can be detected afterwards.
                        int preHighestLevel = GameHelper.getMaxLevel_AllTeam();


                        GameData.TeamLevel[currentSelectTeamIndex]++;


                        // Only the list card of the upgraded team refreshes its count.
                        for (int i = 0; i < cards.Count; i++)
                        {
                            if (cards[i].indexInTeamData == currentSelectTeamIndex)
                            {
                                cards[i].refreshCardCount();
                                break;
                            }
                        }


                        showUpgrade_Success();


                        // Unlock checks run after the level has risen, so level-gated actions,
                        // costumes and balls unlock at once.
                        GameHelper.checkUnlockAction();
                        GameHelper.checkUnlockClothe();
                        GameHelper.checkUnlockBall();


                        if (GameData.TeamLevel[currentSelectTeamIndex] > preHighestLevel)
                        {
                            Platform.flurryEventHighestLevel(GameData.TeamLevel[currentSelectTeamIndex]);
                            Platform.flurryEventHighestLevelTeam(currentSelectTeamIndex);
                        }
                    }
                    else
                    {
                        // NEXT outside the upgrade page opens the package screen. In combine mode
                        // it instead charges the upgrade price, takes the selected counts from
                        // each material card, sets the target's own count to 0 and raises the
                        // level.
                        if (!isInCombineProgress)
                        {
                            UIMain.willShowWidgetType = WidgetType_Main.PACKAGE;
                            UIMain.isPackageBackToTeamManage = true;
                            SceneController.loadNextScene(Global.sceneMainmenu);
                        }
                        else
                        {
                            bool isEnough = false;
                            if (GameData.TeamLevel[currentSelectTeamIndex] >= 8)
                            {
                                isEnough = Instance<UICoinGroup>.instance.cost(Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1], CoinType.GEM);
                            }
                            else
                            {
                                isEnough = Instance<UICoinGroup>.instance.cost(Global.card_upgrade_cost[GameData.TeamLevel[currentSelectTeamIndex] - 1], CoinType.COIN);
                            }
                            if (!isEnough)
                            {
                                Instance<UICoinGroup>.instance.MyChangeShow(GameData.TeamLevel[currentSelectTeamIndex] >= 8 ? "CASH SHORTAGE" : "COIN SHORTAGE");
                                return;
                            }
                            isInCombineProgress = false;

                            for (int i = 0; i < cards.Count; i++)
                            {
                                if (cards[i].isCombine && cards[i].combineSelectCount > 0)
                                {
                                    GameData.CardsCount[cards[i].indexInTeamData] -= cards[i].combineSelectCount;
                                }
                            }

                            // All of the target team's own cards are consumed along with the
                            // selected material cards.
                            GameData.CardsCount[currentSelectTeamIndex] = 0;


                            int preHighestLevel = GameHelper.getMaxLevel_AllTeam();


                            GameData.TeamLevel[currentSelectTeamIndex]++;


                            for (int i = 0; i < cards.Count; i++)
                            {
                                if (cards[i].indexInTeamData == currentSelectTeamIndex)
                                {
                                    cards[i].refreshCardCount();
                                    break;
                                }
                            }

                            showUpgrade_Success();

                            GameHelper.checkUnlockAction();
                            GameHelper.checkUnlockClothe();
                            GameHelper.checkUnlockBall();


                            if (GameData.TeamLevel[currentSelectTeamIndex] > preHighestLevel)
                            {
                                Platform.flurryEventHighestLevel(GameData.TeamLevel[currentSelectTeamIndex]);
                                Platform.flurryEventHighestLevelTeam(currentSelectTeamIndex);
                            }
                        }
                    }
                    break;
                case ButtonID.BTN_UITEAMMANAGE_COACH:
                    showTeamManage_Coach();
                    changeClickButtonSprite(1);
                    // Tutorial step: input is restricted to id 64, and an OK-only dialog with no
                    // close button explains the coach page.
                    if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
                    {
                        setAcceptID(64);
                        spriteHand.gameObject.SetActiveRecursively(false);
						dialog.show ();
						dialog.showOk ();
                        dialog.hideBtnClose();
                        dialog.setContent("This is your team coach abilities. All the coach values can add to your team members. Now let's have a try!");
                        dialog.setTitle("UPGRADE YOUR COACH");
                    }
                    Instance<AudioController>.instance.play(AudioType.Sound_tag);
                    break;
                case ButtonID.BTN_UITEAMMANAGE_TEAM:
                    showTeamManage_Team(true);
                    changeClickButtonSprite(0);
                    Instance<AudioController>.instance.play(AudioType.Sound_tag);
                    break;
                case ButtonID.BTN_UITEAMMANAGE_CLOTHE:
                    showTeamManage_Clothe(true);
                    changeClickButtonSprite(3);
                    Instance<AudioController>.instance.play(AudioType.Sound_tag);
                    break;
                case ButtonID.BTN_UITEAMMANAGE_MOVE:
                    showTeamManage_Action(true);
                    changeClickButtonSprite(2);
                    Instance<AudioController>.instance.play(AudioType.Sound_tag);
                    break;
                case ButtonID.BTN_UITEAMMANAGE_BALL:
                    showTeamManage_Ball(true);
                    changeClickButtonSprite(4);
                    Instance<AudioController>.instance.play(AudioType.Sound_tag);
                    break;
                // Dismissing the success page returns to the team list, hides the reusable effect
                // and destroys the circle effect. The field still points at the destroyed object,
                // which Unity's overloaded null comparison treats as null.
                case ButtonID.BTN_UITEAMMANAGE_UPGRADE_SUCCESS_BG:
                    showTeamManage_Team(true);

                    if (ojEffect_UpgradeSuccess != null)
                    {
                        ojEffect_UpgradeSuccess.SetActiveRecursively(false);
                    }
                    if (ojEffect_UpgradeSuccess_circle != null)
                    {
                        ojEffect_UpgradeSuccess_circle.SetActiveRecursively(false);

                        Destroy(ojEffect_UpgradeSuccess_circle);
                    }
                    break;

                // This button closes the unlock popup opened by a purchase.
                case ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NEXT:

                    hideUnlock();
                    break;

                case ButtonID.BTN_DIALOG_YES:
				
					
                    // During the tutorial, Yes points to the first coach coin purchase and limits
                    // input to TRAINING1.
                    if (!GameData.IsFinishTutorial)
                    {
                        setAcceptID((int)ButtonID.BTN_UITEAMMANAGE_TRAINING1);
                        spriteHand.transform.parent = labelCost_Coach[0].transform.parent;
                        spriteHand.gameObject.SetActiveRecursively(true);
                        spriteHand.transform.localPosition = new Vector3(30, -20, 0);
                        MathHelper.fitXPos(spriteHand);

                        dialog.close();
                    }
                    else
                    {
                        // Otherwise Yes enters combine mode: the team list is shown without the
                        // target card, tabs are hidden, and every card's combine selection is
                        // cleared.
                        isInCombineProgress = true;
                        showTeamManage_Team(false);
                        for (int i = 0; i < btnsInTeamManage.Length; i++)
                        {
                            btnsInTeamManage[i].gameObject.SetActiveRecursively(false);
                        }
                        labelCombineCount.gameObject.SetActiveRecursively(true);
                        labelCombineTitle.gameObject.SetActiveRecursively(true);


                        // showTeamManage_Team just set the selection to -1, so the target team is
                        // restored from cardUpgrade after that call.
                        currentSelectTeamIndex = cardUpgrade.indexInTeamData;
                        for (int i = 0; i < cards.Count; i++)
                        {
                            cards[i].isCombine = false;
                            cards[i].combineSelectCount = 0;
                        }
                        combineSelectCount = 0;

						dialog.close ();
                        // The counter starts at zero out of the number of other cards needed.
                        labelCombineCount.text = "0/" + combineNeedConut;

                        spriteRightBtnBg.gameObject.SetActiveRecursively(false);
                        btnUpgrade.gameObject.SetActiveRecursively(false);
                    }
                    break;


                // No closes the dialog and redraws the current item tab.
                case ButtonID.BTN_DIALOG_NO:

					dialog.close();

                    if (currentType == TeamManageType.ACTION)
                    {
                        showTeamManage_Action(false);
                    }
                    else if (currentType == TeamManageType.BALL)
                    {
                        showTeamManage_Ball(false);
                    }
                    else if (currentType == TeamManageType.CLOTHE)
                    {
                        showTeamManage_Clothe(false);
                    }

                    break;
                default:
                    // Any other id that reaches here is only logged.
                    LogUtils.Error("not find id: " + id);
                    break;
            }
        }

    }

    /// <summary>
    /// Fills the upgrade page's member numbers and stats for currentSelectTeamIndex at its current
    /// level, and copies them into the success labels. Because it runs before any level change, the
    /// success copies hold the pre-upgrade state.
    /// </summary>
    private void team_refreshData()
    {
        /*
         * 属性
         * */

        for (int i = 0; i < 5; i++)
        {
            labelNums[i].text = Global.str_playerType[i] + ":" + LoadData.teamDatas[currentSelectTeamIndex].data_player_number[i];
        }

        for (int i = 0; i < 8; i++)
        {
            // The current stats use TeamLevel; the gain labels use the increase computed for
            // TeamLevel + 1, the level the next upgrade reaches.
            labelValues[i].text = GameHelper.getData(LoadData.teamDatas[currentSelectTeamIndex].data_rate, GameData.TeamLevel[currentSelectTeamIndex], currentSelectTeamIndex)[i] + "";
            labelValues_add[i].text = "+" + GameHelper.getIncreaseData(LoadData.teamDatas[currentSelectTeamIndex].data_rate, GameData.TeamLevel[currentSelectTeamIndex] + 1, currentSelectTeamIndex)[i];

            labelValues_success[i].text = labelValues[i].text;
            labelValues_add_success[i].text = labelValues_add[i].text;
            // Zero gains are hidden on the upgrade page, and showUpgrade_Success hides its copies
            // in the same way.
            if (labelValues_add[i].text == "+0")
            {
                labelValues_add[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// For each stat in order, every 0.15 seconds one point moves from the "+n" label to the value
    /// label until it reads "+0". For example, "+3" and "40" become "+0" and "43" after three
    /// steps. A stat already at "+0" costs one wait before the next stat starts. It relies on both
    /// labels holding plain integers after the plus sign.
    /// </summary>
    private IEnumerator upgrade_success_playAddAnimation()
    {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < 8; i++)
        {
            while (true)
            {
                float timer = 0;
                while (timer < 0.15f)
                {
                    yield return 0;
                    timer += Time.deltaTime;
                }

                if (int.Parse(labelValues_add_success[i].text.Substring(1)) > 0)
                {
                    labelValues_add_success[i].text = "+" + (int.Parse(labelValues_add_success[i].text.Substring(1)) - 1);
                    labelValues_success[i].text = (int.Parse(labelValues_success[i].text) + 1) + "";
                }
                else
                {
                    break;
                }
            }
        }
    }

    /*
     * COACH
     * */


    private bool coach_IsMax(int index)
    {
        // A coach row counts as maxed when every stat except indices 3 and 7 is at least 25; those
        // two stats never block the MAX state.
        bool isMax = true;

        for (int i = 0; i < 8; i++)
        {
            if (GameData.CoachAdd[index, i] < 25 && i != 3 && i != 7)
            {
                isMax = false;
                break;
            }
        }
        return isMax;
    }

    /// <summary>
    /// Keeps rerolling temCoachAdd until no stat, 3 and 7 included, would exceed 25 once the gain
    /// is added. isGemAdd is 1 for gem purchases.
    /// </summary>
    private void coach_checkAddCoachData(int index, int isGemAdd)
    {
        while (true)
        {
            bool isUsableInMax = true;
            for (int i = 0; i < 8; i++)
            {
                if (GameData.CoachAdd[index, i] + temCoachAdd[i] > 25)
                {
                    temCoachAdd = GameHelper.getCoachAdd(isGemAdd == 1);
                    isUsableInMax = false;
                    break;
                }
            }
            if (isUsableInMax)
            {
                break;
            }
        }
    }

    /// <summary>
    /// After 0.8 seconds, every 0.1 seconds it takes one from each floating "+n" label and adds one
    /// to each ability label of the given row that still differs from CoachAdd. A floating label
    /// that reaches 0 fades out. The loop ends on the first pass that changes nothing. Ability
    /// labels only ever count upward toward the stored value.
    /// </summary>
    private IEnumerator coach_playAddAnimation(int index)
    {
        yield return new WaitForSeconds(0.8f);

        while (true)
        {
            float timer = 0;
            while (timer < 0.1)
            {
                yield return 0;
                timer += Time.deltaTime;
            }
            bool isStop = true;
            for (int i = 0; i < 4; i++)
            {
                if (int.Parse(labelCoachAdd[i].text.Substring(1)) > 0)
                {
                    labelCoachAdd[i].text = "+" + (int.Parse(labelCoachAdd[i].text.Substring(1)) - 1);
                    isStop = false;

                    // The fade starts the moment a label reaches +0, with a short delay, and lasts
                    // 0.3 seconds.
                    if (int.Parse(labelCoachAdd[i].text.Substring(1)) == 0)
                    {
                        TweenAlpha action = labelCoachAdd[i].GetComponent<TweenAlpha>();
                        action.enabled = true;
                        action.from = 1.0f;
                        action.to = 0;
                        action.delay = 0.1f;
                        action.duration = 0.3f;
                        action.ResetToBeginning();
                        action.PlayForward();
                    }
                }
            }

            if (index == 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    // Each differing stat is bumped by one and given a brief scale pulse from 1.1
                    // back to 1.
                    if (GameData.CoachAdd[index, i] != int.Parse(labelAbility1[i].text))
                    {
                        labelAbility1[i].text = (int.Parse(labelAbility1[i].text) + 1) + "";
                        isStop = false;
                        TweenScale action = labelAbility1[i].GetComponent<TweenScale>();
                        action.enabled = true;
                        action.from = Vector3.one * 1.1f;
                        action.to = Vector3.one;
                        action.duration = 0.1f;
                        action.ResetToBeginning();
                        action.PlayForward();
                    }
                }
            }
            else if (index == 1)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (GameData.CoachAdd[index, i] != int.Parse(labelAbility2[i].text))
                    {
                        labelAbility2[i].text = (int.Parse(labelAbility2[i].text) + 1) + "";
                        isStop = false;
                        TweenScale action = labelAbility2[i].GetComponent<TweenScale>();
                        action.enabled = true;
                        action.from = Vector3.one * 1.1f;
                        action.to = Vector3.one;
                        action.duration = 0.1f;
                        action.ResetToBeginning();
                        action.PlayForward();
                    }
                }
            }
            else if (index == 2)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (GameData.CoachAdd[index, i] != int.Parse(labelAbility3[i].text))
                    {
                        labelAbility3[i].text = (int.Parse(labelAbility3[i].text) + 1) + "";
                        isStop = false;
                        TweenScale action = labelAbility3[i].GetComponent<TweenScale>();
                        action.enabled = true;
                        action.from = Vector3.one * 1.1f;
                        action.to = Vector3.one;
                        action.duration = 0.1f;
                        action.ResetToBeginning();
                        action.PlayForward();
                    }
                }
            }
            else if (index == 3)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (GameData.CoachAdd[index, i] != int.Parse(labelAbility4[i].text))
                    {
                        labelAbility4[i].text = (int.Parse(labelAbility4[i].text) + 1) + "";
                        isStop = false;
                        TweenScale action = labelAbility4[i].GetComponent<TweenScale>();
                        action.enabled = true;
                        action.from = Vector3.one * 1.1f;
                        action.to = Vector3.one;
                        action.duration = 0.1f;
                        action.ResetToBeginning();
                        action.PlayForward();
                    }
                }
            }
            else if (index == 4)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (GameData.CoachAdd[index, i] != int.Parse(labelAbility5[i].text))
                    {
                        labelAbility5[i].text = (int.Parse(labelAbility5[i].text) + 1) + "";
                        isStop = false;
                        TweenScale action = labelAbility5[i].GetComponent<TweenScale>();
                        action.enabled = true;
                        action.from = Vector3.one * 1.1f;
                        action.to = Vector3.one;
                        action.duration = 0.1f;
                        action.ResetToBeginning();
                        action.PlayForward();
                    }
                }
            }

            if (isStop)
            {
                // StopAllCoroutines stops every coroutine on this component, including an upgrade
                // counter that may still be running. In the tutorial step, the pointer then moves
                // near the upgrade button and input is limited to id 37.
                StopAllCoroutines();

                if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
                {
                    spriteHand.gameObject.gameObject.SetActiveRecursively(true);
                    spriteHand.transform.parent = btnUpgrade.transform.parent;
                    spriteHand.transform.localPosition = new Vector3(-265, -225, 0);
                    MathHelper.fitXPos(spriteHand);

                    setAcceptID(37);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Maps a training button offset j to its coach row through j / 2. For example, j = 5 gives
    /// labelAbility3; any j from 8 up gives labelAbility5.
    /// </summary>
    private UILabel[] coach_getWhichPlayerLabel(int i)
    {
        if (i / 2 == 0)
        {
            return labelAbility1;
        }
        else if (i / 2 == 1)
        {
            return labelAbility2;
        }
        else if (i / 2 == 2)
        {
            return labelAbility3;
        }
        else if (i / 2 == 3)
        {
            return labelAbility4;
        }
        else
        {
            return labelAbility5;
        }
    }


    /// <summary>
    /// Highlights tab button current with the btn1 sprite and dark label text, and gives every
    /// other tab btn2 with white text. An index outside the array highlights nothing.
    /// </summary>
    private void changeClickButtonSprite(int current)
    {
        for (int i = 0; i < btnsInTeamManage.Length; i++)
        {
            if (i == current)
            {
                btnsInTeamManage[i].normalSprite = "sprite_teammanage_btn1";
                labelsInTeamManage[i].color = new Color(22.0f / 255, 30.0f / 255, 39.0f / 255);
            }
            else
            {
                btnsInTeamManage[i].normalSprite = "sprite_teammanage_btn2";
                labelsInTeamManage[i].color = Color.white;
            }
        }
    }
}
