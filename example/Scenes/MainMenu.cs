/*
 * Builds the main menu scene: a Platform object, then UIMain under the menu root with its dialog
 * and tutorial, then one builder per screen or pop-up. Each builder creates a UIWidget child of
 * UIMain and stores what it makes in UIMain's fields. Only the main screen starts shown; the rest
 * start inactive. The limited-time offer is not built here; it is registered as a prefab builder
 * under its resource path.
 */
using System;
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		// Scene 1, the main menu. Each of UIMain's screens and pop-ups is a child of its object holding the buttons and
		// labels it shows; UIExit/SpriteBg/BtnNo/BtnYes and SpriteDialogBg/widgetSetting/BtnCredits are where the code
		// finds them. The code's optional finds under "UIMain/" find nothing here.
		static void MainMenu()
		{
			// Created with no parent, outside the UI Root.
			Node("Platform", null).AddComponent<Platform>();
			Transform root = MenuRoot("UI Root");
			UIMain main = Add<UIMain>("UIMain", root);
			// The dialog is a sibling of UIMain under the root, not a child of it, so hiding a
			// UIMain widget does not hide the dialog.
			main.dialog = Dialog(root);
			main.tutorial = Add<TutorialController>("Tutorial", root);
			MainWidget(main);
			AchievementWidget(main);
			PackageWidget(main);
			PackageOpenWidget(main);
			SettingWidget(main);
			DailyBonusWidget(main);
			ExitWidget(main);
			// TimeLimitOffer is handed over as the builder for that path, not run now.
			// UIMain.widgetLimitedTimeOffer is among the fields ArrayLengths leaves empty for the
			// code to set.
			PlayerLoop.RegisterPrefab("UI/UITimeLimitOffer", TimeLimitOffer);
		}

		// The message box, hidden until shown: its OK button answers as YES does, its X (BtnClose) as NO does.
		static UIDialog Dialog(Transform parent)
		{
			UIDialog dialog = Add<UIDialog>("UIDialog", parent);
			// Deactivated before its buttons are added, so the whole box starts hidden, buttons
			// included.
			dialog.gameObject.SetActive(false);
			Dismissable(dialog.gameObject);
			dialog.btnYes = Button(ButtonID.BTN_DIALOG_YES, dialog.transform).GetComponent<UIButton>();
			dialog.btnNo = Button(ButtonID.BTN_DIALOG_NO, dialog.transform).GetComponent<UIButton>();
			// OK and X reuse the YES and NO IDs; the renames give them names of their own beside
			// the YES and NO buttons.
			dialog.btnOk = Button(ButtonID.BTN_DIALOG_YES, dialog.transform).GetComponent<UIButton>();
			dialog.btnOk.name = "BtnOk";
			dialog.bntClose = Button(ButtonID.BTN_DIALOG_NO, dialog.transform).GetComponent<UIButton>();
			dialog.bntClose.name = "BtnClose";
			return dialog;
		}

		static UIWidget Widget(string name, Transform parent, bool shown)
		{
			UIWidget widget = Add<UIWidget>(name, parent);
			// With shown false the widget stays inactive until the code activates it.
			widget.gameObject.SetActive(shown);
			return widget;
		}

		// A pop-up the code closes with GameHelper.DismissDialog.
		static UIWidget Popup(string name, Transform parent)
		{
			UIWidget widget = Widget(name, parent, false);
			Dismissable(widget.gameObject);
			return widget;
		}

		static void MainWidget(UIMain main)
		{
			// The only widget built shown; every other one in this file starts inactive.
			Transform widget = (main.widgetMain = Widget("widgetMain", main.transform, true)).transform;
			Buttons(widget, ButtonID.BTN_UIMAINMENU_QUICKPLAY, ButtonID.BTN_UIMAINMENU_CHAMPIONSHIP, ButtonID.BTN_UIMAINMENU_LEVEL,
				ButtonID.BTN_UIMAINMENU_TEAMMANAGE, ButtonID.BTN_UIMAINMENU_SHOP, ButtonID.BTN_UIMAINMENU_PACKAGE,
				ButtonID.BTN_UIMAINMENU_ARCHIEVEMENT, ButtonID.BTN_UIMAINMENU_BONUS, ButtonID.BTN_UIMAINMENU_SETTING,
				ButtonID.BTN_UIMAINMENU_MOREGAME);
			// The time bonus button holds its label and both sprites as children.
			Transform timeBonus = Button(ButtonID.BTN_UIMAINMENU_TIMEBONUS, widget).transform;
			main.labelTimeBonus = Add<UILabel>("labelTimeBonus", timeBonus);
			main.spriteTimeBonusCoin = Add<UISprite>("spriteTimeBonusCoin", timeBonus);
			main.spriteTimeBonusDot = Add<UISprite>("spriteTimeBonusDot", timeBonus);
			main.labelBonusAdd = Tweened<UILabel>("labelBonusAdd", widget);
			// btnLimitedTimeOffer is a UITexture added to the button object itself, not a
			// UIButton.
			main.btnLimitedTimeOffer = Button(ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER, widget).gameObject.AddComponent<UITexture>();
			main.adButton = Add<ADButton>("ADButton", widget);
			// The ad button and its reward point at each other. The reward lives under
			// widgetADReward, a node directly under UIMain and outside widgetMain, so hiding
			// widgetMain does not hide it.
			main.adButton.adReward = Add<ADReward>("ADReward", Node("widgetADReward", main.transform).transform);
			main.adButton.adReward.adButton = main.adButton;
		}

		// One item per AchieveType; the one-star kind (unlocks) has no second reward. Its button's click claims.
		static void AchievementWidget(UIMain main)
		{
			Transform widget = (main.widgetAchievement = Widget("widgetAchievement", main.transform, false)).transform;
			Button(ButtonID.BTN_UIMAINMENU_ARCHIEVEMENT_BACK, widget);
			// The panel named ScrollView also carries the vertical UIScrollView, and the items
			// become its children.
			main.panelAchievemant = Add<UIPanel>("ScrollView", widget);
			main.scrollview_achievement = main.panelAchievemant.gameObject.AddComponent<UIScrollView>();
			main.scrollview_achievement.movement = UIScrollView.Movement.Vertical;
			// Items follow Enum.GetValues order, and item i reads row i of Global.achieve_reward,
			// so that table's rows have to keep the enum's order.
			AchieveType[] types = (AchieveType[])Enum.GetValues(typeof(AchieveType));
			main.achievementItems = new AchieveItem[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				AchieveItem item = main.achievementItems[i] = Add<AchieveItem>(types[i].ToString(), main.panelAchievemant.transform);
				item.achieveType = types[i];
				// A negative entry in column 1 gives one star: -1 yields 1, while 0 or any
				// positive value yields 3.
				item.TotalStarCount = Global.achieve_reward[i, 1] < 0 ? 1 : 3;
				item.spriteBtn = Add<UIButton>("Claim" + types[i], item.transform);
				// The claim button calls the item's OnClickClaim directly instead of going through
				// a ButtonID.
				item.spriteBtn.onClick.Add(new EventDelegate(item.OnClickClaim));
			}
		}

		// Buying packs, and opening the ones held (the open buttons go grey at none).
		static void PackageWidget(UIMain main)
		{
			Transform widget = (main.widgetPackage = Widget("widgetPackage", main.transform, false)).transform;
			Buttons(widget, ButtonID.BTN_UIMAINMENU_PACKAGE_BUY_NORMAL, ButtonID.BTN_UIMAINMENU_PACKAGE_BUY_ADVANCE, ButtonID.BTN_UIMAINMENU_PACKAGEBACK);
			// The open buttons are kept as UIButtons, with their count labels as children.
			main.btnNormalPackage = Button(ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NORMAL, widget).GetComponent<UIButton>();
			main.labelNormalPackageCount = Add<UILabel>("labelNormalPackageCount", main.btnNormalPackage.transform);
			main.btnAdvancePackage = Button(ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_ADVANCE, widget).GetComponent<UIButton>();
			main.labelAdvancePackageCount = Add<UILabel>("labelAdvancePackageCount", main.btnAdvancePackage.transform);
			main.labelTip = Tweened<UILabel>("labelTip", widget);
			main.textureTween_Normal = Add<UITexture>("textureTween_Normal", widget);
			// Both pack tweens get an Animation component; only textureTween_My goes through
			// Tweened.
			main.textureTween_Normal.gameObject.AddComponent<Animation>();
			main.textureTween_Advance = Add<UITexture>("textureTween_Advance", widget);
			main.textureTween_Advance.gameObject.AddComponent<Animation>();
			main.textureTween_My = Tweened<UITexture>("textureTween_My", widget);
		}

		// An opened pack: one card at a time (ojOpen1), or all ten after SKIP (ojOpen2).
		static void PackageOpenWidget(UIMain main)
		{
			Transform widget = (main.widgetPackage_Open = Widget("widgetPackage_Open", main.transform, false)).transform;
			Button(ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NEXT, widget);
			// The remaining-card label is a child of the tweened spritePackage.
			main.labelPackageRemainCardCount = Add<UILabel>("labelPackageRemainCardCount", Tweened<UISprite>("spritePackage", widget).transform);
			Transform one = (main.ojOpen1 = Node("ojOpen1", widget)).transform;
			main.btnSkip = Button(ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_SKIP, one).GetComponent<UIButton>();
			main.card_Open1 = Card("card_Open1", one);
			main.labelName = Add<UILabel>("labelName", one);
			main.labelLevel = Add<UILabel>("labelLevel", one);
			main.labelRate = Add<UILabel>("labelRate", one);
			main.lableCardCount = Add<UILabel>("lableCardCount", one);
			// The progress sprite sits inside spriteCardCountBg and gets a TweenWidth that starts
			// disabled.
			main.spriteCardCountProgress = Tweened<UISprite>("spriteCardCountProgress", Add<UISprite>("spriteCardCountBg", one).transform);
			main.spriteCardCountProgress.gameObject.AddComponent<TweenWidth>().enabled = false;
			main.spriteUpgradeTag = Add<UISprite>("spriteUpgradeTag", one);
			main.textureOpenPackageEffect = Add<UITexture>("textureOpenPackageEffect", one);
			main.textureOpenPackageCoin = Tweened<UITexture>("textureOpenPackageCoin", one);
			Transform ten = (main.ojOpen2 = Node("ojOpen2", widget)).transform;
			// Three arrays of ten are filled in one loop. Names append i, so index 0 is
			// card_Open20 and index 9 is card_Open29.
			main.card_Open2 = new UICard[10];
			main.textureOpenPackageCoin_Advance = new UITexture[10];
			main.labelOpenPackageCoin = new UILabel[10];
			for (int i = 0; i < 10; i++)
			{
				main.card_Open2[i] = Card("card_Open2" + i, ten);
				main.textureOpenPackageCoin_Advance[i] = Tweened<UITexture>("textureOpenPackageCoin_Advance" + i, ten);
				main.labelOpenPackageCoin[i] = Add<UILabel>("labelOpenPackageCoin" + i, ten);
			}
		}

		// The switches are toggles on their buttons; credits replace the small settings widget.
		static void SettingWidget(UIMain main)
		{
			Transform widget = (main.widgetSetting = Popup("widgetSetting", main.transform)).transform;
			// The inner widget is also named widgetSetting and sits under SpriteDialogBg.
			// main.widgetSetting is the outer pop-up, and widgetSetting_Small is the inner one.
			Transform small = (main.widgetSetting_Small = Add<UIWidget>("widgetSetting", Node("SpriteDialogBg", widget).transform)).transform;
			// Each switch is a UIToggle on its button's own object.
			main.toggleMusicTag = Button(ButtonID.BTN_UIMAINMENU_MUSIC, small).gameObject.AddComponent<UIToggle>();
			main.toggleSoundTag = Button(ButtonID.BTN_UIMAINMENU_SOUND, small).gameObject.AddComponent<UIToggle>();
			main.toggleNotificationTag = Button(ButtonID.BTN_UIMAINMENU_NOTIFICATION, small).gameObject.AddComponent<UIToggle>();
			Button(ButtonID.BTN_UIMAINMENU_CREDITS, small).name = "BtnCredits";
			// widgetCredits is a sibling of SpriteDialogBg, outside the small widget.
			main.widgetCredits = Add<UIWidget>("widgetCredits", widget);
			main.labelSettingTitle = Add<UILabel>("labelSettingTitle", widget);
			Button(ButtonID.BTN_UIMAINMENU_SETTING_BACK, widget);
		}

		// The month's 28 days of rewards and today's.
		static void DailyBonusWidget(UIMain main)
		{
			Transform widget = (main.widgetDailyBonus = Popup("widgetDailyBonus", main.transform)).transform;
			// indexInDailyBonus equals the array index, 0 to 27; the literal 28 appears in both
			// the allocation and the loop bound.
			main.dailyBonusItems = new DailyBonusItem[28];
			for (int i = 0; i < 28; i++)
			{
				DailyBonusItem item = main.dailyBonusItems[i] = Add<DailyBonusItem>("DailyBonusItem" + i, widget);
				item.indexInDailyBonus = i;
				item.spriteTag = Tweened<UISprite>("spriteTag", item.transform);
			}
			// Claim and back are kept as UIButtons, and the claim label is a child of its button.
			main.btnClaim = Button(ButtonID.BTN_UIMAIN_DAILYBONUS_CLAIM, widget).GetComponent<UIButton>();
			main.labelClaim = Add<UILabel>("labelClaim", main.btnClaim.transform);
			main.btnDialyBack = Button(ButtonID.BTN_UIMAIN_DAILYBONUS_BACK, widget).GetComponent<UIButton>();
			main.labelRewardThing = Add<UILabel>("labelRewardThing", widget);
			main.labelRewardCount = Add<UILabel>("labelRewardCount", widget);
		}

		// The exit question: YES sits in NO, and the code moves the two together (btnExits).
		static void ExitWidget(UIMain main)
		{
			// UIExit starts hidden; its label and buttons sit under the SpriteBg node.
			Transform bg = Node("SpriteBg", (main.widgetExit = Widget("UIExit", main.transform, false)).transform).transform;
			main.labelExit = Add<UILabel>("labelExit", bg);
			main.labelExit.text = "Do you want to exit the game?";
			main.btnExits = Button(ButtonID.BTN_UIMAINMENU_EXITNO, bg).GetComponent<UIButton>();
			main.btnExits.name = "BtnNo";
			Button(ButtonID.BTN_UIMAINMENU_EXITYES, main.btnExits.transform).name = "BtnYes";
		}

		// Resources "UI/UITimeLimitOffer": the offer with its countdown, BUY and BACK.
		static void TimeLimitOffer(GameObject offer)
		{
			// Dismissable, the offer component, and then BUY and BACK all go on the object passed
			// in.
			Dismissable(offer);
			offer.AddComponent<UITimeLimitedOffer>();
			Buttons(offer.transform, ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER_BUY, ButtonID.BTN_UIMAINMENU_TIMELIMITOFFER_BACK);
		}
	}
}
