/*
 * Drives the team-management scene through a scripted GameSession and checks both the screen text
 * and GameData's static arrays. Enter builds a save past the tutorial, then appends extra
 * PlayerPrefs lines so each test starts from its own team levels, card counts, coach stats, coins
 * and gems. Data and Coach read the game's static state back through game.Static, so the asserts
 * see what the game holds, not just what it shows.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// Scene 6: teams and their cards, upgrades, coaches, moves, kits and balls, entered from the main menu.
	public class TeamManageTests
	{
		// A player past the tutorial with these saved values (PlayerPrefs lines), on the team page.
		static GameSession Enter(int coins, int gems, params string[] prefs)
		{
			string folder = Saves.AfterTutorial(coins, gems);
			// The lines go into the save before the GameSession is built, so the game reads them
			// when it starts.
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
			GameSession game = new GameSession(folder);
			// The short wait after the click gives the team page time to appear before the first
			// command of the test.
			game.Run("click BTN_UIMAINMENU_TEAMMANAGE", "wait 0.1");
			return game;
		}

		/// <summary>
		/// The field must be a one-dimensional array of T, or the cast throws.
		/// </summary>
		static T[] Data<T>(GameSession game, string field)
		{
			return (T[])game.Static("GameData", field);
		}

		static int[] Coach(GameSession game, int coach)
		{
			int[,] add = (int[,])game.Static("GameData", "CoachAdd");
			// Gives one row of the 8-column CoachAdd table, which is one coach's eight values.
			return Enumerable.Range(0, 8).Select(i => add[coach, i]).ToArray();
		}

		[Fact]
		public void AnUpgradeSpendsTheCostOfTheLevelAndItsCardsAndUnlocksWhatTheLevelOpens()
		{
			GameSession game = Enter(2000, 0, "TeamLevel7=4", "CardsCount7=20");
			string page = game.Run("screen", "send Card(Clone) OnClick", "send btnUpgrate OnClick", "screen");
			Assert.Contains("East/Card(Clone)/labelCount: 20/20", page);
			// Team 7 at level 4 with 20 of 20 cards: this upgrade costs 1500, so the 2000 coins
			// drop to 500.
			Assert.Contains("Upgrade/Cost: 1500", page);
			string success = game.Run("click BTN_UITEAMMANAGE_NEXT", "screen");
			Assert.Contains("UpgradeSuccess/Card/labelLevel: 5", success);
			Assert.Contains("coins: 500", success);
			Assert.Equal(5, Data<int>(game, "TeamLevel")[7]);
			// The upgrade spends all 20 cards, and reaching level 5 also opens ball 1.
			Assert.Equal(0, Data<int>(game, "CardsCount")[7]);
			Assert.True(Data<bool>(game, "IsUnlockBall")[1]);
			Assert.Contains("East/Card(Clone)/labelLevel: 5", game.Run("click BTN_UITEAMMANAGE_UPGRADE_SUCCESS_BG", "screen"));
		}

		[Fact]
		public void CardsTooFewAreMadeUpWithOtherTeamsCardsAtTheRateRatioAndTheCostIsPaid()
		{
			GameSession game = Enter(1000, 0, "CardsCount20=5");
			string ask = game.Run("send Card(Clone) OnClick", "send btnUpgrate OnClick", "click BTN_UITEAMMANAGE_NEXT", "screen");
			Assert.Contains("dialog: CARDS MAKING", ask);
			string combine = game.Run("click BTN_DIALOG_YES", "send Card(Clone) OnClick", "screen");
			// Team 7 has no cards of its own. Making them takes 4 of team 20's cards, which leaves
			// team 20 with 1, and the upgrade costs 100 of the 1000 coins.
			Assert.Contains("CombineCount: 4/4", combine);
			Assert.Contains("coins: 900", game.Run("click BTN_UITEAMMANAGE_NEXT", "screen"));
			Assert.Equal(2, Data<int>(game, "TeamLevel")[7]);
			Assert.Equal(1, Data<int>(game, "CardsCount")[20]);
			Assert.True(Data<bool>(game, "IsUnlockAction")[0]);
			Assert.True(Data<bool>(game, "IsUnlockClothe")[0]);
		}

		[Fact]
		public void TheTeamChosenForUpgradeIsStillChosenWhenThePackagesSendBackToIt()
		{
			GameSession game = Enter(0, 0, "TeamLevel7=10");
			// With 0 coins at level 10, Next moves to scene 1 instead of upgrading.
			Assert.Contains("scene 1 UIMain", game.Run("send Card(Clone) OnClick", "send btnUpgrate OnClick", "click BTN_UITEAMMANAGE_NEXT"));
			// Escape goes back to scene 6, and the same team is still on the upgrade card.
			string back = game.Run("key escape", "wait 0.1", "screen");
			Assert.Contains("scene 6 UITeamManage", back);
			Assert.Contains("Upgrade/Card/labelName: RIVERTON ROCKETS", back);
			Assert.Contains("Upgrade/Card/labelLevel: 10", back);
		}

		[Fact]
		public void CoachesTrainWithCoinsOrGemsUpToTheirMax()
		{
			// Coach 0 starts with five stats at 25, one at 24 and two at 0.
			GameSession game = Enter(600, 3, "CoachAdd0=25", "CoachAdd1=25", "CoachAdd2=25", "CoachAdd4=25", "CoachAdd5=25", "CoachAdd6=24");
			string max = game.Run("click BTN_UITEAMMANAGE_COACH", "click BTN_UITEAMMANAGE_TRAINING1", "click BTN_UITEAMMANAGE_TRAINING2", "wait 1", "screen");
			// After the trainings only the 24 has risen. The second training button then reads MAX
			// and the 3 gems stay untouched, while 300 of the 600 coins are spent.
			Assert.Equal(new[] { 25, 25, 25, 0, 25, 25, 25, 0 }, Coach(game, 0));
			Assert.Contains("Coach1/BTN_UITEAMMANAGE_TRAINING2/Cost: MAX", max);
			Assert.Contains("coins: 300", max);
			Assert.Contains("gems: 3", max);
			Assert.Contains("gems: 0", game.Run("click BTN_UITEAMMANAGE_TRAINING4", "screen"));
			// Training coach 1 spends the 3 gems and gives coach 1 a stat total from 1 to 15.
			Assert.InRange(Coach(game, 1).Sum(), 1, 15);
		}

		[Fact]
		public void TrainingWithTooFewCoinsShowsTheShortageAndChangesNothing()
		{
			// 299 coins, one short of the 300 a coin training costs here.
			GameSession game = Enter(299, 0);
			string shortage = game.Run("click BTN_UITEAMMANAGE_COACH", "click BTN_UITEAMMANAGE_TRAINING1", "screen");
			Assert.Contains("dialog: Tips: COIN SHORTAGE", shortage);
			Assert.Contains("coins: 299", shortage);
			Assert.Equal(0, Coach(game, 0).Sum());
		}

		[Fact]
		public void MovesKitsAndBallsAreBoughtOrWaitForTheirLevelAndTheBallInUseIsKept()
		{
			GameSession game = Enter(3000, 300);
			string moves = game.Run("click BTN_UITEAMMANAGE_MOVE", "click BTN_UITEAMMANAGE_BUY_BALL1", "click BTN_UITEAMMANAGE_BUY_BALL5", "screen");
			Assert.Contains("Unlock/Thing: NEW ACTION", moves);
			// On the moves page the BUY_BALL5 button unlocks action 4, and action 0 stays locked.
			Assert.False(Data<bool>(game, "IsUnlockAction")[0]);
			Assert.True(Data<bool>(game, "IsUnlockAction")[4]);
			game.Run("click BTN_UIMAINMENU_PACKAGE_OPEN_NEXT", "click BTN_TEAMMANAGE_ACTION_TYPE5", "wait 0.5");
			// Reaches the game's UITeamManage singleton through reflection so the test can check
			// the player's animation directly.
			dynamic manage = game.GameAssembly.GetType("Instance`1").MakeGenericType(game.GameAssembly.GetType("UITeamManage")).GetField("instance").GetValue(null);
			Assert.True(manage.player_User.animation.IsPlaying("shoot_layup_back"));
			// The first click on ball 4 buys it, and the second click equips it.
			string balls = game.Run("click BTN_UITEAMMANAGE_BALL", "click BTN_UITEAMMANAGE_BUY_BALL4", "click BTN_UIMAINMENU_PACKAGE_OPEN_NEXT", "click BTN_UITEAMMANAGE_BUY_BALL4", "screen");
			Assert.Contains("Item4/BTN_UITEAMMANAGE_BUY_BALL4/Label: EQUIPED", balls);
			Assert.Contains("coins: 0", balls);
			Assert.Contains("gems: 0", game.Run("click BTN_UITEAMMANAGE_CLOTHE", "click BTN_UITEAMMANAGE_BUY_BALL11", "screen"));
			Assert.True(Data<bool>(game, "IsUnlockClothe")[10]);
			game.Run("quit");
			// A new session on the same folder shows that the equipped ball and its unlock were
			// saved.
			GameSession again = new GameSession(game.Folder);
			Assert.Equal(3, again.Static("GameData", "indexOfUseingBall"));
			Assert.True(Data<bool>(again, "IsUnlockBall")[3]);
		}

		[Fact]
		public void FirstVisitDialogsCloseByTheirXNextOpensThePackagesWhichComeBackAndBackReturnsToTheMenu()
		{
			GameSession game = Enter(0, 0);
			Assert.Contains("dialog: UPGRADE YOUR TEAM!", game.Run("screen"));
			// Each first-visit dialog closes through its BtnClose button.
			Assert.DoesNotContain("dialog:", game.Run("send BtnClose OnClick", "wait 0.5", "screen"));
			Assert.Contains("dialog: BASKETBALL", game.Run("click BTN_UITEAMMANAGE_BALL", "screen"));
			Assert.DoesNotContain("dialog:", game.Run("send BtnClose OnClick", "wait 0.5", "screen"));
			string next = game.Run("click BTN_UITEAMMANAGE_NEXT");
			Assert.Contains("scene 1 UIMain", next);
			Assert.Contains("scene 6 UITeamManage", game.Run("key escape"));
			string back = game.Run("wait 0.1", "click BTN_UITEAMMANAGE_BALL", "click BTN_UITEAMMANAGE_BACK");
			Assert.Contains("scene 1 UIMain", back);
			// Neither the trip to the packages and back nor the Back button may log an exception.
			Assert.DoesNotContain("Exception", next + back);
		}
	}
}
