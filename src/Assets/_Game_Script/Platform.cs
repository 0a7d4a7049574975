/*
 * Bridges the Unity game to its Android host activity and keeps one game object alive across
 * scenes to receive callbacks from it. Awake keeps the first instance, loads resource data, then
 * runs init once. init caches the Unity player's current activity on Android, grants pending
 * limited-offer items, resets the time-bonus index on a new day and schedules notifications.
 * Nearly every static method forwards to a Java method of the same or similar name on that cached
 * activity. When the activity is null, as on any platform other than Android, those calls do
 * nothing and queries return false, 0 or -1. Instance methods handle purchase, full-screen-closed
 * and ad-closed events by updating GameData, a static flag or the open scene's UI.
 */
using UnityEngine;

public class Platform : MonoBehaviour {

    /// <summary>
    /// Both are set together in init, and only on Android; a non-null currentActivity is the check
    /// each bridge method makes before calling into Java.
    /// </summary>
    public static AndroidJavaClass jc;
    public static AndroidJavaObject currentActivity;
    /// <summary>
    /// Set only by the first init call, so it marks when the platform layer started rather than any
    /// later scene load.
    /// </summary>
    public static float timeBonusTime;
    /// <summary>
    /// Holds the one surviving Platform; Awake destroys any later copy so callbacks and saves are
    /// handled by a single object.
    /// </summary>
    private static Platform instance = null;
    public static bool isFeatureViewShowed = false;
    /// <summary>
    /// Guards init so a second call returns without repeating the item grants, analytics event or
    /// notifications.
    /// </summary>
    private static bool isInit = false;
    /// <summary>
    /// Position matters: onPurcaseSuccess uses the index of a matched entry, so SKU_ID and HYPER_ID
    /// must stay the same length and in matching order.
    /// </summary>
    private static string[] SKU_ID = {"sku_199","sku_499","sku_999","sku_1999","sku_4999","sku_9999"};
    private static string[] HYPER_ID = { "hyper_199", "hyper_499", "hyper_999", "hyper_1999", "hyper_4999", "hyper_9999" };
    /// <summary>
    /// Only its first element is compared, on the first pass of the purchase loop.
    /// </summary>
    private static string[] OFFER_ID = { "offer_499" };
    /// <summary>
    /// Set by onAdClosed; nothing in this class clears it.
    /// </summary>
    public static bool isShowADReward = false;

    void Awake()
    {
        // The first Platform becomes the singleton and survives scene changes; a copy created by a
        // later scene is destroyed before it loads data or runs init.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            // Returning here keeps the doomed duplicate from reloading resource data.
            return;
        }

        // load game data
        LoadData.LoadDataInResource();

        // init game
        init();


        // Runs on each Awake that keeps the instance; "XX" makes setShowedRate call only
        // ShowXTADS, not ShowRRemove.
        Platform.setShowedRate("XX");

    }

    void OnDestroy()
    {
        // Only the singleton clears the static reference; destroyed duplicates leave it pointing
        // at the live instance.
        if (this == instance)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Having no parameter, this runs when focus is gained and when it is lost, so GameData is
    /// saved each time the app is switched away from or back to.
    /// </summary>
    void OnApplicationFocus()
    {
        GameData.save();
    }
	
    public static void init()
    {
        if (isInit)
        {
            return; 
        }
        isInit = true;

        timeBonusTime = Time.realtimeSinceStartup;
        // The activity is fetched once; off Android jc and currentActivity stay null, which turns
        // every bridge call into a no-op.
        if (currentActivity == null && Application.platform == RuntimePlatform.Android)
        { 
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }


         // Reports the all-teams unlock at most once: the GameData flag is set before the event is
         // sent, so later runs skip it.
         if (GameHelper.getUserHaveTeamCount() == Global.TeamCount && GameData.IsFlurryAllTeam == false)
         {
             GameData.IsFlurryAllTeam = true;
             Platform.flurryEventUnlockAllTeam();
         }

         // Grants limited-offer items not yet added. For example, if the activity reports 3 cards
         // and 1 package, slot 7 of CardsCount grows by 3 and AdvancePackageCount by 1.
         // IsAddLimitedSuccess then blocks any repeat here or in onPurcaseSuccess. Off Android
         // both counts are 0, so nothing is granted.
         if (GameData.IsAddLimitedSuccess == false && getCardCount() > 0 && getPackageCount() > 0)
         {
             GameData.CardsCount[7] += getCardCount();
             GameData.AdvancePackageCount += getPackageCount();
             GameData.IsAddLimitedSuccess = true;

             // Only the main menu UI is told about the grant.
             if (Application.loadedLevel == Global.sceneMainmenu)
             {
                 Instance<UIMain>.instance.OnIAPSuccess();
             }
         }

         // A new day restarts the time-bonus sequence at its first entry.
         if (GameHelper.isNextDay_TimeBonus())
        {
            GameData.indexOfTimeBonus = 0;
        }

        // Notification IDs 1 and 2 take the first two entries of Global.str_notification.
        if (GameData.isNotificationOn)
        {
            setNotification(1, Global.str_notification[0]);
            setNotification(2, Global.str_notification[1]);
        }

    }

    /// <summary>
    /// -1 is returned only when there is no activity; otherwise the value comes straight from
    /// internalGetTimeLeft.
    /// </summary>
    public static long GetTimeLeft()
    {
        if (currentActivity != null)
        {
            return (long)currentActivity.Call<long>("internalGetTimeLeft");
        }
        else
        {
            return -1;
        }
    }

    public static void hideFakeLoading()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("hideFakeLoading");
        }
    }

    public static void showFeatureView()
    {
    }

    public static void closeFeatureView()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("closeFeatureView");
        }
    }

    public static void showFullScreen(bool exit)
    {
        if (currentActivity != null)
        {
        }
    }

    public static void closeFullScreen()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("closeFullScreen");
        }
    }

    /// <summary>
    /// Without an activity, the block after the if returns false.
    /// </summary>
    public static bool isFullScreenShowing()
    {

        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("isFullScreenShowing");
        }
        {
            return false;
        }
    }

    public static bool isFullScreenReady()
    {

        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("isFullScreenReady");
        }
        {
            return false;
        }
    }

    public static void rate()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("Rate");
        }
    }

    public static void moreGame()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("MoreGame");
        }
    }

    /// <summary>
    /// Forwards to UIMain only when the main menu scene is loaded and does nothing in other scenes.
    /// </summary>
    public void onFullScreenSmallClosed()
    {
        if (Application.loadedLevel == Global.sceneMainmenu)
        {
            Instance<UIMain>.instance.onFullScreenClosed();
        }
    }

    /// <summary>
    /// Off Android this always reports no network access.
    /// </summary>
    public static bool isNetworkAccess()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("isNetworkAccess");
        }
        return false;
    }

    /// <summary>
    /// The day and month checks are made by the activity; without one, both report false.
    /// </summary>
    public static bool isNextDayBonus()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("isNextDayBonus");
        }
        return false;
    }

    public static bool isNewMonth()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("isNewMonth");
        }
        return false;
    }

    /// <summary>
    /// The ID and text are passed unchanged to the activity.
    /// </summary>
    public static void setNotification(int id,string message)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("SetNotification", id, message);
        }
    }

    /// <summary>
    /// Matches the purchased product ID against three tables in one pass over six indices. Index 0
    /// also checks OFFER_ID, and a match on "offer_499" grants the limited items once, as in init.
    /// A SKU_ID or HYPER_ID match at index i calls setAdFree for every tier except i = 0. In the
    /// shop scene it reports i for a SKU or i + 6 for a hyper item, so "hyper_999" at i = 2 gives
    /// 8. An unknown ID falls through all six passes and changes nothing.
    /// </summary>
    public void onPurcaseSuccess(string purchaseSku)
    {
        for (int i = 0; i < SKU_ID.Length; i++)
        {
            // The i < 1 guard keeps the one-entry OFFER_ID from being indexed past its end.
            if (i < 1 && purchaseSku.Equals(OFFER_ID[i]))
            {
               if (GameData.IsAddLimitedSuccess == false && getCardCount() > 0 && getPackageCount() > 0)
               {
                   GameData.CardsCount[7] += getCardCount();
                   GameData.AdvancePackageCount += getPackageCount();
                   GameData.IsAddLimitedSuccess = true;

                   if (Application.loadedLevel == Global.sceneMainmenu)
                   {
                       Instance<UIMain>.instance.OnIAPSuccess();
                   }
               }
               // Returns whether or not items were granted, so an offer already claimed is not
               // compared against the other tables.
               return;
            }
            else if (purchaseSku.Equals(SKU_ID[i]))
            {
                // set ad free
                if (i != 0)
                {
                    // The lowest tier, index 0, does not call setAdFree.
                    setAdFree();
                }

                if (Application.loadedLevel==Global.sceneShop)
                {
                    Instance<UIShop>.instance.OnIAPSuccess(i);
                }
                return;
            }
            else if (purchaseSku.Equals(HYPER_ID[i]))
            {
                // set ad free
                if (i != 0)
                {
                    setAdFree();
                }

                if (Application.loadedLevel == Global.sceneShop)
                {
                    // Hyper purchases reach the shop as 6 to 11, after the six SKU tiers at 0 to
                    // 5.
                    Instance<UIShop>.instance.OnIAPSuccess(i + 6);
                }
                return;
            }
        }
    }

    /// <summary>
    /// True only means the request reached the activity; the purchase outcome is not known when
    /// this returns.
    /// </summary>
    public static bool callBilling(int id)
    {
        if (currentActivity != null)
        {
                currentActivity.Call("callBilling", id);
            return true;
        }
        

        return false;
    }

    public static bool getIsAdFree()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("getIsAdFree");
        }
        return false;
    }

    /// <summary>
    /// Only dismisses the feature view and any full-screen view; no ad-free flag is stored on the
    /// C# side, and getIsAdFree reads the activity's state.
    /// </summary>
    public static void setAdFree()
    {
        closeFeatureView();
        closeFullScreen();
    }

    /// <summary>
    /// Coin and gem balances are read from the activity rather than GameData; without it they read
    /// as 0, and TutorialController passes a negative count to the add methods to clear a balance.
    /// </summary>
    public static int getCoinCount()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("getCoinCount");
        }

        return 0;
    }

    public static void addCoinCount(int count)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("addCoinCount",count);
        }
    }

    public static int getGemCount()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("getGemCount");
        }

        return 0;
    }

    public static void addGemCount(int count)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("addGemCount",count);
        }
    }

    public static int getCardCount()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("getCardCount");
        }
        return 0;
    }

    public static int getPackageCount()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("getPackageCount");
        }
        return 0;
    }

    /// <summary>
    /// From here the analytics methods follow one pattern: they forward the argument, if any, to
    /// the Java method of the same name and do nothing without an activity.
    /// </summary>
    public static void flurryEventUnlockAllTeam()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventUnlockAllTeam");
        }
    }

    public static void flurryEventHighestLevel(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventHighestLevel",level);
        }
    }

    public static void flurryEventHighestLevelTeam(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventHighestLevelTeam", index);
        }
    }
    public static void flurryEventCoachUpgrade(int isGem)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventCoachUpgrade",isGem);
        }
    }
    public static void flurryEventUnlockAction(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventUnlockAction", index);
        }
    }
    public static void flurryEventUnlockClothe(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventUnlockClothe", index);
        }
    }
    public static void flurryEventUnlockBall(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventUnlockBall", index);
        }
    }
    public static void flurryEventBuyCard(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventBuyCard",index);
        }
    }
    public static void flurryEventIAP(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventIAP",index);
        }
    }
    public static void flurryEventBuyPhysical(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventBuyPhysical", index);
        }
    }

    public static void flurryEventQuickPlayStart()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventQuickPlayStart");
        }
    }
    //0: not lose
    //1: lose
    public static void flurryEventQuickPlayResult(int isLose)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventQuickPlayResult", isLose);
        }
    }
    public static void flurryEventLeaguePlayStart(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventLeaguePlayStart", index);
        }
    }
    //0: not lose
    //1: lose
    public static void flurryEventLeaguePlayResult(int isLose)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventLeaguePlayResult", isLose);
        }
    }
    public static void flurryEventUnlockLeague(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventUnlockLeague", index);
        }
    }
    public static void flurryEventPlayLeagueCount(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventPlayLeagueCount", index);
        }
    }
    public static void flurryEventFinishLeagueCount(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventFinishLeagueCount", index);
        }
    }
    public static void flurryEventWinLeagueCount(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventWinLeagueCount", index);
        }
    }
    public static void flurryEventDailyBonus(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventDailyBonus", index);
        }
    }
    public static void flurryEventTimeBonus(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventTimeBonus", index);
        }
    }
    public static void flurryEventAchievementWin(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventAchievementWin", index);
        }
    }
    public static void flurryEventAchievementOpenPackages(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventAchievementOpenPackages", index);
        }
    }
    public static void flurryEventAchievementCoachMax(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEventAchievementCoachMax", index);
        }
    }

    public static void flurryBuyPackage_Normal()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryBuyPackage_Normal");
        }
    }

    public static void flurryBuyPackage_Advance()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryBuyPackage_Advance");
        }
    }

    public static void flurryBuyTicket()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryBuyTicket");
        }
    }

    public static void flurryCostGemUnlockMode()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryCostGemUnlockMode");
        }
    }

    /// <summary>
    /// TutorialController reports steps 1 to 7 and 12 through this.
    /// </summary>
    public static void flurryTutorial(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryTutorial", index);
        }
    }

    public static void flurryFirstBuyNormalPackage()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryFirstBuyNormalPackage");
        }
    }


    public static void flurryFirstBuyAdvancePackage()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryFirstBuyAdvancePackage");
        }
    }

    public static void flurryOpenPackageCount(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryOpenPackageCount", index);
        }
    }

    public static void flurryLevel_Enter(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryLevel_Enter", index);
        }
    }

    public static void flurryLevel_Win(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryLevel_Win", index);
        }
    }

    public static void flurryLevel_Lose(int index)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryLevel_Lose", index);
        }
    }

    /// <summary>
    /// TutorialController reads this to allow the get-card step; setEnterRealGame is the matching
    /// setter on the activity.
    /// </summary>
    public static bool IsEnterRealGame()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("IsEnterRealGame");
        }
        else
        {
            return false;
        }
    }

    public static bool IsShowedRate()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("IsShowedRate");
        }
        else
        {
            return false;
        }
    }

    public static void setEnterRealGame()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("setEnterRealGame");
        }
    }

    /// <summary>
    /// These are substring checks, not equality: a value containing both "RR" and "XX" triggers
    /// both calls in that order, and any other value triggers neither.
    /// </summary>
    public static void setShowedRate(string sms)
    {
        // sms = RR, XX
        if (currentActivity != null && sms.Contains("RR"))
        {
            currentActivity.Call("ShowRRemove");
        }
        if (currentActivity != null && sms.Contains("XX"))
        {
            currentActivity.Call("ShowXTADS");
        }
    }

    public static bool IsLowSDK()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("IsLowSDK");
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// displayAd makes no readiness check on this side, so pair it with this query.
    /// </summary>
    public static bool isAdReadyToDisplay()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("isAdReadyToDisplay");
        }
        else
        {
            return false;
        }
    }

    public static void displayAd()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("displayAd");
        }
    }

    /// <summary>
    /// Ignores the message text; any ad close sets isShowADReward, which stays set until code
    /// outside this class clears it.
    /// </summary>
    public void onAdClosed(string message)
    {
        isShowADReward = true;
    }


    public static void RGameStartAndOver()
    {
    }


}
