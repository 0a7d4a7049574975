/*
 * Runs the main-menu scene as a singleton that switches between UIWidget panels (main,
 * achievements, package shop, package opening, settings, daily bonus, exit and a limited-time
 * offer) and records the visible one in currentWidget so the Escape handling in Update can route
 * back through handleBackEvent. Every button press comes into handleClick, which acceptID can
 * narrow to a single button while the tutorial runs. Persistent state lives in GameData statics:
 * package counts, card counts per team index, the daily-bonus day and the time-bonus index, with
 * currency changes going through UICoinGroup. Opening a package draws ten team indices into
 * packageResult, and indexInPackage tracks how many of them have been revealed. Cards are revealed
 * one at a time through init_package_open, or all at once by the skip button, and any card over
 * its limit becomes coins or gems. Update also runs the 300-second time-bonus countdown and the
 * two-day expiry of the limited-time offer.
 */
using System;
using UnityEngine;

public class UIMain : Instance<UIMain>
{
	public UIWidget widgetMain;

	public UIWidget widgetAchievement;

	public UIWidget widgetPackage;

	public UIWidget widgetPackage_Open;

	public UIWidget widgetSetting;

	public UIWidget widgetDailyBonus;

	public UIWidget widgetExit;

	/// <summary>
	/// The panel that back navigation treats as active. handleBackEvent compares it by reference,
	/// and it is set back to widgetMain whenever a dialog panel is dismissed.
	/// </summary>
	private UIWidget currentWidget;

	public GameObject ojBg;

	public UISprite spriteAchievementDot;

	public UISprite spriteMoreGamesDot;

	public UISprite spriteDailyBonusDot;

	public UISprite spriteTeamManageDot;

	public UISprite spriteShopDot;

	public GameObject ojOpen1;

	public GameObject ojOpen2;

	public UILabel labelNormalPackageCount;

	public UILabel labelAdvancePackageCount;

	public UILabel labelPackageRemainCardCount;

	public UILabel labelName;

	public UILabel labelLevel;

	public UILabel labelRate;

	public UILabel lableCardCount;

	public UISprite spriteCardCountProgress;

	public UISprite spriteUpgradeTag;

	public UICard card_Open1;

	/// <summary>
	/// Ten grid slots, one for each drawn card. show_package_open, the skip handler and
	/// playOpen2Animation all index 0..9, so the array needs at least ten entries.
	/// </summary>
	public UICard[] card_Open2;

	/// <summary>
	/// Team indices drawn for the package being opened. The card on display is always read as
	/// packageResult[indexInPackage - 1].
	/// </summary>
	private int[] packageResult;

	/// <summary>
	/// Number of drawn cards revealed so far. It is 1 after the first reveal and 10 once all are
	/// shown, and the skip handler jumps it straight to 10.
	/// </summary>
	private int indexInPackage;

	public UITexture textureOpenPackageEffect;

	public UITexture textureOpenPackageCoin;

	/// <summary>
	/// Coin or gem icons for the grid shown after a skip. They are indexed in parallel with
	/// card_Open2 and labelOpenPackageCoin.
	/// </summary>
	public UITexture[] textureOpenPackageCoin_Advance;

	public UILabel[] labelOpenPackageCoin;

	public UILabel labelTip;

	public UIButton btnNormalPackage;

	public UIButton btnAdvancePackage;

	public UIButton btnSkip;

	public UITexture textureTween_Normal;

	public UITexture textureTween_Advance;

	public UITexture textureTween_My;

	/// <summary>
	/// Set before show_package_open runs. It picks the draw function and which reward table,
	/// packageReward_normal or packageReward_Advance, pays out for converted cards.
	/// </summary>
	private bool isNormalPackage;

	public AchieveItem[] achievementItems;

	public UIScrollView scrollview_achievement;

	public UIPanel panelAchievemant;

	public DailyBonusItem[] dailyBonusItems;

	public UITexture textureReward;

	public UISprite spriteReward;

	public UIButton btnClaim;

	public UIButton btnDialyBack;

	public UILabel labelClaim;

	public UILabel labelRewardThing;

	public UILabel labelRewardCount;

	public UILabel labelTimeBonus;

	public UILabel labelBonusAdd;

	public UISprite spriteTimeBonusCoin;

	public UISprite spriteTimeBonusDot;

	public UIToggle toggleMusicTag;

	public UIToggle toggleSoundTag;

	public UIToggle toggleNotificationTag;

	public UIWidget widgetSetting_Small;

	public UIWidget widgetCredits;

	public UILabel labelSettingTitle;

	/// <summary>
	/// True while the settings dialog shows its credits subpanel, so SETTING_BACK first returns to
	/// settings instead of closing the dialog.
	/// </summary>
	private bool isShowingCredits;

	public UITexture btnLimitedTimeOffer;

	public UIButton btnExits;

	public UILabel labelExit;

	public UIDialog dialog;

	public TutorialController tutorial;

	public UITexture ojHand;

	/// <summary>
	/// Particle object created by showEffect. hideEffect and OnDestroy destroy it and clear the
	/// field.
	/// </summary>
	private GameObject ojEffect_OpenPackage;

	/// <summary>
	/// Static, so it outlives this scene instance. Start reads it to choose the first panel, and
	/// show_main, show_achievement and show_package write it so the same panel reopens on return;
	/// show_package_open leaves it unchanged.
	/// </summary>
	public static WidgetType_Main willShowWidgetType;

	public UIWidget widgetLimitedTimeOffer;

	public ADButton adButton;

	/// <summary>
	/// Gate checked by handleClick. A negative value blocks every click, zero accepts any button,
	/// and a positive value accepts only the button with that ID.
	/// </summary>
	public int acceptID;

	/// <summary>
	/// When true, PACKAGEBACK loads the team-manage scene instead of returning to the main panel.
	/// The PACKAGE button clears it, and PACKAGEBACK sets it during the Main_GetCard tutorial step.
	/// </summary>
	public static bool isPackageBackToTeamManage = false;

	private void OnDestroy()
	{
		// Destroys a lingering open-package particle effect along with the singleton teardown, and
		// drops the lazily created offer widget reference.
		base.OnDestroy();
		if (ojEffect_OpenPackage != null)
		{
			UnityEngine.Object.Destroy(ojEffect_OpenPackage);
			ojEffect_OpenPackage = null;
		}
		if (widgetLimitedTimeOffer != null)
		{
			widgetLimitedTimeOffer = null;
		}
	}

	private void Awake()
	{
		// Loads resource data during Awake, ahead of Start, which opens a panel and can start
		// reading team data.
		base.Awake();
		LoadData.LoadDataInResource();
	}

	private void Start()
	{
		// Starts the offer clock on the first run only. The value is seconds counted from the
		// start of the year using DayOfYear, so day 10 at 01:00:00 gives 10*86400+3600 = 867600.
		// checkLimitedTimeOffer builds the same format to compare against it.
		if (GameData.TimeStartGameTimeLimit == 0 && !GameData.IsCloseLimitedTimeOffer)
		{
			GameData.TimeStartGameTimeLimit = DateTime.Now.DayOfYear * 24 * 3600 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
		}
		// WidgetType_Main values other than these three call no show method here.
		switch (willShowWidgetType)
		{
		case WidgetType_Main.ACHIEVEMENT:
			show_achievement();
			break;
		case WidgetType_Main.MAIN:
			show_main();
			break;
		case WidgetType_Main.PACKAGE:
			show_package();
			break;
		}
		Instance<AudioController>.instance.play(AudioType.Music_main);
		// The platform flag makes the loading-overlay hide and the full-screen show run once, not
		// on every visit to this scene.
		if (!Platform.isFeatureViewShowed)
		{
			Platform.isFeatureViewShowed = true;
			Platform.hideFakeLoading();
			if (Platform.isFullScreenReady())
			{
				Platform.showFullScreen(false);
			}
		}
		// Hides the more-games button and its dot whenever they exist in the hierarchy; show_main
		// repeats this.
		if (base.transform.Find("UIMain/BtnMoreGames") != null)
		{
			base.transform.Find("UIMain/BtnMoreGames").gameObject.SetActiveRecursively(false);
			base.transform.Find("UIMain/SpriteMoreGamesDot").gameObject.SetActiveRecursively(false);
		}
	}

	private void Update()
	{
		// The countdown runs only while no bonus is waiting to be claimed and entries remain in
		// Global.timeBonus.
		if (!GameData.IsTimeBonusWaitClaim && GameData.indexOfTimeBonus < Global.timeBonus.Length)
		{
			// Once 300 seconds have passed since the last claim (Platform.timeBonusTime), the
			// bonus becomes claimable and the label switches from the countdown to the amount. The
			// coin and dot appear only if the main panel is the current one.
			if (Time.realtimeSinceStartup - Platform.timeBonusTime >= 300f)
			{
				GameData.IsTimeBonusWaitClaim = true;
				labelTimeBonus.text = Global.timeBonus[GameData.indexOfTimeBonus].ToString();
				if (currentWidget == widgetMain)
				{
					spriteTimeBonusCoin.gameObject.SetActiveRecursively(true);
					spriteTimeBonusDot.gameObject.SetActiveRecursively(true);
				}
			}
			else
			{
				// Builds the remaining time as "0M:SS" counting down from 5:00. For example, 75.4
				// s elapsed truncates to 75, giving minutes 4 - 75/60 = 3 and seconds 59 - 75%60 =
				// 44, so the label reads "03:44"; 0 s elapsed gives "04:59".
				Global.stringBuilder.Remove(0, Global.stringBuilder.Length);
				Global.stringBuilder.Append("0");
				Global.stringBuilder.Append(4 - (int)(Time.realtimeSinceStartup - Platform.timeBonusTime) / 60);
				Global.stringBuilder.Append(":");
				Global.stringBuilder.Append(((59 - (int)(Time.realtimeSinceStartup - Platform.timeBonusTime) % 60 < 10) ? "0" : string.Empty) + (59 - (int)(Time.realtimeSinceStartup - Platform.timeBonusTime) % 60));
				labelTimeBonus.text = Global.stringBuilder.ToString();
			}
		}
		// The offer expiry is checked every frame until the offer closes.
		if (!GameData.IsCloseLimitedTimeOffer)
		{
			checkLimitedTimeOffer();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			handleBackEvent();
		}
		// Hides the offer button every frame whenever it exists, whatever the offer state.
		if (base.transform.Find("UIMain/BtnTimeLimitOffer") != null)
		{
			base.transform.Find("UIMain/BtnTimeLimitOffer").gameObject.SetActiveRecursively(false);
		}
	}

	private void show_main()
	{
		// Makes the main panel current and hides the other panels. It then advances the
		// daily-bonus day, runs tutorial steps, refreshes the time-bonus display and sets the
		// notification dots.
		currentWidget = widgetMain;
		willShowWidgetType = WidgetType_Main.MAIN;
		widgetAchievement.gameObject.SetActiveRecursively(false);
		widgetSetting.gameObject.SetActiveRecursively(false);
		widgetPackage.gameObject.SetActiveRecursively(false);
		widgetExit.gameObject.SetActiveRecursively(false);
		widgetPackage_Open.gameObject.SetActiveRecursively(false);
		ojBg.gameObject.SetActiveRecursively(false);
		widgetMain.gameObject.SetActiveRecursively(true);
		Instance<UICoinGroup>.instance.hide();
		widgetDailyBonus.gameObject.SetActiveRecursively(false);
		// Daily-bonus calendar. A new month resets to day 0, and otherwise the next day advances
		// by one. Days run 0..27, so reaching 28 holds the day at 27 and marks it claimed, which
		// means no further bonus until the month changes. BTN_DIALOG_YES repeats this block.
		if (Platform.isNewMonth())
		{
			GameData.CurrentDay = 0;
			GameData.IsGetCurrentDayBonus = false;
			GameData.CurrentMonth++;
		}
		else if (Platform.isNextDayBonus())
		{
			GameData.CurrentDay++;
			GameData.IsGetCurrentDayBonus = false;
			if (GameData.CurrentDay == 28)
			{
				GameData.CurrentDay = 27;
				GameData.IsGetCurrentDayBonus = true;
			}
		}
		// The bonus dialog opens by itself only with network access, an unclaimed day and the
		// tutorial finished. Its back button is hidden so the player has to claim first, and
		// handleBackEvent likewise dismisses it only after a claim.
		if (Platform.isNetworkAccess() && !GameData.IsGetCurrentDayBonus && GameData.IsFinishTutorial)
		{
			show_bonus();
			btnDialyBack.gameObject.SetActiveRecursively(false);
		}
		// Picks tutorial steps depending on whether the player has entered a real game.
		if (!Platform.IsEnterRealGame())
		{
			tutorial.do_tutorial(TutorialType.Main_Welcome);
			tutorial.do_tutorial(TutorialType.Game_RealGame);
		}
		else
		{
			tutorial.do_tutorial(TutorialType.Main_GetCard);
		}
		if (TutorialController.willShowEnd)
		{
			tutorial.do_tutorial(TutorialType.Main_League);
		}
		ojHand.gameObject.SetActiveRecursively(false);
		// Once every time bonus has been used, the label, coin and dot stay hidden.
		if (GameData.indexOfTimeBonus == Global.timeBonus.Length)
		{
			spriteTimeBonusDot.gameObject.SetActiveRecursively(false);
			spriteTimeBonusCoin.gameObject.SetActiveRecursively(false);
			labelTimeBonus.gameObject.SetActiveRecursively(false);
		}
		else
		{
			// Repeats the 300-second check from Update so the panel shows the correct state as
			// soon as it opens.
			if (Time.realtimeSinceStartup - Platform.timeBonusTime >= 300f)
			{
				GameData.IsTimeBonusWaitClaim = true;
				labelTimeBonus.text = Global.timeBonus[GameData.indexOfTimeBonus].ToString();
			}
			if (!GameData.IsTimeBonusWaitClaim)
			{
				spriteTimeBonusCoin.gameObject.SetActiveRecursively(false);
				spriteTimeBonusDot.gameObject.SetActiveRecursively(false);
			}
			else
			{
				labelTimeBonus.text = Global.timeBonus[GameData.indexOfTimeBonus].ToString();
			}
		}
		// The static flag is cleared, and any item's init may set it. The loop stops at the first
		// item that sets it, so the items after that one are not initialised here.
		AchieveItem.isNeedClaim = false;
		for (int i = 0; i < achievementItems.Length; i++)
		{
			achievementItems[i].init();
			if (AchieveItem.isNeedClaim)
			{
				break;
			}
		}
		if (AchieveItem.isNeedClaim)
		{
			spriteAchievementDot.gameObject.SetActiveRecursively(true);
		}
		else
		{
			spriteAchievementDot.gameObject.SetActiveRecursively(false);
		}
		labelBonusAdd.gameObject.SetActiveRecursively(false);
		// This call can close the offer, and the button is hidden in that case.
		checkLimitedTimeOffer();
		if (GameData.IsCloseLimitedTimeOffer)
		{
			btnLimitedTimeOffer.gameObject.SetActiveRecursively(false);
		}
		if (GameData.IsClickMoreGames)
		{
			spriteMoreGamesDot.gameObject.SetActiveRecursively(false);
		}
		if (GameData.IsGetCurrentDayBonus || !Platform.isNetworkAccess())
		{
			spriteDailyBonusDot.gameObject.SetActiveRecursively(false);
		}
		// The team-manage dot shows while any of the four first-visit flags is still set.
		if (GameData.IsFirstEnterBall || GameData.IsFirstEnterAction || GameData.IsFirstEnterClothe || GameData.IsFirstEnterTeam)
		{
			spriteTeamManageDot.gameObject.SetActiveRecursively(true);
		}
		else
		{
			spriteTeamManageDot.gameObject.SetActiveRecursively(false);
		}
		if (GameData.IsFirstEnterShopCard)
		{
			spriteShopDot.gameObject.SetActiveRecursively(true);
		}
		else
		{
			spriteShopDot.gameObject.SetActiveRecursively(false);
		}
		if (base.transform.Find("UIMain/BtnMoreGames") != null)
		{
			base.transform.Find("UIMain/BtnMoreGames").gameObject.SetActiveRecursively(false);
			base.transform.Find("UIMain/SpriteMoreGamesDot").gameObject.SetActiveRecursively(false);
		}
	}

	private void checkLimitedTimeOffer()
	{
		// Builds the current time in the same seconds-of-year format as Start. A difference of
		// more than 172800 s (two days) in either direction closes the offer for good and
		// dismisses its panel if it is open. For example, a start at day 10 00:00:00 (864000) and
		// a current time of day 12 00:00:01 (1036801) differ by 172801, which closes it.
		int num = DateTime.Now.DayOfYear * 24 * 3600 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
		if (Mathf.Abs(num - GameData.TimeStartGameTimeLimit) > 86400 * 2)
		{
			GameData.IsCloseLimitedTimeOffer = true;
			if (widgetLimitedTimeOffer != null && currentWidget == widgetLimitedTimeOffer)
			{
				GameHelper.DismissDialog(widgetLimitedTimeOffer);
				currentWidget = widgetMain;
			}
		}
	}

	private void show_achievement()
	{
		// Shows the achievements panel with the background and coin bar. Only the main panel is
		// hidden; other panels keep their state.
		currentWidget = widgetAchievement;
		willShowWidgetType = WidgetType_Main.ACHIEVEMENT;
		widgetMain.gameObject.SetActiveRecursively(false);
		widgetAchievement.gameObject.SetActiveRecursively(true);
		ojBg.gameObject.SetActiveRecursively(true);
		Instance<UICoinGroup>.instance.show();
		if (!Platform.IsLowSDK())
		{
		}
	}

	private void show_bonus()
	{
		// Fills the daily-bonus dialog for GameData.CurrentDay. The reward kind follows the slot
		// in a seven-day week (CurrentDay % 7), and the amount comes from
		// Global.dailyBonus[CurrentDay / 7][CurrentDay % 7]. For example, day 9 is week 1, slot 2,
		// showing normal packages x dailyBonus[1][2].
		currentWidget = widgetDailyBonus;
		widgetDailyBonus.gameObject.SetActiveRecursively(true);
		// Slot 4 is the card reward. It uses that day's item texture, scaled to 0.4, when one
		// exists, and otherwise falls back to the sprite of item 0.
		if (GameData.CurrentDay % 7 == 4)
		{
			if (dailyBonusItems[GameData.CurrentDay].textureReward.mainTexture == null)
			{
				textureReward.mainTexture = null;
				spriteReward.spriteName = dailyBonusItems[0].spriteReward.spriteName;
				spriteReward.MakePixelPerfect();
				spriteReward.gameObject.SetActiveRecursively(true);
			}
			else
			{
				textureReward.mainTexture = dailyBonusItems[GameData.CurrentDay].textureReward.mainTexture;
				textureReward.MakePixelPerfect();
				textureReward.transform.localScale = Vector3.one * 0.4f;
				spriteReward.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			textureReward.mainTexture = null;
			spriteReward.spriteName = dailyBonusItems[GameData.CurrentDay].spriteReward.spriteName;
			spriteReward.gameObject.SetActiveRecursively(true);
			spriteReward.MakePixelPerfect();
		}
		// The claim button's sprite and label reflect whether today's bonus was already taken.
		if (GameData.IsGetCurrentDayBonus)
		{
			btnClaim.normalSprite = "sprite_dialog_btn3";
			labelClaim.text = "CLAIMED";
		}
		else
		{
			btnClaim.normalSprite = "sprite_dialog_btn";
			labelClaim.text = "CLAIM";
		}
		// Slot mapping: 0 and 3 are coins, 1 and 5 are cash, 2 is normal packages, 6 is advance
		// packages, and 4 is cards.
		if (GameData.CurrentDay % 7 == 0 || GameData.CurrentDay % 7 == 3)
		{
			labelRewardThing.text = "COINS";
			labelRewardCount.text = "x " + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
		}
		else if (GameData.CurrentDay % 7 == 1 || GameData.CurrentDay % 7 == 5)
		{
			labelRewardThing.text = "CASH";
			labelRewardCount.text = "x " + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
		}
		else if (GameData.CurrentDay % 7 == 2)
		{
			labelRewardThing.text = "NORMAL PACKAGES";
			labelRewardCount.text = "x " + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
		}
		else if (GameData.CurrentDay % 7 == 6)
		{
			labelRewardThing.text = "ADVANCE PACKAGES";
			labelRewardCount.text = "x " + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
		}
		else if (GameData.CurrentDay % 7 == 4)
		{
			// For slot 4, if adding the bonus cards to the daily-bonus team would be too many,
			// coins are shown instead, worth the card count times packageReward_normal[3]. The
			// claim handler applies the same test, so the label matches the payout.
			if (GameHelper.isCardTooMuch(GameData.CardsCount[GameHelper.getDailyBonusTeamIndex()] + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7], GameHelper.getDailyBonusTeamIndex()))
			{
				labelRewardThing.text = "COINS";
				labelRewardCount.text = "x " + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7] * Global.packageReward_normal[3];
			}
			else
			{
				labelRewardThing.text = "RATE A CARDS";
				labelRewardCount.text = "x " + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
			}
		}
		Instance<AudioController>.instance.play(AudioType.Sound_dialog);
	}

	public void show_package()
	{
		// Shows the package shop, refreshes both counts and clears the tip, effect and purchase
		// tween textures.
		currentWidget = widgetPackage;
		willShowWidgetType = WidgetType_Main.PACKAGE;
		widgetMain.gameObject.SetActiveRecursively(false);
		widgetPackage_Open.gameObject.SetActiveRecursively(false);
		widgetPackage.gameObject.SetActiveRecursively(true);
		ojBg.gameObject.SetActiveRecursively(true);
		widgetDailyBonus.gameObject.SetActiveRecursively(false);
		refreshPackageCount();
		Instance<UICoinGroup>.instance.show();
		labelTip.gameObject.SetActiveRecursively(false);
		hideEffect();
		textureTween_Advance.gameObject.SetActiveRecursively(false);
		textureTween_Normal.gameObject.SetActiveRecursively(false);
		// A type with zero packages shows the btn2 sprite with white text; one or more shows btn4
		// with black text.
		if (GameData.NormalPackageCount == 0)
		{
			btnNormalPackage.normalSprite = "sprite_teammanage_btn2";
			labelNormalPackageCount.color = Color.white;
		}
		else
		{
			btnNormalPackage.normalSprite = "sprite_teammanage_btn4";
			labelNormalPackageCount.color = Color.black;
		}
		if (GameData.AdvancePackageCount == 0)
		{
			btnAdvancePackage.normalSprite = "sprite_teammanage_btn2";
			labelAdvancePackageCount.color = Color.white;
		}
		else
		{
			btnAdvancePackage.normalSprite = "sprite_teammanage_btn4";
			labelAdvancePackageCount.color = Color.black;
		}
	}

	public void show_package_open()
	{
		// Callers must decrement the package count and set isNormalPackage first. The method draws
		// ten cards, loads them all into the grid at 0.7 scale, and shows the first in card_Open1.
		// Advancing indexInPackage to 1 makes the remaining label read "x9" before
		// init_package_open credits that first card.
		currentWidget = widgetPackage_Open;
		widgetPackage.gameObject.SetActiveRecursively(false);
		widgetPackage_Open.gameObject.SetActiveRecursively(true);
		ojOpen2.SetActiveRecursively(false);
		Instance<UICoinGroup>.instance.hide();
		ojBg.gameObject.SetActiveRecursively(true);
		hideEffect();
		refreshPackageCount();
		indexInPackage = 0;
		if (isNormalPackage)
		{
			packageResult = GameHelper.getCards_NormalPackage();
		}
		else
		{
			packageResult = GameHelper.getCards_AdvancePackage();
		}
		for (int i = 0; i < 10; i++)
		{
			card_Open2[i].indexInTeamData = packageResult[i];
			card_Open2[i].refreshInfomation();
			card_Open2[i].transform.localScale = Vector3.one * 0.7f;
		}
		card_Open1.indexInTeamData = card_Open2[indexInPackage++].indexInTeamData;
		card_Open1.refreshInfomation();
		labelPackageRemainCardCount.text = "x" + (10 - indexInPackage);
		init_package_open();
		// Skip is hidden during the tutorial, so the tutorial proceeds through OPEN_NEXT.
		if (!GameData.IsFinishTutorial)
		{
			btnSkip.gameObject.SetActiveRecursively(false);
		}
	}

	public void show_setting()
	{
		// Opens settings with the toggles synced from GameData. The credits button is hidden by
		// path and the credits subpanel is reset.
		currentWidget = widgetSetting;
		widgetSetting.gameObject.SetActiveRecursively(true);
		widgetSetting.transform.Find("SpriteDialogBg/widgetSetting/BtnCredits").gameObject.SetActiveRecursively(false);
		Instance<AudioController>.instance.play(AudioType.Sound_dialog);
		if (GameData.isMusicOn)
		{
			toggleMusicTag.value = true;
		}
		else
		{
			toggleMusicTag.value = false;
		}
		if (GameData.isSoundOn)
		{
			toggleSoundTag.value = true;
		}
		else
		{
			toggleSoundTag.value = false;
		}
		if (GameData.isNotificationOn)
		{
			toggleNotificationTag.value = true;
		}
		else
		{
			toggleNotificationTag.value = false;
		}
		widgetCredits.gameObject.SetActiveRecursively(false);
		isShowingCredits = false;
		labelSettingTitle.text = "SETTINGS";
	}

	public void show_exit()
	{
		// Opens the exit dialog and moves its buttons to fixed positions. onFullScreenClosed later
		// moves the exit button to y -50.
		currentWidget = widgetExit;
		widgetExit.gameObject.SetActiveRecursively(true);
		if (base.transform.Find("UIExit/SpriteBg/BtnNo/BtnMoreGames") != null)
		{
			base.transform.Find("UIExit/SpriteBg/BtnNo/BtnMoreGames").gameObject.SetActiveRecursively(false);
		}
		Instance<AudioController>.instance.play(AudioType.Sound_dialog);
		btnExits.transform.localPosition = MathHelper.setY(btnExits.transform.localPosition, -100f);
		labelExit.transform.localPosition = MathHelper.setY(labelExit.transform.localPosition, 40f);
		base.transform.Find("UIExit/SpriteBg/BtnNo").transform.localPosition = MathHelper.setX(base.transform.Find("UIExit/SpriteBg/BtnNo").localPosition, -140f);
		base.transform.Find("UIExit/SpriteBg/BtnNo/BtnYes").transform.localPosition = MathHelper.setX(base.transform.Find("UIExit/SpriteBg/BtnNo/BtnYes").localPosition, 280f);
	}

	public void setAcceptID(int id)
	{
		acceptID = id;
	}

	/// <summary>
	/// Central dispatcher for this scene's buttons. handleBackEvent also calls it, so the acceptID
	/// gate applies to back navigation too.
	/// </summary>
	public void handleClick(ButtonID id)
	{
		if (acceptID < 0)
		{
			return;
		}
		// Any press that gets past the negative check cancels a pending delayed package bump
		// animation.
		if (IsInvoking("playMyPackageAnimation"))
		{
			CancelInvoke("playMyPackageAnimation");
		}
		// A positive acceptID accepts only the matching button, and zero lets every button
		// through.
		if (acceptID > 0 && (int)id != acceptID && acceptID != 0)
		{
			return;
		}
		switch (id)
		{
		case ButtonID.BTN_UIMAINMENU_QUICKPLAY:
			SceneController.loadNextScene(Global.sceneChooseTeam);
			break;
		case ButtonID.BTN_UIMAINMENU_CHAMPIONSHIP:
			// Quick-play and level modes are replaced by short season before the mode scene loads.
			if (UIChooseMode.gameMode == GameMode.QUICKPLAY || UIChooseMode.gameMode == GameMode.LEVELMODE)
			{
				UIChooseMode.gameMode = GameMode.SHORTSEASON;
			}
			SceneController.loadNextScene(Global.sceneChooseMode);
			break;
		case ButtonID.BTN_UIMAINMENU_MOREGAME:
			spriteMoreGamesDot.gameObject.SetActiveRecursively(false);
			GameData.IsClickMoreGames = true;
			Platform.moreGame();
			break;
		case ButtonID.BTN_UIMAINMENU_TEAMMANAGE:
			SceneController.loadNextScene(Global.sceneTeamManage);
			break;
		case ButtonID.BTN_UIMAINMENU_LEVEL:
			SceneController.loadNextScene(Global.sceneChooseLevel);
			break;
		case ButtonID.BTN_UIMAINMENU_ARCHIEVEMENT:
			show_achievement();
			break;
		case ButtonID.BTN_UIMAINMENU_ARCHIEVEMENT_BACK:
			show_main();
			break;
		// The daily bonus needs network access; without it, a tips dialog is shown instead.
		case ButtonID.BTN_UIMAINMENU_BONUS:
			if (Platform.isNetworkAccess())
			{
				show_bonus();
			}
			else
			{
				dialog.show();
				dialog.showOk();
				dialog.hideBtnClose();
				Instance<UIMain>.instance.dialog.setContent("You need to connect the network to receive daily bonus.");
				Instance<UIMain>.instance.dialog.setTitle("TIPS");
			}
			break;
		// Returns to the main panel through show_main, which recomputes the day and dots.
		case ButtonID.BTN_UIMAINMENU_BONUS_CLAIM:
			show_main();
			break;
		case ButtonID.BTN_UIMAINMENU_SETTING:
			show_setting();
			break;
		case ButtonID.BTN_UIMAINMENU_SETTING_BACK:
			// Back from the credits subpanel returns to settings; otherwise the settings dialog is
			// dismissed.
			if (!isShowingCredits)
			{
				GameHelper.DismissDialog(widgetSetting);
				currentWidget = widgetMain;
			}
			else
			{
				isShowingCredits = false;
				widgetCredits.gameObject.SetActiveRecursively(false);
				widgetSetting_Small.gameObject.SetActiveRecursively(true);
				labelSettingTitle.text = "SETTINGS";
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE:
			isPackageBackToTeamManage = false;
			show_package();
			// In the Main_GetCard tutorial step, input is locked to the buy-normal button and the
			// hand points at it.
			if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
			{
				setAcceptID((int)ButtonID.BTN_UIMAINMENU_PACKAGE_BUY_NORMAL);
				ojHand.gameObject.SetActiveRecursively(true);
				ojHand.transform.localPosition = new Vector3(80f, -150f, 0f);
				MathHelper.fitXPos(ojHand);
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE_BUY_ADVANCE:
			// An advance package costs 20 gems, and a failed cost shows a shortage message
			// instead. The count rises at once, and the bump animation follows after 0.75 s by
			// name.
			if (Instance<UICoinGroup>.instance.cost(20, CoinType.GEM))
			{
				showTip(false);
				textureTween_Advance.gameObject.SetActiveRecursively(true);
				textureTween_Advance.animation.Play();
				GameData.AdvancePackageCount++;
				refreshPackageCount();
				Invoke("playMyPackageAnimation", 0.75f);
				if (GameData.AdvancePackageCount == 0)
				{
					btnAdvancePackage.normalSprite = "sprite_teammanage_btn2";
					labelAdvancePackageCount.color = Color.white;
				}
				else
				{
					btnAdvancePackage.normalSprite = "sprite_teammanage_btn4";
					labelAdvancePackageCount.color = Color.black;
				}
				// Analytics reporting through Platform, with a separate one-time first-purchase
				// event.
				Platform.flurryBuyPackage_Advance();
				if (GameData.IsFirstBuyAdvance)
				{
					Platform.flurryFirstBuyAdvancePackage();
					GameData.IsFirstBuyAdvance = false;
				}
			}
			else
			{
				Instance<UICoinGroup>.instance.MyChangeShow("CASH SHORTAGE");
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE_BUY_NORMAL:
			// A normal package costs 1000 coins, and its bump animation is delayed 0.5 s. The
			// first-purchase event is reported only after the tutorial.
			if (Instance<UICoinGroup>.instance.cost(1000, CoinType.COIN))
			{
				showTip(true);
				textureTween_Normal.gameObject.SetActiveRecursively(true);
				textureTween_Normal.animation.Play();
				GameData.NormalPackageCount++;
				refreshPackageCount();
				Invoke("playMyPackageAnimation", 0.5f);
				if (GameData.NormalPackageCount == 0)
				{
					btnNormalPackage.normalSprite = "sprite_teammanage_btn2";
					labelNormalPackageCount.color = Color.white;
				}
				else
				{
					btnNormalPackage.normalSprite = "sprite_teammanage_btn4";
					labelNormalPackageCount.color = Color.black;
				}
				Platform.flurryBuyPackage_Normal();
				if (GameData.IsFinishTutorial && GameData.IsFirstBuyNormal)
				{
					GameData.IsFirstBuyNormal = false;
					Platform.flurryFirstBuyNormalPackage();
				}
			}
			else
			{
				Instance<UICoinGroup>.instance.MyChangeShow("COIN SHORTAGE");
			}
			// The tutorial moves on to open-normal whether or not the purchase succeeded.
			if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
			{
				setAcceptID((int)ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NORMAL);
				ojHand.gameObject.SetActiveRecursively(true);
				ojHand.transform.localPosition = new Vector3(-220f, -150f, 0f);
				MathHelper.fitXPos(ojHand);
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NORMAL:
			// Opens only when a package is owned, and the count is decremented before the draw.
			// During the tutorial, only OPEN_NEXT is accepted afterwards. Opening counters are
			// reported at exactly the 5th and 10th openings.
			if (GameData.NormalPackageCount > 0)
			{
				isNormalPackage = true;
				GameData.NormalPackageCount--;
				show_package_open();
				if (!GameData.IsFinishTutorial)
				{
					setAcceptID((int)ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NEXT);
				}
				GameData.Achieve_OpenPackage++;
				GameData.CountOpenPackage++;
				if (GameData.CountOpenPackage == 5)
				{
					Platform.flurryOpenPackageCount(0);
				}
				else if (GameData.CountOpenPackage == 10)
				{
					Platform.flurryOpenPackageCount(1);
				}
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_ADVANCE:
			// Same as the normal opening but for advance packages, with no tutorial gating.
			if (GameData.AdvancePackageCount > 0)
			{
				isNormalPackage = false;
				GameData.AdvancePackageCount--;
				show_package_open();
				GameData.Achieve_OpenPackage++;
				GameData.CountOpenPackage++;
				if (GameData.CountOpenPackage == 5)
				{
					Platform.flurryOpenPackageCount(0);
				}
				else if (GameData.CountOpenPackage == 10)
				{
					Platform.flurryOpenPackageCount(1);
				}
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_SKIP:
			// Reveals every remaining card at once in the grid. Slots at or past indexInPackage
			// have not been credited yet, so they are credited here and tested at their new count.
			// Slots already revealed are tested at their stored count plus one.
			ojOpen1.SetActiveRecursively(false);
			ojOpen2.SetActiveRecursively(true);
			hideEffect();
			playOpen2Animation();
			for (int i = 0; i < 10; i++)
			{
				if (i >= indexInPackage)
				{
					GameData.CardsCount[packageResult[i]]++;
				}
				if (!GameHelper.isCardTooMuch(GameData.CardsCount[packageResult[i]] + ((i >= indexInPackage) ? 0 : 1), packageResult[i]))
				{
					// A kept card shows no currency icon or amount in its slot.
					textureOpenPackageCoin_Advance[i].mainTexture = null;
					labelOpenPackageCoin[i].text = string.Empty;
					continue;
				}
				// An over-limit card is hidden from the grid, and its count is taken back if it
				// was credited here.
				card_Open2[i].gameObject.SetActiveRecursively(false);
				if (i >= indexInPackage)
				{
					GameData.CardsCount[packageResult[i]]--;
				}
				// Team indices below 30 pay coins by rate tier: D, C, B and A map to reward
				// entries 0..3 of the normal or advance table. Indices of 30 and above pay
				// packageReward_Advance[4] gems. For example, a C-rate card from a normal package
				// pays packageReward_normal[1].
				if (packageResult[i] < 30)
				{
					textureOpenPackageCoin_Advance[i].mainTexture = Resources.Load("Coin/texture_shop_coin5", typeof(Texture)) as Texture;
					int coins = 0;
					if (MathHelper.isArrayHaveNum(GameHelper.getRateDTeam(), packageResult[i]))
					{
						if (isNormalPackage)
						{
							coins = Global.packageReward_normal[0];
						}
						else
						{
							coins = Global.packageReward_Advance[0];
						}
					}
					else if (MathHelper.isArrayHaveNum(GameHelper.getRateCTeam(), packageResult[i]))
					{
						if (isNormalPackage)
						{
							coins = Global.packageReward_normal[1];
						}
						else
						{
							coins = Global.packageReward_Advance[1];
						}
					}
					else if (MathHelper.isArrayHaveNum(GameHelper.getRateBTeam(), packageResult[i]))
					{
						if (isNormalPackage)
						{
							coins = Global.packageReward_normal[2];
						}
						else
						{
							coins = Global.packageReward_Advance[2];
						}
					}
					else if (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), packageResult[i]))
					{
						if (isNormalPackage)
						{
							coins = Global.packageReward_normal[3];
						}
						else
						{
							coins = Global.packageReward_Advance[3];
						}
					}
					// Only slots not yet revealed are paid, because init_package_open already paid
					// the revealed ones; the label shows the amount either way.
					if (i >= indexInPackage)
					{
						Instance<UICoinGroup>.instance.reward(coins, CoinType.COIN);
					}
					labelOpenPackageCoin[i].text = "x" + coins;
				}
				else
				{
					textureOpenPackageCoin_Advance[i].mainTexture = Resources.Load("Coin/texture_shop_gem4", typeof(Texture)) as Texture;
					if (i >= indexInPackage)
					{
						Instance<UICoinGroup>.instance.reward(Global.packageReward_Advance[4], CoinType.GEM);
					}
					labelOpenPackageCoin[i].text = "x" + Global.packageReward_Advance[4];
				}
				textureOpenPackageCoin_Advance[i].MakePixelPerfect();
				// Grid positions form two rows of five: x = -80+100*(i%5), y = 50-100*(i/5), so
				// slot 7 sits at (120, -50). Each icon eases in from an offset of (-10, 10),
				// staggered 0.05 s per column, while shrinking from 0.6 to 0.4.
				textureOpenPackageCoin_Advance[i].transform.localPosition = card_Open2[i].transform.localPosition;
				TweenPosition tweenPos = textureOpenPackageCoin_Advance[i].GetComponent<TweenPosition>();
				tweenPos.enabled = true;
				tweenPos.method = UITweener.Method.EaseOut;
				tweenPos.from = MathHelper.setOffsetXYZ(new Vector3(-80 + 100 * (i % 5), 50 - 100 * (i / 5)), -10f, 10f, 0f);
				tweenPos.to = new Vector3(-80 + 100 * (i % 5), 50 - 100 * (i / 5));
				tweenPos.duration = 0.3f;
				tweenPos.delay = (i % 5) * 0.05f;
				tweenPos.ResetToBeginning();
				tweenPos.PlayForward();
				TweenScale tweenScale = textureOpenPackageCoin_Advance[i].GetComponent<TweenScale>();
				tweenScale.enabled = true;
				tweenScale.method = UITweener.Method.EaseOut;
				tweenScale.from = Vector3.one * 0.6f;
				tweenScale.to = Vector3.one * 0.4f;
				tweenScale.duration = 0.3f;
				tweenScale.delay = (i % 5) * 0.05f;
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
			}
			// Marks all ten cards revealed so the label reads "x0" and the next OPEN_NEXT returns
			// to the shop.
			indexInPackage = 10;
			labelPackageRemainCardCount.text = "x" + (10 - indexInPackage);
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NEXT:
			// After the tenth card, this returns to the shop; in the Main_GetCard tutorial it also
			// points the hand at the back button.
			if (indexInPackage == 10)
			{
				show_package();
				if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
				{
					setAcceptID((int)ButtonID.BTN_UIMAINMENU_PACKAGEBACK);
					ojHand.gameObject.SetActiveRecursively(true);
					ojHand.transform.localPosition = new Vector3(330f, -230f, 0f);
					MathHelper.fitXPos(ojHand);
				}
				break;
			}
			// Copies the next grid slot into the large card, advances the cursor and lets
			// init_package_open credit it.
			card_Open1.indexInTeamData = card_Open2[indexInPackage++].indexInTeamData;
			card_Open1.refreshInfomation();
			labelPackageRemainCardCount.text = "x" + (10 - indexInPackage);
			init_package_open();
			break;
		case ButtonID.BTN_UIMAINMENU_SHOP:
			SceneController.loadNextScene(Global.sceneShop);
			break;
		case ButtonID.BTN_UIMAIN_DAILYBONUS_BACK:
			GameHelper.DismissDialog(widgetDailyBonus);
			currentWidget = widgetMain;
			break;
		case ButtonID.BTN_UIMAIN_DAILYBONUS_CLAIM:
			// A day that is already claimed is ignored. Payouts follow the same slot mapping as
			// show_bonus.
			if (GameData.IsGetCurrentDayBonus)
			{
				break;
			}
			dailyBonusItems[GameData.CurrentDay].claim();
			GameData.IsGetCurrentDayBonus = true;
			btnClaim.normalSprite = "sprite_dialog_btn3";
			labelClaim.text = "CLAIMED";
			spriteDailyBonusDot.gameObject.SetActiveRecursively(false);
			if (GameData.CurrentDay % 7 == 0 || GameData.CurrentDay % 7 == 3)
			{
				Instance<UICoinGroup>.instance.reward(Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7], CoinType.COIN);
			}
			else if (GameData.CurrentDay % 7 == 1 || GameData.CurrentDay % 7 == 5)
			{
				Instance<UICoinGroup>.instance.reward(Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7], CoinType.GEM);
			}
			else if (GameData.CurrentDay % 7 == 2)
			{
				GameData.NormalPackageCount += Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
			}
			else if (GameData.CurrentDay % 7 == 6)
			{
				GameData.AdvancePackageCount += Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
			}
			else if (GameData.CurrentDay % 7 == 4)
			{
				// The same too-many test as the label: over-limit cards pay the card count times
				// packageReward_normal[3] coins instead.
				if (GameHelper.isCardTooMuch(GameData.CardsCount[GameHelper.getDailyBonusTeamIndex()] + Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7], GameHelper.getDailyBonusTeamIndex()))
				{
					Instance<UICoinGroup>.instance.reward(Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7] * Global.packageReward_normal[3], CoinType.COIN);
				}
				else
				{
					GameData.CardsCount[GameHelper.getDailyBonusTeamIndex()] += Global.dailyBonus[GameData.CurrentDay / 7][GameData.CurrentDay % 7];
				}
			}
			// The back button hidden by show_main returns once the bonus is claimed.
			btnDialyBack.gameObject.SetActiveRecursively(true);
			break;
		case ButtonID.BTN_DIALOG_YES:
			// During the tutorial, YES advances according to the tutorial step; after the tutorial
			// it only closes the dialog.
			if (!GameData.IsFinishTutorial)
			{
				if (TutorialController.preTutorialType == TutorialType.Main_Welcome)
				{
					UIChooseMode.gameMode = GameMode.QUICKPLAY;
					SceneController.loadNextScene(Global.sceneGame);
					break;
				}
				if (TutorialController.preTutorialType == TutorialType.Game_RealGame)
				{
					dialog.close();
					setAcceptID((int)ButtonID.BTN_UIMAINMENU_QUICKPLAY);
					ojHand.gameObject.SetActiveRecursively(true);
					ojHand.transform.localPosition = new Vector3(190f, -20f, 0f);
					break;
				}
				if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
				{
					dialog.close();
					setAcceptID((int)ButtonID.BTN_UIMAINMENU_PACKAGE);
					ojHand.gameObject.SetActiveRecursively(true);
					ojHand.transform.localPosition = new Vector3(-340f, -6f, 0f);
					break;
				}
				if (TutorialController.preTutorialType == TutorialType.Main_League)
				{
					dialog.close();
					setAcceptID(0);
					ojHand.gameObject.SetActiveRecursively(true);
					ojHand.transform.localPosition = new Vector3(190f, -130f, 0f);
					GameData.IsFinishTutorial = true;
					GameData.CardsCount[7] = 0;
					Instance<UICoinGroup>.instance.reward(1000, CoinType.COIN);
					Platform.flurryTutorial(15);
					Instance<UICoinGroup>.instance.rewardTimeBonusAnimation(new Vector2(0f, -90f), 1000, dialog.transform.parent);
					labelBonusAdd.gameObject.SetActiveRecursively(true);
					labelBonusAdd.text = "+1000";
					// The "+1000" rises 20 units over 1 s after a 0.3 s delay, and fades from 0.7
					// s for 0.8 s.
					TweenPosition tweenPos = labelBonusAdd.GetComponent<TweenPosition>();
					tweenPos.enabled = true;
					tweenPos.from = new Vector3(50f, -100f, 0f);
					tweenPos.to = new Vector3(50f, -80f, 0f);
					tweenPos.delay = 0.3f;
					tweenPos.duration = 1f;
					tweenPos.ResetToBeginning();
					tweenPos.PlayForward();
					TweenAlpha tweenAlpha = labelBonusAdd.GetComponent<TweenAlpha>();
					tweenAlpha.delay = 0.7f;
					tweenAlpha.enabled = true;
					tweenAlpha.from = 1f;
					tweenAlpha.to = 0f;
					tweenAlpha.duration = 0.8f;
					tweenAlpha.ResetToBeginning();
					tweenAlpha.PlayForward();
					if (Platform.isNewMonth())
					{
						GameData.CurrentDay = 0;
						GameData.IsGetCurrentDayBonus = false;
						GameData.CurrentMonth++;
					}
					else if (Platform.isNextDayBonus())
					{
						GameData.CurrentDay++;
						GameData.IsGetCurrentDayBonus = false;
						if (GameData.CurrentDay == 28)
						{
							GameData.CurrentDay = 27;
							GameData.IsGetCurrentDayBonus = true;
						}
					}
					if (Platform.isNetworkAccess() && !GameData.IsGetCurrentDayBonus && GameData.IsFinishTutorial)
					{
						show_bonus();
						btnDialyBack.gameObject.SetActiveRecursively(false);
					}
				}
			}
			else
			{
				dialog.close();
			}
			break;
		case ButtonID.BTN_UIMAINMENU_CREDITS:
			widgetSetting_Small.gameObject.SetActiveRecursively(false);
			widgetCredits.gameObject.SetActiveRecursively(true);
			isShowingCredits = true;
			labelSettingTitle.text = "CREDITS";
			break;
		case ButtonID.BTN_UIMAINMENU_MUSIC:
			// Flips the stored setting and applies it to AudioController at once.
			GameData.isMusicOn = !GameData.isMusicOn;
			if (GameData.isMusicOn)
			{
				Instance<AudioController>.instance.turnOnMusic();
			}
			else
			{
				Instance<AudioController>.instance.turnOffMusic();
			}
			break;
		case ButtonID.BTN_UIMAINMENU_SOUND:
			GameData.isSoundOn = !GameData.isSoundOn;
			if (GameData.isSoundOn)
			{
				Instance<AudioController>.instance.turnOnSound();
			}
			else
			{
				Instance<AudioController>.instance.turnOffSound();
			}
			break;
		case ButtonID.BTN_UIMAINMENU_NOTIFICATION:
			GameData.isNotificationOn = !GameData.isNotificationOn;
			break;
		case ButtonID.BTN_UIMAINMENU_TIMEBONUS:
			// Works only while a bonus is waiting. It pays the current amount and restarts the 300
			// s timer from now. It then advances the index, and after the last entry the label
			// hides and Update stops counting.
			if (!GameData.IsTimeBonusWaitClaim)
			{
				break;
			}
			Instance<UICoinGroup>.instance.reward(Global.timeBonus[GameData.indexOfTimeBonus], CoinType.COIN);
			Instance<UICoinGroup>.instance.rewardTimeBonusAnimation(MathHelper.setOffsetY(labelTimeBonus.transform.localPosition, 50f), Global.timeBonus[GameData.indexOfTimeBonus], spriteTimeBonusCoin.transform.parent);
			GameData.IsTimeBonusWaitClaim = false;
			Platform.timeBonusTime = Time.realtimeSinceStartup;
			spriteTimeBonusCoin.gameObject.SetActiveRecursively(false);
			spriteTimeBonusDot.gameObject.SetActiveRecursively(false);
			labelBonusAdd.gameObject.SetActiveRecursively(true);
			labelBonusAdd.text = "+" + Global.timeBonus[GameData.indexOfTimeBonus];
			TweenPosition tweenBonusPos = labelBonusAdd.GetComponent<TweenPosition>();
			tweenBonusPos.enabled = true;
			tweenBonusPos.from = new Vector3(-320f, -175f, 0f);
			tweenBonusPos.to = new Vector3(-320f, -195f, 0f);
			tweenBonusPos.delay = 0.3f;
			tweenBonusPos.duration = 1f;
			tweenBonusPos.ResetToBeginning();
			tweenBonusPos.PlayForward();
			TweenAlpha tweenBonusAlpha = labelBonusAdd.GetComponent<TweenAlpha>();
			tweenBonusAlpha.delay = 0.7f;
			tweenBonusAlpha.enabled = true;
			tweenBonusAlpha.from = 1f;
			tweenBonusAlpha.to = 0f;
			tweenBonusAlpha.duration = 0.8f;
			tweenBonusAlpha.ResetToBeginning();
			tweenBonusAlpha.PlayForward();
			GameData.indexOfTimeBonus++;
			Platform.flurryEventTimeBonus(GameData.indexOfTimeBonus);
			if (GameData.indexOfTimeBonus == Global.timeBonus.Length)
			{
				labelTimeBonus.gameObject.SetActiveRecursively(false);
			}
			break;
		case ButtonID.BTN_UIMAINMENU_EXITYES:
			// Saves before quitting so GameData changes persist.
			GameData.save();
			Application.Quit();
			break;
		case ButtonID.BTN_UIMAINMENU_EXITNO:
			show_main();
			if (Platform.isFullScreenShowing())
			{
				Platform.closeFullScreen();
			}
			break;
		case ButtonID.BTN_UIMAINMENU_PACKAGEBACK:
			// In the Main_GetCard tutorial, back forces a move to the team-manage scene.
			if (TutorialController.preTutorialType == TutorialType.Main_GetCard)
			{
				isPackageBackToTeamManage = true;
				Platform.flurryTutorial(13);
			}
			if (isPackageBackToTeamManage)
			{
				SceneController.loadNextScene(Global.sceneTeamManage);
			}
			else
			{
				show_main();
			}
			break;
		case ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER:
			// The offer panel is instantiated from Resources the first time and reused afterwards.
			if (widgetLimitedTimeOffer == null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("UI/UITimeLimitOffer", typeof(GameObject)) as GameObject) as GameObject;
				widgetLimitedTimeOffer = gameObject.GetComponent<UIWidget>();
			}
			widgetLimitedTimeOffer.gameObject.SetActiveRecursively(true);
			currentWidget = widgetLimitedTimeOffer;
			break;
		case ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER_BACK:
			GameHelper.DismissDialog(widgetLimitedTimeOffer);
			currentWidget = widgetMain;
			break;
		case ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER_BUY:
			Platform.callBilling(12);
			break;
		default:
			// Logs any ButtonID that has no case here.
			LogUtils.Error("not find id: " + id);
			break;
		}
	}

	private void refreshPackageCount()
	{
		labelNormalPackageCount.text = "NORMAL x" + GameData.NormalPackageCount;
		labelAdvancePackageCount.text = "ADVANCE x" + GameData.AdvancePackageCount;
	}

	private void init_package_open()
	{
		// Credits the shown card first, so isCardTooMuch sees the count including it. A kept card
		// animates the 140-wide progress bar from count-1 to count against
		// Global.card_upgrade_total at index level-1. An over-limit card has its credit undone and
		// is replaced by a paid coin or gem icon.
		GameData.CardsCount[packageResult[indexInPackage - 1]]++;
		playMyPackageAnimation_out();
		if (!GameHelper.isCardTooMuch(GameData.CardsCount[packageResult[indexInPackage - 1]], packageResult[indexInPackage - 1]))
		{
			textureOpenPackageCoin.mainTexture = null;
			spriteCardCountProgress.parent.gameObject.SetActiveRecursively(true);
			labelLevel.gameObject.SetActiveRecursively(true);
			card_Open1.gameObject.SetActiveRecursively(true);
			card_Open1.OnUnFocus();
			card_Open1.OnEnable();
			playOpen1Animation(card_Open1.gameObject, 1.5f);
			labelName.text = LoadData.teamDatas[packageResult[indexInPackage - 1]].data_name;
			labelRate.text = "Rate " + LoadData.teamDatas[packageResult[indexInPackage - 1]].data_rate;
			labelLevel.text = "Level " + GameData.TeamLevel[packageResult[indexInPackage - 1]];
			lableCardCount.text = string.Concat(GameData.CardsCount[packageResult[indexInPackage - 1]], "/", Global.card_upgrade_total[GameData.TeamLevel[packageResult[indexInPackage - 1]] - 1]);
			// Hypothetical example: a total of 20 with a new count of 6 gives a before-width of
			// 140*5/20 = 35 and an after-width of 140*6/20 = 42. Both widths are clamped at 140.
			float widthBefore = 140f * ((float)(GameData.CardsCount[packageResult[indexInPackage - 1]] - 1) / Global.card_upgrade_total[GameData.TeamLevel[packageResult[indexInPackage - 1]] - 1]);
			spriteCardCountProgress.SetDimensions((int)((widthBefore > 140f) ? 140f : widthBefore), 20);
			// Widths under 10 are drawn by shrinking the x scale to width/10 instead, so width 4
			// gives scale 0.4. The after-width tween below uses the same split.
			if (spriteCardCountProgress.width < 10)
			{
				spriteCardCountProgress.transform.localScale = MathHelper.setX(spriteCardCountProgress.transform.localScale, spriteCardCountProgress.width / 10f);
			}
			else
			{
				spriteCardCountProgress.transform.localScale = Vector3.one;
			}
			// The upgrade tag shows at once if the count before this card already reached the
			// total.
			if (GameData.CardsCount[packageResult[indexInPackage - 1]] - 1 >= Global.card_upgrade_total[GameData.TeamLevel[packageResult[indexInPackage - 1]] - 1])
			{
				spriteUpgradeTag.gameObject.SetActiveRecursively(true);
			}
			else
			{
				spriteUpgradeTag.gameObject.SetActiveRecursively(false);
			}
			float widthAfter = 140f * ((float)GameData.CardsCount[packageResult[indexInPackage - 1]] / Global.card_upgrade_total[GameData.TeamLevel[packageResult[indexInPackage - 1]] - 1]);
			widthAfter = (int)((widthAfter > 140f) ? 140f : widthAfter);
			// The bar tweens over 0.3 s to the after-width, and isCanUpgrade runs when the tween
			// finishes.
			if (widthAfter < 10f)
			{
				Vector3 targetScale = MathHelper.setX(spriteCardCountProgress.transform.localScale, widthAfter / 10f);
				TweenScale tweenScale = spriteCardCountProgress.GetComponent<TweenScale>();
				tweenScale.enabled = true;
				tweenScale.method = UITweener.Method.EaseOut;
				tweenScale.from = spriteCardCountProgress.transform.localScale;
				tweenScale.to = targetScale;
				tweenScale.duration = 0.3f;
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
				tweenScale.SetOnFinished(isCanUpgrade);
			}
			else
			{
				spriteCardCountProgress.transform.localScale = Vector3.one;
				TweenWidth tweenWidth = spriteCardCountProgress.GetComponent<TweenWidth>();
				tweenWidth.enabled = true;
				tweenWidth.method = UITweener.Method.EaseOut;
				tweenWidth.from = spriteCardCountProgress.width;
				tweenWidth.to = (int)widthAfter;
				tweenWidth.duration = 0.3f;
				tweenWidth.ResetToBeginning();
				tweenWidth.PlayForward();
				tweenWidth.SetOnFinished(isCanUpgrade);
			}
		}
		else
		{
			// Over-limit path: bar, level and card are hidden, the credit is reversed and the
			// currency icon pops in at scale 1.
			spriteCardCountProgress.parent.gameObject.SetActiveRecursively(false);
			labelLevel.gameObject.SetActiveRecursively(false);
			card_Open1.gameObject.SetActiveRecursively(false);
			GameData.CardsCount[packageResult[indexInPackage - 1]]--;
			playOpen1Animation(textureOpenPackageCoin.gameObject, 1f);
			// Same tier-to-reward mapping as the skip handler; here the reward is always paid,
			// because this card has not been paid yet.
			if (packageResult[indexInPackage - 1] < 30)
			{
				textureOpenPackageCoin.mainTexture = Resources.Load("Coin/texture_shop_coin5", typeof(Texture)) as Texture;
				labelName.text = "COINS";
				int coins = 0;
				if (MathHelper.isArrayHaveNum(GameHelper.getRateDTeam(), packageResult[indexInPackage - 1]))
				{
					if (isNormalPackage)
					{
						coins = Global.packageReward_normal[0];
					}
					else
					{
						coins = Global.packageReward_Advance[0];
					}
				}
				else if (MathHelper.isArrayHaveNum(GameHelper.getRateCTeam(), packageResult[indexInPackage - 1]))
				{
					if (isNormalPackage)
					{
						coins = Global.packageReward_normal[1];
					}
					else
					{
						coins = Global.packageReward_Advance[1];
					}
				}
				else if (MathHelper.isArrayHaveNum(GameHelper.getRateBTeam(), packageResult[indexInPackage - 1]))
				{
					if (isNormalPackage)
					{
						coins = Global.packageReward_normal[2];
					}
					else
					{
						coins = Global.packageReward_Advance[2];
					}
				}
				else if (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), packageResult[indexInPackage - 1]))
				{
					if (isNormalPackage)
					{
						coins = Global.packageReward_normal[3];
					}
					else
					{
						coins = Global.packageReward_Advance[3];
					}
				}
				labelRate.text = "x" + coins;
				Instance<UICoinGroup>.instance.reward(coins, CoinType.COIN);
			}
			else
			{
				textureOpenPackageCoin.mainTexture = Resources.Load("Coin/texture_shop_gem4", typeof(Texture)) as Texture;
				labelName.text = "CASH";
				labelRate.text = "x" + Global.packageReward_Advance[4];
				Instance<UICoinGroup>.instance.reward(Global.packageReward_Advance[4], CoinType.GEM);
			}
			textureOpenPackageCoin.MakePixelPerfect();
		}
		// The reveal sound depends on the card: index 30 and above has one sound, A-rate another,
		// and everything else a normal card sound.
		if (packageResult[indexInPackage - 1] >= 30)
		{
			Instance<AudioController>.instance.play(AudioType.Sound_s_card);
		}
		else if (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), packageResult[indexInPackage - 1]))
		{
			Instance<AudioController>.instance.play(AudioType.Sound_specialcard);
		}
		else
		{
			Instance<AudioController>.instance.play(AudioType.Sound_normalcard);
		}
	}

	public void isCanUpgrade()
	{
		// Tween callback. Level 10 returns early; otherwise the tag shows once the count reaches
		// the level's total.
		if (GameData.TeamLevel[packageResult[indexInPackage - 1]] == 10)
		{
			return;
		}
		if (GameData.CardsCount[packageResult[indexInPackage - 1]] >= Global.card_upgrade_total[GameData.TeamLevel[packageResult[indexInPackage - 1]] - 1])
		{
			spriteUpgradeTag.gameObject.SetActiveRecursively(true);
		}
	}

	private void playOpen1Animation(GameObject oj, float scale)
	{
		// Removes the previous card's effect, then pops the object from scale 0 to the given scale
		// while sliding it from x -260 to the centre over 0.3 s. Clearing onFinished stops
		// showEffect callbacks from piling up across reveals.
		hideEffect();
		TweenScale tweenScale = oj.GetComponent<TweenScale>();
		tweenScale.enabled = true;
		tweenScale.method = UITweener.Method.EaseOut;
		tweenScale.from = Vector3.zero;
		tweenScale.to = Vector3.one * scale;
		tweenScale.duration = 0.3f;
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
		TweenPosition tweenPos = oj.GetComponent<TweenPosition>();
		tweenPos.enabled = true;
		tweenPos.method = UITweener.Method.EaseOut;
		tweenPos.from = MathHelper.setOffsetX(Vector3.zero, -260f);
		tweenPos.to = Vector3.zero;
		tweenPos.duration = 0.3f;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
		tweenPos.onFinished.Clear();
		tweenPos.SetOnFinished(showEffect);
	}

	private void showEffect()
	{
		// Tints the glow by card kind: index 30 and above, or data_type 1, 2 or 3.
		textureOpenPackageEffect.gameObject.SetActiveRecursively(true);
		if (packageResult[indexInPackage - 1] >= 30)
		{
			textureOpenPackageEffect.color = new Color(0.9254902f, 0.46666667f, 1f, 1f);
		}
		else if (LoadData.teamDatas[packageResult[indexInPackage - 1]].data_type == 1)
		{
			textureOpenPackageEffect.color = new Color(1f, 0.16862746f, 0.22352941f, 1f);
		}
		else if (LoadData.teamDatas[packageResult[indexInPackage - 1]].data_type == 2)
		{
			textureOpenPackageEffect.color = new Color(0.5137255f, 0.9490196f, 1f, 1f);
		}
		else if (LoadData.teamDatas[packageResult[indexInPackage - 1]].data_type == 3)
		{
			textureOpenPackageEffect.color = new Color(1f, 0.6862745f, 0.4117647f, 1f);
		}
		// A particle effect is added only on non-LOW phones, for kept A- or S-rate cards. It uses
		// the same kind-based prefab choice and is placed and widened by MyScreen.factor.
		if (MyScreen.phoneType != PhoneType.LOW && !GameHelper.isCardTooMuch(GameData.CardsCount[packageResult[indexInPackage - 1]], packageResult[indexInPackage - 1]) && (MathHelper.isArrayHaveNum(GameHelper.getRateATeam(), packageResult[indexInPackage - 1]) || MathHelper.isArrayHaveNum(GameHelper.getRateSTeam(), packageResult[indexInPackage - 1])))
		{
			if (packageResult[indexInPackage - 1] >= 30)
			{
				ojEffect_OpenPackage = UnityEngine.Object.Instantiate(Resources.Load("Effect/partical_team_rateS", typeof(GameObject))) as GameObject;
			}
			else if (LoadData.teamDatas[packageResult[indexInPackage - 1]].data_type == 1)
			{
				ojEffect_OpenPackage = UnityEngine.Object.Instantiate(Resources.Load("Effect/partical_team_offense", typeof(GameObject))) as GameObject;
			}
			else if (LoadData.teamDatas[packageResult[indexInPackage - 1]].data_type == 2)
			{
				ojEffect_OpenPackage = UnityEngine.Object.Instantiate(Resources.Load("Effect/partical_team_control", typeof(GameObject))) as GameObject;
			}
			else if (LoadData.teamDatas[packageResult[indexInPackage - 1]].data_type == 3)
			{
				ojEffect_OpenPackage = UnityEngine.Object.Instantiate(Resources.Load("Effect/partical_team_balance", typeof(GameObject))) as GameObject;
			}
			ojEffect_OpenPackage.transform.position = new Vector3(0.01f * MyScreen.factor, 1.2f, -6.7f);
			ojEffect_OpenPackage.transform.localScale = new Vector3(1.15f * MyScreen.factor, 1f, 1f);
			ojEffect_OpenPackage.SetActiveRecursively(true);
		}
	}

	private void hideEffect()
	{
		// Hides the glow and destroys any particle object so it cannot outlive the card it
		// belonged to.
		textureOpenPackageEffect.gameObject.SetActiveRecursively(false);
		if (ojEffect_OpenPackage != null)
		{
			ojEffect_OpenPackage.SetActiveRecursively(false);
			UnityEngine.Object.Destroy(ojEffect_OpenPackage);
			ojEffect_OpenPackage = null;
		}
	}

	private void playOpen2Animation()
	{
		// Moves the grid cards into two rows of five using the same formula as the skip icons,
		// shrinking them from 0.7 to 0.6 with a column stagger.
		for (int i = 0; i < 10; i++)
		{
			TweenPosition tweenPos = card_Open2[i].GetComponent<TweenPosition>();
			tweenPos.enabled = true;
			tweenPos.method = UITweener.Method.EaseOut;
			tweenPos.from = MathHelper.setOffsetXYZ(new Vector3(-80 + 100 * (i % 5), 50 - 100 * (i / 5)), -10f, 10f, 0f);
			tweenPos.to = new Vector3(-80 + 100 * (i % 5), 50 - 100 * (i / 5));
			tweenPos.duration = 0.3f;
			tweenPos.delay = (i % 5) * 0.05f;
			tweenPos.ResetToBeginning();
			tweenPos.PlayForward();
			TweenScale tweenScale = card_Open2[i].GetComponent<TweenScale>();
			tweenScale.enabled = true;
			tweenScale.method = UITweener.Method.EaseOut;
			tweenScale.from = Vector3.one * 0.7f;
			tweenScale.to = Vector3.one * 0.6f;
			tweenScale.duration = 0.3f;
			tweenScale.delay = (i % 5) * 0.05f;
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}
	}

	private void playMyPackageAnimation()
	{
		// Bumps the owned-package texture from 1 to 1.2 over 0.2 s. It is called by name through
		// Invoke, and handleClick cancels it by the same string, so both strings must match the
		// method name.
		TweenScale tweenScale = textureTween_My.GetComponent<TweenScale>();
		tweenScale.enabled = true;
		tweenScale.from = Vector3.one;
		tweenScale.to = Vector3.one * 1.2f;
		tweenScale.duration = 0.2f;
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
	}

	private void playMyPackageAnimation_out()
	{
		// Shrinks the remaining-count container from 1 to 0.8 on each reveal.
		TweenScale tweenScale = labelPackageRemainCardCount.transform.parent.GetComponent<TweenScale>();
		tweenScale.enabled = true;
		tweenScale.from = Vector3.one;
		tweenScale.to = Vector3.one * 0.8f;
		tweenScale.duration = 0.2f;
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
	}

	private void showTip(bool isNormal)
	{
		// The tip floats up 30 units over 1.3 s and fades after a 0.8 s delay for 0.5 s. Callbacks
		// are cleared first, so hideTip is registered once.
		labelTip.gameObject.SetActiveRecursively(true);
		if (isNormal)
		{
			labelTip.text = "You got normal package.";
		}
		else
		{
			labelTip.text = "You got advance package.";
		}
		TweenPosition tweenPos = labelTip.GetComponent<TweenPosition>();
		tweenPos.enabled = true;
		tweenPos.from = new Vector3(130f, 130f, 0f);
		tweenPos.to = new Vector3(130f, 160f, 0f);
		tweenPos.method = UITweener.Method.EaseOut;
		tweenPos.duration = 1.3f;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
		tweenPos.onFinished.Clear();
		tweenPos.SetOnFinished(hideTip);
		TweenAlpha tweenAlpha = labelTip.GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.from = 1f;
		tweenAlpha.to = 0f;
		tweenAlpha.method = UITweener.Method.EaseOut;
		tweenAlpha.delay = 0.8f;
		tweenAlpha.duration = 0.5f;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}

	private void hideTip()
	{
		labelTip.gameObject.SetActiveRecursively(false);
	}

	public void handleBackEvent()
	{
		// Back-key routing in priority order. During the tutorial it only closes a full-screen
		// view. After that, an open coin-group dialog is answered "no", and the main panel closes
		// a full-screen view, then the dialog, then opens the exit dialog. Other panels route
		// through handleClick to their back buttons.
		if (!GameData.IsFinishTutorial)
		{
			if (Platform.isFullScreenShowing())
			{
				Platform.closeFullScreen();
			}
		}
		else if (Instance<UICoinGroup>.instance.isDialogShowing())
		{
			Instance<UICoinGroup>.instance.ClickDiaolg_No();
		}
		else if (currentWidget == widgetMain)
		{
			if (Platform.isFullScreenShowing())
			{
				Platform.closeFullScreen();
			}
			else if (dialog.gameObject.active)
			{
				dialog.close();
			}
			else
			{
				show_exit();
			}
		}
		else if (widgetLimitedTimeOffer != null && currentWidget == widgetLimitedTimeOffer)
		{
			handleClick(ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER_BACK);
		}
		else if (currentWidget == widgetAchievement)
		{
			handleClick(ButtonID.BTN_UIMAINMENU_ARCHIEVEMENT_BACK);
		}
		else if (currentWidget == widgetPackage)
		{
			handleClick(ButtonID.BTN_UIMAINMENU_PACKAGEBACK);
		}
		else
		{
			if (currentWidget == widgetPackage_Open)
			{
				// Back does nothing while cards are being revealed.
				return;
			}
			if (currentWidget == widgetSetting)
			{
				handleClick(ButtonID.BTN_UIMAINMENU_SETTING_BACK);
			}
			else if (currentWidget == widgetDailyBonus)
			{
				if (Platform.isFullScreenShowing())
				{
					Platform.closeFullScreen();
				}
				else if (GameData.IsGetCurrentDayBonus)
				{
					handleClick(ButtonID.BTN_UIMAIN_DAILYBONUS_BACK);
				}
			}
			else if (currentWidget == widgetExit)
			{
				if (Platform.isFullScreenShowing())
				{
					// Resets the exit button positions before closing the full-screen view.
					onFullScreenClosed();
					Platform.closeFullScreen();
				}
				else
				{
					show_main();
				}
			}
		}
	}

	public void onFullScreenClosed()
	{
		// Puts the exit button at y -50 and its label at y 40.
		btnExits.transform.localPosition = MathHelper.setY(btnExits.transform.localPosition, -50f);
		labelExit.transform.localPosition = MathHelper.setY(labelExit.transform.localPosition, 40f);
	}

	public void OnIAPSuccess()
	{
		// Closes the offer for good, hides its button and panel, and shows a confirmation dialog
		// before reporting the event.
		if (widgetLimitedTimeOffer != null && currentWidget == widgetLimitedTimeOffer)
		{
			GameHelper.DismissDialog(widgetLimitedTimeOffer);
			currentWidget = widgetMain;
		}
		GameData.IsCloseLimitedTimeOffer = true;
		btnLimitedTimeOffer.gameObject.SetActiveRecursively(false);
		dialog.show();
		dialog.showOk();
		dialog.hideBtnClose();
		Instance<UIMain>.instance.dialog.setContent("You have purchased the special offer successful! You got 50 Cleveland Cards, 3 Advance packages and 2000 coins! Thanks and enjoy your game!");
		Instance<UIMain>.instance.dialog.setTitle("CONGRADULATIONS");
		Platform.flurryEventIAP(12);
	}
}
