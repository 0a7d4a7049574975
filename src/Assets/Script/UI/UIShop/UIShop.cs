/*
 * Runs the shop scene's four tabs: daily team cards, coin packs, gem packs, and heart potions
 * bought with gems. Start opens the tab named by the static willShowShopType. Each show_ method
 * switches between the team widget and the coin widget, fills the shared tile, label and cost
 * arrays for its tab, and records currentShopType. handleClick handles every button press: BUY
 * buttons are read according to currentShopType, while a card button stores its slot in
 * currentIndexInTenCard and opens the purchase dialog, whose two buttons then buy one copy or
 * every remaining copy of that slot. Daily rotation indices and remaining card counts live in
 * GameData and are advanced by show_team when a new day is detected, and real-money purchases come
 * back through OnIAPSuccess.
 */
using UnityEngine;

public partial class UIShop : Instance<UIShop>
{
    public Texture[] textureCoins;
    public Texture[] textureGems;
    public Texture[] texturePhysicals;

    public UIWidget widgetCoin;
    public UIWidget widgetTeam;

    /// <summary>
    /// Selects what the six BUY buttons do in handleClick (coin billing, gem billing or potion
    /// purchase), so every show_ method must set it before the tab is used.
    /// </summary>
    private ShopType currentShopType;

    public UISprite spriteRateS;
    public UISprite[] spriteCardsBg;
    public UICard[] cards;
    public UILabel[] labelTitle;
    public UIWidget widgetCollider;
    public UIDialog dialog;
    public UICard cardBuy;
    public UIPanel scroll_team;

    public UILabel labelLeft;
    public UILabel labelOneCost;
    public UILabel labelAllCost;
    public UISprite spriteOneCost;
    public UISprite spriteAllCost;
    /// <summary>
    /// Slot 0-9 of the card whose purchase dialog is open; set when a card button is pressed and
    /// read later by the dialog's buy-one and buy-all branches, so those branches assume a card was
    /// opened first.
    /// </summary>
    private int currentIndexInTenCard;

    public UILabel labelTip;

    public UILabel[] labelsInShop;
    public UIButton[] btnsInShop;
    public UITexture[] textureCoinType;
    public UILabel[] labelReward;
    public UISprite[] spriteAdFree;
    public UILabel[] labelCost;

    public UISprite[] spritePhysicalGem;
    public UILabel[] labelDiscript;
    public UILabel[] labelDiscript_title;

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start reads it to choose the opening tab,
    /// and it defaults to TEAM.
    /// </summary>
    public static ShopType willShowShopType = ShopType.TEAM;
    public ADButton ADbutton;
    public UISprite spriteDot;

    /// <summary>
    /// Per-tier price step for coin-priced cards, indexed by slot / 2 so each pair of slots shares
    /// one step; the price of the next copy grows by this amount for every copy already bought
    /// today.
    /// </summary>
    private int[] addcount = new int[5];
    public UICoinGroup MyShoww;
    public GameObject coinBtnss;
    public GameObject cashBtnss;
    public Transform myDayBtn;
    public Transform myPhyBtn;
    public Vector3 coinPos;
    public Vector3 gemPos;
   

    void Awake()
    {
        // Team data is loaded here, before Start builds the cards, because the card setup and
        // showTip read LoadData.teamDatas.
        base.Awake();
        LoadData.LoadDataInResource();

    }

    void Start()
    {
        // Only these four values are handled; any other value leaves no tab shown and
        // currentShopType at its default.
        switch (willShowShopType)
        {
            case ShopType.TEAM:
                show_team();
                break;
            case ShopType.COINS:
                show_coin();
                break;
            case ShopType.GEMS:
                show_gem();
                break;
            case ShopType.PHYSICAL:
                show_physical();
                break;
        }
        
        // The dot marks the cards tab until the first-visit dialog in show_team clears the flag.
        if(GameData.IsFirstEnterShopCard)
        {
            spriteDot.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteDot.gameObject.SetActiveRecursively(false);
        }
      
        Instance<AudioController>.instance.play(AudioType.Music_main); 
    }

    void Update()
    {
        // The Escape key, which is the Android back button in Unity, goes through the same cascade
        // as the on-screen back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            handleBackEvent();
        }
        // When a BtnCoins child exists it is removed and the team button is moved to fill the gap.
        // Destroy is deferred to the end of the frame, so on later frames the path no longer
        // resolves and this block runs at most once per object.
        if (transform.Find("UIShop/SpriteBg/BtnCoins")!=null)
        {
            Destroy(transform.Find("UIShop/SpriteBg/BtnCoins").gameObject);
            SetMyShopLayout ();
        }
        // Same treatment for BtnGems, which moves the physical button to the opposite side.
        if (transform.Find("UIShop/SpriteBg/BtnGems")!=null)
        {
            Destroy(transform.Find("UIShop/SpriteBg/BtnGems").gameObject);
            SetMyShopLayoutTwo ();
        }

    }

    private void handleBackEvent()
    {
        // Back is ignored until the tutorial is finished, so the tutorial flow cannot be left
        // early.
        if (!GameData.IsFinishTutorial)
        {
            return;
        }
        // The order matters: an open coin-group dialog is dismissed first, then this shop's own
        // card dialog, and only when neither is open does the scene navigate back.
        if (Instance<UICoinGroup>.instance.isDialogShowing())
        {
            Instance<UICoinGroup>.instance.ClickDiaolg_No();
        }
        else if (dialog.gameObject.active == true)
        {
            dialog.close();
        }
        else
        {
            handleClick(ButtonID.BTN_UISHOP_BACK);
        }
    }

    private void show_team()
    {
        currentShopType = ShopType.TEAM;
        widgetTeam.gameObject.SetActiveRecursively(true);
        widgetCoin.gameObject.SetActiveRecursively(false);

        // Clears any focus left on the ten card slots from an earlier visit to the tab.
        for (int i = 0; i < 10; i++)
        {
            cards[i].OnUnFocus();
        }
        // Index 0 is the team tab in the button order used by all show_ methods (0 team, 1 coins,
        // 2 gems, 3 physical).
        changeClickButtonSprite(0);

        //next day
        if (GameHelper.isNextDay_Shop())
        {
            // On a new day each tier's rotation index moves forward by one and wraps to 0 past its
            // list's end; for example, with a D list of length 4, index 3 becomes 4 and then 0.
            GameData.indexInRateA++;
            GameData.indexInRateB++;
            GameData.indexInRateC++;
            GameData.indexInRateD++;

            if (GameData.indexInRateD >= GameHelper.getRateDTeam().Length)
            {
                GameData.indexInRateD = 0;
            }
            if (GameData.indexInRateC >= GameHelper.getRateCTeam().Length)
            {
                GameData.indexInRateC = 0;
            }
            if (GameData.indexInRateB >= GameHelper.getRateBTeam().Length)
            {
                GameData.indexInRateB = 0;
            }
            if (GameData.indexInRateA >= GameHelper.getRateATeam().Length)
            {
                GameData.indexInRateA = 0;
            }

            // Every slot's daily stock is refilled to 100. The pricing in handleClick relies on
            // this, because 100 minus the remaining stock gives the number bought today.
            for (int i = 0; i < GameData.TodayCardLeft.Length; i++)
            {
                GameData.TodayCardLeft[i] = 100;
            }

            //the day before is sat or sun, will append 2 day.
            if (GameHelper.isYesterdayWeekend_Shop())
            {
                GameData.indexInRateA++;
                GameData.indexInRateB++;
                GameData.indexInRateC++;
                GameData.indexInRateD++;

                if (GameData.indexInRateD >= GameHelper.getRateDTeam().Length)
                {
                    GameData.indexInRateD = 0;
                }
                if (GameData.indexInRateC >= GameHelper.getRateCTeam().Length)
                {
                    GameData.indexInRateC = 0;
                }
                if (GameData.indexInRateB >= GameHelper.getRateBTeam().Length)
                {
                    GameData.indexInRateB = 0;
                }
                if (GameData.indexInRateA >= GameHelper.getRateATeam().Length)
                {
                    GameData.indexInRateA = 0;
                }
            }
        }

        //size
        if (GameHelper.isWeekend_Shop())
        {
            // Weekend days show two cards per tier plus the S slots; weekdays show one centred
            // card per tier.
            team_setTwoCard();
        }
        else
        {
            team_setOneCard();
        }
        // The collider height is zeroed before measuring so it does not inflate the scroll view
        // bounds, then set to the content height plus 20; for example, content 600 tall gives a
        // collider of 620.
        widgetCollider.height = 0;
        UIScrollView scrollview = scroll_team.GetComponent<UIScrollView>();
        scrollview.ResetPosition();
        widgetCollider.height = (int)(scrollview.bounds.size.y + 20.0F);
        dialog.gameObject.SetActiveRecursively(false);

        // The panel is briefly re-parented to the shop root so that its localScale is compared in
        // the shop's own space, then returned to its original parent.
        Transform parent = scroll_team.transform.parent;
        scroll_team.transform.parent = transform;
        // A non-uniform scale is replaced by scale one, and the clip width is multiplied by the
        // ratio of the screen's aspect to the design aspect so that the visible area still spans
        // the screen width.
        if (UnityEngine.Mathf.Abs(scroll_team.transform.localScale.x - scroll_team.transform.localScale.y) > 0.001F)
        {
            float scaleFactor = UnityEngine.Screen.width * Global.SCREEN_HEIGHT / (Global.SCREEN_WIDTH * UnityEngine.Screen.height);
            scroll_team.transform.localScale = Vector3.one;
            scroll_team.baseClipRegion = new Vector4(scroll_team.baseClipRegion.x, scroll_team.baseClipRegion.y, scroll_team.baseClipRegion.z * scaleFactor, scroll_team.baseClipRegion.w);
        }
        scroll_team.transform.parent = parent;


        // Shown only once, on the first visit after the tutorial; clearing the flag first stops
        // the dialog and the dot from returning.
        if(GameData.IsFinishTutorial && GameData.IsFirstEnterShopCard)
        {
            GameData.IsFirstEnterShopCard = false;
            Instance<UICoinGroup>.instance.dialog.show();
            Instance<UICoinGroup>.instance.dialog.setTitle("TODAY CARDS");
            Instance<UICoinGroup>.instance.dialog.setContent("You can buy some team cards in TODAY CARDS. The shop will show some new cards in every day. Don't miss your favorite team!");
            Instance<UICoinGroup>.instance.dialog.showCloseOnly();
            spriteDot.gameObject.SetActiveRecursively(false);
        }


    }

    void show_coin()
    {
        currentShopType = ShopType.COINS;
        widgetTeam.gameObject.SetActiveRecursively(false);
        widgetCoin.gameObject.SetActiveRecursively(true);
        changeClickButtonSprite(1);
        // Coins use all six tiles; each tile's parent is re-enabled because show_physical hides
        // tiles 3-5.
        for (int i = 0; i < 6; i++)
        {
            textureCoinType[i].transform.parent.gameObject.SetActiveRecursively(true);
            textureCoinType[i].mainTexture = textureCoins[i];

            textureCoinType[i].MakePixelPerfect();

            labelReward[i].text = "+" + Global.shopreward_coin[i];
        }
        // Only the first three cost labels are rewritten with a dollar price. They are moved back
        // to x = 0 and the gem sprite and description labels are hidden, undoing the layout that
        // show_physical sets.
        for (int i = 0; i < 3; i++)
        {
            labelCost[i].text = "$" + Global.shop_cost_iap[i];
            labelCost[i].transform.localPosition = MathHelper.setX(labelCost[i].transform.localPosition, 0);

            spritePhysicalGem[i].gameObject.SetActiveRecursively(false);
            labelDiscript[i].gameObject.SetActiveRecursively(false);
            labelDiscript_title[i].gameObject.SetActiveRecursively(false);
        }
        for (int i = 0; i < 5; i++)
        {
            // Ad-free badges are hidden for the first five tiles only when the platform reports
            // ad-free; otherwise they keep their current state.
            if (Platform.getIsAdFree())
            {
                spriteAdFree[i].gameObject.SetActiveRecursively(false);
            }
        }
        // The ad button switches to its coin variant; show_gem switches it to gems.
        ADbutton.changeToCoin();
    }
    public void show_gem()
    {
        currentShopType = ShopType.GEMS;
        widgetTeam.gameObject.SetActiveRecursively(false);
        widgetCoin.gameObject.SetActiveRecursively(true);
        changeClickButtonSprite(2);
        // Same tile layout as coins, but with gem textures and gem reward amounts.
        for (int i = 0; i < 6; i++)
        {
            textureCoinType[i].transform.parent.gameObject.SetActiveRecursively(true);
            textureCoinType[i].mainTexture = textureGems[i];

            textureCoinType[i].MakePixelPerfect();

            labelReward[i].text = "+" + Global.shopreward_gem[i];
        }
        for (int i = 0; i < 3; i++)
        {
            labelCost[i].text = "$" + Global.shop_cost_iap[i];
            labelCost[i].transform.localPosition = MathHelper.setX(labelCost[i].transform.localPosition, 0);

            spritePhysicalGem[i].gameObject.SetActiveRecursively(false);
            labelDiscript[i].gameObject.SetActiveRecursively(false);
            labelDiscript_title[i].gameObject.SetActiveRecursively(false);
        }
        for (int i = 0; i < 5; i++)
        {
            if (Platform.getIsAdFree())
            {
                spriteAdFree[i].gameObject.SetActiveRecursively(false);
            }
        }
        // The ad button switches to its gem variant.
        ADbutton.changeToGem();
    }

    void show_physical()
    {
        currentShopType = ShopType.PHYSICAL;
        widgetTeam.gameObject.SetActiveRecursively(false);
        widgetCoin.gameObject.SetActiveRecursively(true);
        changeClickButtonSprite(3);
        // Potions use only tiles 0-2, whose reward labels are hidden; tiles 3-5 are switched off
        // entirely.
        for (int i = 0; i < 6; i++)
        {
            if (i < 3)
            {
                textureCoinType[i].transform.parent.gameObject.SetActiveRecursively(true);
                textureCoinType[i].mainTexture = texturePhysicals[i];

                textureCoinType[i].MakePixelPerfect();

                labelReward[i].gameObject.SetActiveRecursively(false);
            }
            else
            {
                textureCoinType[i].transform.parent.gameObject.SetActiveRecursively(false);
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // Potion prices are plain gem counts. Each label is shifted 15 to the left and the gem
            // sprite beside it is shown, so the price reads as gems rather than dollars.
            labelCost[i].text = Global.shopcost_physical[i] + "";
            labelCost[i].transform.localPosition = MathHelper.setX(labelCost[i].transform.localPosition, -15);

            spritePhysicalGem[i].gameObject.SetActiveRecursively(true);

            spriteAdFree[i].gameObject.SetActiveRecursively(false);

            labelDiscript[i].gameObject.SetActiveRecursively(true);
            labelDiscript_title[i].gameObject.SetActiveRecursively(true);
        }
    }



    void team_setOneCard()
    {
        // Weekday layout: odd slots are hidden and even slots centred, so each pair shows one
        // card. Slots are grouped in pairs by i / 2 into tiers D, C, B, A, and A again for slots
        // 8-9.
        for (int i = 0; i < 10; i++)
        {
            if (i % 2 == 1)
            {
                spriteCardsBg[i].gameObject.SetActiveRecursively(false);
            }
            else
            {
                spriteCardsBg[i].transform.localPosition = MathHelper.setX(spriteCardsBg[i].transform.localPosition, 0);
            }
            if (i / 2 == 0)
            {
                cards[i].indexInTeamData = GameHelper.getRateDTeam()[GameData.indexInRateD];    //d
            }
            else if (i / 2 == 1)
            {
                cards[i].indexInTeamData = GameHelper.getRateCTeam()[GameData.indexInRateC];    //c
            }
            else if (i / 2 == 2)
            {
                cards[i].indexInTeamData = GameHelper.getRateBTeam()[GameData.indexInRateB];    //b
            }
            else if (i / 2 == 3)
            {
                cards[i].indexInTeamData = GameHelper.getRateATeam()[GameData.indexInRateA];    //a
            }
            else if (i / 2 == 4)
            {
                cards[i].indexInTeamData = GameHelper.getRateATeam()[GameData.indexInRateA];    //a
            }
            // Hidden odd slots are still given a team and refreshed, so all ten cards hold valid
            // data.
            cards[i].refreshInfomation();
        }
        // The S-tier banner is not used on weekdays.
        spriteRateS.gameObject.SetActiveRecursively(false);
    }
    void team_setTwoCard()
    {
        // Slots 0-7 form four pairs with the odd card at x = 55 and the even card at x = -55.
        for (int i = 0; i < (10 - 2); i++)
        {
            if (i % 2 == 1)
            {
                spriteCardsBg[i].transform.localPosition = MathHelper.setX(spriteCardsBg[i].transform.localPosition, 55);
            }
            else
            {
                spriteCardsBg[i].transform.localPosition = MathHelper.setX(spriteCardsBg[i].transform.localPosition, -55);
            }
        }
        // Each tier pair shows the current rotation entry and the one after it, wrapping with
        // modulo; for example, with a C list of length 5 and index 4, slot 2 gets entry 4 and slot
        // 3 gets entry 0.
        cards[0].indexInTeamData = GameHelper.getRateDTeam()[GameData.indexInRateD];                                    //0     d
        cards[1].indexInTeamData = GameHelper.getRateDTeam()[(GameData.indexInRateD + 1) % GameHelper.getRateDTeam().Length];             //1
        cards[2].indexInTeamData = GameHelper.getRateCTeam()[GameData.indexInRateC];                                    //2     c
        cards[3].indexInTeamData = GameHelper.getRateCTeam()[(GameData.indexInRateC + 1) % GameHelper.getRateCTeam().Length];             //3
        cards[4].indexInTeamData = GameHelper.getRateBTeam()[GameData.indexInRateB];                                    //4     b
        cards[5].indexInTeamData = GameHelper.getRateBTeam()[(GameData.indexInRateB + 1) % GameHelper.getRateBTeam().Length];             //5
        cards[6].indexInTeamData = GameHelper.getRateATeam()[GameData.indexInRateA];                                    //6     a
        cards[7].indexInTeamData = GameHelper.getRateATeam()[(GameData.indexInRateA + 1) % GameHelper.getRateATeam().Length];             //7

        // Slots 8-9 hold teams 30 and 31, and only the ones the player already has are offered.
        // With both, the two cards sit side by side; with one, a single card is centred and both
        // slots carry that team.
        if (GameHelper.isUserHaveTeam(30) || GameHelper.isUserHaveTeam(31))
        {
            if (GameHelper.isUserHaveTeam(30) && GameHelper.isUserHaveTeam(31))
            {
                spriteCardsBg[8].transform.localPosition = MathHelper.setX(spriteCardsBg[8].transform.localPosition, 55);
                spriteCardsBg[9].transform.localPosition = MathHelper.setX(spriteCardsBg[9].transform.localPosition, -55);

                cards[8].indexInTeamData = 30;   //8     s
                cards[9].indexInTeamData = 31;   //9
            }
            else
            {
                spriteCardsBg[8].transform.localPosition = MathHelper.setX(spriteCardsBg[8].transform.localPosition, 0);
                spriteCardsBg[9].gameObject.SetActiveRecursively(false);
                if (GameHelper.isUserHaveTeam(30))
                {
                    cards[8].indexInTeamData = 30;   //8     s
                    cards[9].indexInTeamData = 30;   //9
                }
                else
                {
                    cards[8].indexInTeamData = 31;   //8     s
                    cards[9].indexInTeamData = 31;   //9
                }
            }
        }
        else
        {
            // When the player has neither team, the S banner is hidden and slots 8-9 keep whatever
            // team they were last given.
            spriteRateS.gameObject.SetActiveRecursively(false);
        }

        // Refreshes all ten cards after their team indices are set, including the slots that are
        // hidden.
        for (int i = 0; i < 10; i++)
        {
            cards[i].refreshInfomation();
        }
    }

    public void handleClick(ButtonID id)
    {
        // Relies on BUY1 to BUY6 being consecutive enum values, so the button id minus BUY1 gives
        // the tile index 0-5.
        if (id >= ButtonID.BTN_UISHOP_BUY1 && id <= ButtonID.BTN_UISHOP_BUY6)
        {
            if (currentShopType == ShopType.COINS)  //call billing
            {
                // Billing products are numbered 0-5 for coin packs and 6-11 for gem packs;
                // OnIAPSuccess decodes the same numbering.
                Platform.callBilling((int)id - (int)ButtonID.BTN_UISHOP_BUY1 + 0);
            }
            else if (currentShopType == ShopType.GEMS)  //call billing
            {
                Platform.callBilling((int)id - (int)ButtonID.BTN_UISHOP_BUY1 + 6);
            }
            else if (currentShopType == ShopType.PHYSICAL)  //physical
            {
                // indexOfBuyPhysical holds the 1-based tier of the active potion, with 0 meaning
                // none; while one is active, another cannot be bought.
                if (GameData.indexOfBuyPhysical > 0)    //using
                {
                    Instance<UICoinGroup>.instance.dialog.show();
                    Instance<UICoinGroup>.instance.dialog.setTitle("TIPS");
                    Instance<UICoinGroup>.instance.dialog.setContent("Your last potion is still in effect. It will not cost any physical point in your each games.");
                    Instance<UICoinGroup>.instance.dialog.showOk();
                    return;
                }

                // cost returns whether the player could pay; payment and the shortage message both
                // depend on it.
                if (Instance<UICoinGroup>.instance.cost(Global.shopcost_physical[(int)id - (int)ButtonID.BTN_UISHOP_BUY1], CoinType.GEM))
                {
                    // Records the purchase time as seconds, counting the day of the month, hour,
                    // minute and second.
                    GameData.TimeOfBuyPhysical = System.DateTime.Now.Day * 24 * 3600 + System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second;
                    GameData.indexOfBuyPhysical = (int)id - (int)ButtonID.BTN_UISHOP_BUY1 + 1;
                    // Hearts are refilled to 10. The animation shows 5 times the 1-based tier (5,
                    // 10 or 15) unless the hearts were already full, in which case it shows 5.
                    if (GameData.HeartCount != 10)
                    {
                        Instance<UICoinGroup>.instance.rewardAnimation(CoinType.HEART, textureCoinType[(int)id - (int)ButtonID.BTN_UISHOP_BUY1].transform.localPosition, 5 * ((int)id - (int)ButtonID.BTN_UISHOP_BUY1 + 1), textureCoinType[(int)id - (int)ButtonID.BTN_UISHOP_BUY1].transform.parent);
                    }
                    else
                    {
                        Instance<UICoinGroup>.instance.rewardAnimation(CoinType.HEART, textureCoinType[(int)id - (int)ButtonID.BTN_UISHOP_BUY1].transform.localPosition, 5, textureCoinType[(int)id - (int)ButtonID.BTN_UISHOP_BUY1].transform.parent);
                    }
                    GameData.HeartCount = 10;
                    Instance<UICoinGroup>.instance.refresh();

                    Platform.flurryEventBuyPhysical((int)id - (int)ButtonID.BTN_UISHOP_BUY1);
                }
                else
                {
                    Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                }
            }
            return;
        }

        if (id >= ButtonID.BTN_UISHOP_BUYCARD1 && id <= ButtonID.BTN_UISHOP_BUYCARD10)
        {
            // Opening a card: its team is copied into the dialog's card, the cost icons switch to
            // gems for the S slots (8-9) or coins for the rest, and any tip still visible from an
            // earlier purchase is hidden.
            currentIndexInTenCard = (int)id - (int)ButtonID.BTN_UISHOP_BUYCARD1;
            cardBuy.indexInTeamData = cards[currentIndexInTenCard].indexInTeamData;
            dialog.show();
            cardBuy.refreshInfomation();
            cardBuy.OnUnFocus();
            hideTip();

            if (currentIndexInTenCard >=8)
            {
                spriteOneCost.spriteName = "sprite_coingroup_gem";
                spriteAllCost.spriteName = "sprite_coingroup_gem";
            }
            else
            {
                spriteOneCost.spriteName = "sprite_coingroup_coin";
                spriteAllCost.spriteName = "sprite_coingroup_coin";
            }

            // MakePixelPerfect resets the icon scale to the sprite's native size, so the 0.8 scale
            // has to be applied after it.
            spriteOneCost.MakePixelPerfect();
            spriteOneCost.transform.localScale = Vector3.one * 0.8f;
            spriteAllCost.MakePixelPerfect();
            spriteAllCost.transform.localScale = Vector3.one * 0.8f;

            labelLeft.text = "x" + GameData.TodayCardLeft[currentIndexInTenCard];
            if (GameData.TodayCardLeft[currentIndexInTenCard] == 0)
            {
                labelOneCost.text = 0 + "";
            }
            else
            {
                // The next copy's price is the base price plus the step times the copies already
                // bought today; for example, base 200, step 5 and 97 left gives 200 + 3 * 5 = 215.
                // With no stock left it shows 0.
                labelOneCost.text = (Global.card_today_cost[currentIndexInTenCard] + (100 - GameData.TodayCardLeft[currentIndexInTenCard]) * addcount[currentIndexInTenCard / 2]) + "";
            }
            // The buy-all figure is the sum of the rising prices of every remaining copy, starting
            // from the next copy's price.
            labelAllCost.text = getAllCost((Global.card_today_cost[currentIndexInTenCard] + (100 - GameData.TodayCardLeft[currentIndexInTenCard]) * addcount[currentIndexInTenCard / 2]), addcount[currentIndexInTenCard / 2], GameData.TodayCardLeft[currentIndexInTenCard]) + "";

            // Both buttons use the alternate sprite when the slot is sold out; the buy branches
            // also do nothing when the stock is 0.
            if (GameData.TodayCardLeft[currentIndexInTenCard] == 0)
            {
                labelOneCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn3";
                labelAllCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn3";
            }
            else
            {
                labelOneCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn";
                labelAllCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn";
            }
            return;
        }

        switch (id)
        {
            case ButtonID.BTN_UISHOP_TEAM:
                // Pressing the team tab while already on it does nothing, so the card layout is
                // not rebuilt and the rotation is not re-checked; the other tabs reload even when
                // already shown.
                if (currentShopType != ShopType.TEAM)
                {
                    show_team();
                    Instance<AudioController>.instance.play(AudioType.Sound_tag);
                }
                break;
            case ButtonID.BTN_UISHOP_COINS:
                show_coin();
                Instance<AudioController>.instance.play(AudioType.Sound_tag);
                break;
            case ButtonID.BTN_UISHOP_GEMS:
                show_gem();
                Instance<AudioController>.instance.play(AudioType.Sound_tag);
                break;
            case ButtonID.BTN_UISHOP_PHYSICAL:
                show_physical();
                Instance<AudioController>.instance.play(AudioType.Sound_tag);
                break;
            case ButtonID.BTN_UISHOP_BACK:
                // Coming from a match, back goes to mode selection, or to team selection in quick
                // play; from anywhere else it returns to the previous scene.
                if (SceneController.preLevel == Global.sceneGame)
                {
                    if (UIChooseMode.gameMode != GameMode.QUICKPLAY)
                    {
                        SceneController.loadNextScene(Global.sceneChooseMode);
                    }
                    else
                    {
                        SceneController.loadNextScene(Global.sceneChooseTeam);
                    }
                }
                else
                {
                    SceneController.backToPreScene();
                }
                break;

            // The dialog's NO button buys one copy and YES buys all remaining copies.
            case ButtonID.BTN_DIALOG_NO:
                //buy one
                if (GameData.TodayCardLeft[currentIndexInTenCard] == 0)
                {
                    break;
                }
                bool isEnough = false;
                // S-slot cards cost a fixed base price in gems with no per-copy increase; other
                // slots use the rising coin price shown on the label.
                if (currentIndexInTenCard >= 8)
                {
                    isEnough = Instance<UICoinGroup>.instance.cost(Global.card_today_cost[currentIndexInTenCard], CoinType.GEM);
                }
                else
                {
                    isEnough = Instance<UICoinGroup>.instance.cost((Global.card_today_cost[currentIndexInTenCard] + (100 - GameData.TodayCardLeft[currentIndexInTenCard]) * addcount[currentIndexInTenCard / 2]), CoinType.COIN);
                }
                if (isEnough)
                {
                    showTip();
                    //data
                    GameData.TodayCardLeft[currentIndexInTenCard]--;
                    labelLeft.text = "x" + GameData.TodayCardLeft[currentIndexInTenCard];
                    labelOneCost.text = (Global.card_today_cost[currentIndexInTenCard] + (100 - GameData.TodayCardLeft[currentIndexInTenCard]) * addcount[currentIndexInTenCard / 2]) + "";
                    labelAllCost.text = getAllCost((Global.card_today_cost[currentIndexInTenCard] + (100 - GameData.TodayCardLeft[currentIndexInTenCard]) * addcount[currentIndexInTenCard / 2]), addcount[currentIndexInTenCard / 2], GameData.TodayCardLeft[currentIndexInTenCard]) + "";
                    GameData.CardsCount[cardBuy.indexInTeamData]++;
                    cardBuy.refreshInfomation();
                    if (GameData.TodayCardLeft[currentIndexInTenCard] == 0)
                    {
                        labelOneCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn3";
                        labelAllCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn3";

                        labelOneCost.text = 0 + "";
                    }
                    //flurry
                    if (MathHelper.isArrayHaveNum(GameHelper.getRateSTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(0);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(2);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateBTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(4);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateCTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(6);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateDTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(8);
                    }
                }
                else
                {
                    if (currentIndexInTenCard >= 8)
                    {
                        Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                    }
                    else
                    {
                        Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                    }
                    // On a shortage the dialog closes after the message so the shortage notice is
                    // not hidden behind it.
                    dialog.close();
                }
                break;
            case ButtonID.BTN_DIALOG_YES:
                //buy all
                if (GameData.TodayCardLeft[currentIndexInTenCard] == 0)
                {
                    break;
                }
                bool isEnough2 = false;
                if (currentIndexInTenCard >= 8)
                {
                    // Buying all S-slot copies costs base price times remaining stock in gems; for
                    // example, 30 gems with 4 left costs 120.
                    isEnough2 = Instance<UICoinGroup>.instance.cost(Global.card_today_cost[currentIndexInTenCard] * GameData.TodayCardLeft[currentIndexInTenCard], CoinType.GEM);
                }
                else
                {
                    // For coin slots, the price of the remaining copies is charged in a single
                    // cost call.
                    isEnough2 = Instance<UICoinGroup>.instance.cost(getAllCost((Global.card_today_cost[currentIndexInTenCard] + (100 - GameData.TodayCardLeft[currentIndexInTenCard]) * addcount[currentIndexInTenCard / 2]), addcount[currentIndexInTenCard / 2], GameData.TodayCardLeft[currentIndexInTenCard]), CoinType.COIN);
                }
                if (isEnough2)
                {
                    showTip();
                    //data
                    GameData.CardsCount[cardBuy.indexInTeamData] += GameData.TodayCardLeft[currentIndexInTenCard];
                    cardBuy.refreshInfomation();
                    GameData.TodayCardLeft[currentIndexInTenCard] = 0;
                    labelLeft.text = "x0";
                    labelOneCost.text = 0 + "";
                    labelAllCost.text = 0 + "";
                    if (GameData.TodayCardLeft[currentIndexInTenCard] == 0)
                    {
                        labelOneCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn3";
                        labelAllCost.transform.parent.GetComponent<UIButton>().normalSprite = "sprite_dialog_btn3";
                    }
                    //flurry
                    if (MathHelper.isArrayHaveNum(GameHelper.getRateSTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(1);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(3);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateBTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(5);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateCTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(7);
                    }
                    else if (MathHelper.isArrayHaveNum(GameHelper.getRateDTeam(), cardBuy.indexInTeamData))
                    {
                        Platform.flurryEventBuyCard(9);
                    }
                }
                else
                {
                    if (currentIndexInTenCard >= 8)
                    {
                        Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
                    }
                    else
                    {
                        Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
                    }
                    dialog.close();
                }
                break;

            default:
                LogUtils.Error("not find id: " + id);
                break;
        }
    }

    public void OnIAPSuccess(int index)
    {
        // Indexes 0-5 are coin packs and 6-11 are gem packs, animated from the matching tile
        // (index minus 6 for gems). Any other index only reaches the checks below.
        if (index < 6)
        {
            Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, textureCoinType[index].transform.localPosition, Global.shopreward_coin[index],textureCoinType[index].transform.parent);
        }
        else if (index >= 6 && index < 12)
        {
            Instance<UICoinGroup>.instance.rewardAnimation(CoinType.GEM, textureCoinType[index - 6].transform.localPosition, Global.shopreward_gem[index - 6],textureCoinType[index - 6].transform.parent);
        }
        // Every pack except the first of each group (indexes 0 and 6) hides the ad-free badges;
        // for example, index 7, the second gem pack, gives 7 % 6 = 1 and hides them.
        if (index % 6 > 0)
        {
            for (int i = 0; i < 5; i++)
            {
                spriteAdFree[i].gameObject.SetActiveRecursively(false);
            }
        }
        Platform.flurryEventIAP(index);
    }

    private int getAllCost(int a1, int d, int n)
    {
        // Sum of an arithmetic series: n terms starting at a1 and rising by d each. For example,
        // a1 = 100, d = 10 and n = 3 gives 300 + 30 = 330, which is 100 + 110 + 120.
        return n * a1 + (n - 1) * n * d / 2;
    }

    void changeClickButtonSprite(int current)
    {
        // The selected tab button gets the highlighted sprite and a dark label, and the others get
        // the plain sprite and white labels; labelsInShop must be at least as long as btnsInShop.
        for (int i = 0; i < btnsInShop.Length; i++)
        {
            if (i == current)
            {
                btnsInShop[i].normalSprite = "sprite_teammanage_btn1";
                labelsInShop[i].color = new Color(0.08627451f, 0.11764706f, 0.15294118f);
            }
            else
            {
                btnsInShop[i].normalSprite = "sprite_teammanage_btn2";
                labelsInShop[i].color = Color.white;
            }
        }
    }
    void showTip()
    {
        labelTip.gameObject.SetActiveRecursively(true);
        // The tip names the team of the card just bought, read from the team data loaded in Awake.
        labelTip.text = "You got " + LoadData.teamDatas[cardBuy.indexInTeamData].data_name.ToUpper() + " card.";

        TweenPosition tweenPosition = labelTip.GetComponent<TweenPosition>();
        tweenPosition.enabled = true;
        // The label rises from y 50 to 70 over 1.3 seconds. The fade starts after 0.8 seconds and
        // lasts 0.5 seconds, so both end together.
        tweenPosition.from = new Vector3(0, 50, 0);
        tweenPosition.to = new Vector3(0, 70, 0);
        tweenPosition.method = UITweener.Method.EaseOut;
        tweenPosition.duration = 1.3F;
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
        // Old finish callbacks are cleared before hideTip is added so repeated purchases do not
        // stack several callbacks.
        tweenPosition.onFinished.Clear();
        tweenPosition.SetOnFinished(hideTip);

        TweenAlpha tweenAlpha = labelTip.GetComponent<TweenAlpha>();
        tweenAlpha.enabled = true;
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.method = UITweener.Method.EaseOut;
        tweenAlpha.delay = 0.8F;
        tweenAlpha.duration = 0.5F;
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
    }
    void hideTip()
    {
        labelTip.gameObject.SetActiveRecursively(false);
    }

   public void SetMyShopLayout()
    {
        if (!transform.Find ("UIShop/SpriteBg/BtnTeam").Equals (null)) {
            // Moves the team tab button to the left slot at (-140, 141); called once the coins
            // button has been removed in Update.
            transform.Find ("UIShop/SpriteBg/BtnTeam").localPosition = new Vector3 (-140, 141, 0);
        }
    }
    public void SetMyShopLayoutTwo()
    {
        if (!transform.Find ("UIShop/SpriteBg/BtnPhysical").Equals (null)) {
            // Moves the physical tab button to the right slot at (140, 141); called once the gems
            // button has been removed in Update.
            transform.Find ("UIShop/SpriteBg/BtnPhysical").localPosition = new Vector3 (140, 141, 0);
        }
    }
}
