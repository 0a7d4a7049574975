/*
 * Starts the game on saves built by Saves, or on a new empty folder, and checks the main menu's
 * coins, gems, dialogs, packs, bonuses and settings through printed lines and the game's statics.
 * Several tests quit and then start a second GameSession on the same folder. That second session
 * begins with fresh static state, so anything it shows was read back from the files.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// The main menu (scene 1): what its jobs computed, read from the screen and the game's statics.
	public class MainMenuTests
	{
		static int Cards(GameSession game)
		{
			// Sums the card counts of all teams; the save holds one card to begin with, as the
			// top-level test shows.
			return ((int[])game.Static("GameData", "CardsCount")).Sum();
		}

		[Fact]
		public void TheStartShowsTheLoadingTipThenTheMenuWithCoinsGemsAndFullEnergy()
		{
			GameSession game = new GameSession(Saves.AfterTutorial(300, 7));
			Assert.Contains("loading: Compared to other players", game.StartOutput);
			Assert.Contains("scene 1 UIMain", game.StartOutput);
			Assert.Contains("coins: 300", game.StartOutput);
			Assert.Contains("gems: 7", game.StartOutput);
			Assert.Equal(10, game.Static("GameData", "HeartCount"));
			Assert.DoesNotContain("Exception", game.StartOutput);
		}

		[Fact]
		public void ANewPlayerIsWelcomedThenSentToTheTutorialMatch()
		{
			GameSession game = new GameSession();
			Assert.Contains("dialog: WELCOME", game.Run("wait 1.1", "screen"));
			game.Run("click BTN_UIMAINMENU_SHOP", "click BTN_DIALOG_YES");
			Assert.Equal(4, game.Static("SceneController", "nextLevel"));
			// gameMode is compared as text because its enum type lives in the session's load
			// context and differs from the test's.
			Assert.Equal("QUICKPLAY", game.Static("UIChooseMode", "gameMode").ToString());
		}

		[Fact]
		public void AfterTheRealMatchTheTutorialOpensAPackTrainsACoachThenEndsAndTheNextStartGoesStraightToTheMenu()
		{
			string folder = Saves.AfterRealMatch(2500);
			GameSession game = new GameSession(folder);
			Assert.Contains("dialog: GET YOUR TEAM CARDS", game.Run("wait 0.6", "screen"));
			game.Run("click BTN_DIALOG_YES", "click BTN_UIMAINMENU_PACKAGE", "click BTN_UIMAINMENU_PACKAGE_BUY_NORMAL", "click BTN_UIMAINMENU_PACKAGE_OPEN_NORMAL");
			// SKIP is not offered during the tutorial, so each of the ten cards is stepped through
			// with NEXT.
			Assert.Contains("no such control here", game.Run("click BTN_UIMAINMENU_PACKAGE_OPEN_SKIP"));
			for (int i = 0; i < 10; i++) game.Run("click BTN_UIMAINMENU_PACKAGE_OPEN_NEXT");
			// 2500 less the 1000 that a normal pack costs leaves 1500.
			Assert.Contains("coins: 1500", game.Run("screen"));
			Assert.Equal(10, Cards(game));
			Assert.Contains("scene 6 UITeamManage", game.Run("click BTN_UIMAINMENU_PACKAGEBACK"));
			Assert.Contains("dialog: UPGRADE YOUR COACH", game.Run("click BTN_UITEAMMANAGE_COACH", "wait 0.5", "screen"));
			Assert.Contains("android: addCoinCount(-300)", game.Run("click BTN_DIALOG_YES", "click BTN_UITEAMMANAGE_TRAINING1", "wait 2"));
			Assert.Contains("dialog: START YOUR CAREER", game.Run("click BTN_UITEAMMANAGE_BACK", "wait 1", "screen"));
			// 2200 is 1500, less the 300 for training, plus 1000 more.
			Assert.Contains("coins: 2200", game.Run("click BTN_DIALOG_YES", "wait 1", "screen", "quit"));
			// After quit, a new session on the same folder must read back both the finished
			// tutorial and the trained coach.
			GameSession again = new GameSession(folder);
			Assert.Equal(true, again.Static("GameData", "IsFinishTutorial"));
			int[,] coach = (int[,])again.Static("GameData", "CoachAdd");
			Assert.True(Enumerable.Range(0, 8).Sum(i => coach[0, i]) > 0, "the trained coach is saved");
			Assert.DoesNotContain("dialog:", again.Run("wait 1", "screen"));
		}

		[Fact]
		public void TheDailyBonusOpensByItselfPaysTheDaysRewardOnceAndTheNextDaysTheDayAfter()
		{
			GameSession game = new GameSession(Saves.AfterTutorial(100, 0, false));
			Assert.Contains("widgetDailyBonus/labelRewardCount: x 200", game.Run("wait 1", "screen"));
			// Starting from 100 coins, the day's 200 gives the 300 seen after claiming, and the
			// second CLAIM must pay nothing.
			string claimed = game.Run("click BTN_UIMAIN_DAILYBONUS_CLAIM", "click BTN_UIMAIN_DAILYBONUS_CLAIM", "wait 2", "screen", "quit");
			Assert.Contains("labelClaim: CLAIMED", claimed);
			Assert.Contains("coins: 300", claimed);
			string activity = Path.Combine(game.Folder, "activity.txt");
			// Only the lastDay line is rewritten, to yesterday in the yyyy-MM-dd form, so the next
			// start finds that a day has passed.
			File.WriteAllLines(activity, File.ReadAllLines(activity).Select(l => l.StartsWith("lastDay=") ? "lastDay=" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") : l));
			GameSession nextDay = new GameSession(game.Folder);
			// From 0 gems, 5 is the second day's reward, and the day counter moves to 1.
			Assert.Contains("gems: 5", nextDay.Run("click BTN_UIMAIN_DAILYBONUS_CLAIM", "click BTN_UIMAIN_DAILYBONUS_CLAIM", "wait 2", "screen"));
			Assert.Equal(1, nextDay.Static("GameData", "CurrentDay"));
		}

		[Fact]
		public void TheTimeBonusPaysWhenItsFiveMinutesAreOutThenStartsAgain()
		{
			GameSession game = new GameSession(Saves.AfterTutorial(100));
			// The second click, after 300 seconds, adds 50 to the 100. The third comes after the
			// countdown has restarted and pays nothing.
			game.Run("click BTN_UIMAINMENU_TIMEBONUS", "wait 300", "click BTN_UIMAINMENU_TIMEBONUS", "click BTN_UIMAINMENU_TIMEBONUS");
			Assert.Contains("coins: 150", game.Run("screen"));
			Assert.Equal(1, game.Static("GameData", "indexOfTimeBonus"));
		}

		[Fact]
		public void AFinishedAchievementPaysItsGemsOnce()
		{
			string folder = Saves.AfterTutorial(0, 2);
			// A value of 10 is exactly the first target, so the achievement can be claimed as soon
			// as the list opens.
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), new[] { "Achieve_Win=10" });
			GameSession game = new GameSession(folder);
			Assert.Contains("WIN/labelProgress: 10/10", game.Run("click BTN_UIMAINMENU_ARCHIEVEMENT", "screen"));
			// The second send must not pay: 2 gems plus one claim of 5 makes 7, and the target
			// moves on to 50.
			string claimed = game.Run("send ClaimWIN OnClick", "send ClaimWIN OnClick", "screen");
			Assert.Contains("WIN/labelProgress: 10/50", claimed);
			Assert.Contains("gems: 7", claimed);
			Assert.Equal(1, ((int[])game.Static("GameData", "AchieveClaimCount"))[0]);
		}

		[Fact]
		public void PacksBoughtWithCoinsAndGemsOpenToTenCardsEach()
		{
			GameSession game = new GameSession(Saves.AfterTutorial(1000, 20));
			// 1000 coins and 20 gems are exactly the prices of a normal and an advanced pack, so
			// both buys leave zero.
			game.Run("click BTN_UIMAINMENU_PACKAGE", "click BTN_UIMAINMENU_PACKAGE_BUY_NORMAL", "click BTN_UIMAINMENU_PACKAGE_BUY_ADVANCE");
			string bought = game.Run("screen");
			Assert.Contains("coins: 0", bought);
			Assert.Contains("gems: 0", bought);
			game.Run("click BTN_UIMAINMENU_PACKAGE_OPEN_ADVANCE", "click BTN_UIMAINMENU_PACKAGE_OPEN_SKIP", "click BTN_UIMAINMENU_PACKAGE_OPEN_NEXT");
			string normal = game.Run("click BTN_UIMAINMENU_PACKAGE_OPEN_NORMAL", "click BTN_UIMAINMENU_PACKAGE_OPEN_SKIP", "screen");
			// Counts the revealed cards of the normal pack: ten lines with a rate, none of them S.
			Assert.Equal(10, normal.Split('\n').Count(l => l.Contains("ojOpen2/card_Open2") && l.Contains("labelRate: ") && !l.Contains("labelRate: S")));
			// 21 is the save's one card plus ten from each pack.
			Assert.Equal(21, Cards(game));
			Assert.Equal(2, game.Static("GameData", "Achieve_OpenPackage"));
		}

		// Every team at level 10: each card of the pack is over its team's limit and is paid in coins instead, the one
		// shown at the opening as well as the nine that SKIP reveals, so no team's count changes.
		[Fact]
		public void CardsOfTeamsAtTheirTopLevelTurnToCoinsAndSkipLeavesTheCountsAsTheyWere()
		{
			string folder = Saves.AfterTutorial(1000);
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), Enumerable.Range(0, 32).Select(i => "TeamLevel" + i + "=10"));
			GameSession game = new GameSession(folder);
			game.Run("click BTN_UIMAINMENU_PACKAGE", "click BTN_UIMAINMENU_PACKAGE_BUY_NORMAL", "click BTN_UIMAINMENU_PACKAGE_OPEN_NORMAL", "click BTN_UIMAINMENU_PACKAGE_OPEN_SKIP");
			Assert.Equal(1, Cards(game));
			// No count may be pushed below zero by the cards that SKIP reveals.
			Assert.True(((int[])game.Static("GameData", "CardsCount")).All(count => count >= 0));
		}

		[Fact]
		public void APackWithTooFewCoinsOrGemsShowsTheShortageAndCostsNothing()
		{
			// 999 coins and 19 gems are each one short of the 1000 and 20 that the packs cost.
			GameSession game = new GameSession(Saves.AfterTutorial(999, 19));
			Assert.Contains("dialog: Tips: COIN SHORTAGE", game.Run("click BTN_UIMAINMENU_PACKAGE", "click BTN_UIMAINMENU_PACKAGE_BUY_NORMAL", "screen"));
			string gems = game.Run("click BTN_DIALOG_YES", "click BTN_UIMAINMENU_PACKAGE_BUY_ADVANCE", "screen");
			Assert.Contains("dialog: Tips: CASH SHORTAGE", gems);
			Assert.Contains("coins: 999", gems);
			Assert.Contains("gems: 19", gems);
			// A NormalPackageCount of 0 shows that the refused buy left no pack to open.
			Assert.Equal(0, game.Static("GameData", "NormalPackageCount"));
		}

		[Fact]
		public void TheLimitedOfferShowsItsCountdownGoesToBillingUnpaidAndCloses()
		{
			GameSession game = new GameSession(Saves.AfterTutorial());
			Assert.Contains("UITimeLimitOffer(Clone)/labelTime: 4", game.Run("click BTN_UIMAINMENU_TIMELIMITOFFER", "screen"));
			Assert.Contains("android: callBilling(12)", game.Run("click BTN_UIMAINMENU_TIMELIMITOFFER_BUY"));
			Assert.DoesNotContain("UITimeLimitOffer", game.Run("click BTN_UIMAINMENU_TIMELIMITOFFER_BACK", "wait 0.5", "screen"));
			// Billing is called but never answered, so no advanced pack arrives, and closing with
			// BACK does not mark the offer as closed.
			Assert.Equal(0, game.Static("GameData", "AdvancePackageCount"));
			Assert.Equal(false, game.Static("GameData", "IsCloseLimitedTimeOffer"));
		}

		[Fact]
		public void SettingsSwitchesAreRememberedByTheNextStartAndCreditsAreHidden()
		{
			GameSession game = new GameSession(Saves.AfterTutorial());
			game.Run("click BTN_UIMAINMENU_SETTING", "click BTN_UIMAINMENU_MUSIC", "click BTN_UIMAINMENU_SOUND", "click BTN_UIMAINMENU_NOTIFICATION");
			Assert.Contains("no such control here", game.Run("click BTN_UIMAINMENU_CREDITS"));
			game.Run("click BTN_UIMAINMENU_SETTING_BACK", "quit");
			GameSession again = new GameSession(game.Folder);
			// One click each leaves music and sound off, and the next start reads false for both.
			Assert.Equal(false, again.Static("GameData", "isMusicOn"));
			Assert.Equal(false, again.Static("GameData", "isSoundOn"));
			// With notifications switched off, the next start must not call SetNotification.
			Assert.DoesNotContain("SetNotification", again.StartOutput);
		}

		[Fact]
		public void MoreGamesIsRecordedTheAdGivesNothingAndTheBackKeyAsksBeforeQuitting()
		{
			GameSession game = new GameSession(Saves.AfterTutorial(100, 5));
			Assert.Contains("android: MoreGame()", game.Run("click BTN_UIMAINMENU_MOREGAME"));
			// The ad button is not on the menu, so sending to it changes nothing, and gems stay at
			// 5 to the end.
			Assert.Contains("no such control here", game.Run("send ADButton OnClick"));
			Assert.Contains("labelExit", game.Run("key escape", "screen"));
			Assert.DoesNotContain("labelExit", game.Run("click BTN_UIMAINMENU_EXITNO", "screen"));
			// Escape followed by EXITNO only hides the exit panel. A second escape followed by
			// EXITYES quits, and the screen still prints after that.
			string quit = game.Run("key escape", "click BTN_UIMAINMENU_EXITYES");
			Assert.Contains("the game quit", quit);
			Assert.Contains("gems: 5", game.Run("screen"));
		}
	}
}
