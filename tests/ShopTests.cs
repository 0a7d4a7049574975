/*
 * Opens the shop from a fresh save made by Saves.AfterTutorial, sometimes with extra prefs
 * appended. Each test checks purchases against the printed coins and gems and the game's static
 * GameData. WithPrefs writes to the save file, so it must run before Shop creates the session that
 * reads it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// The shop (scene 7), entered from the main menu by a player past the tutorial.
	public class ShopTests
	{
		static GameSession Shop(string folder)
		{
			GameSession game = new GameSession(folder);
			game.Run("click BTN_UIMAINMENU_SHOP", "wait 0.1");
			return game;
		}

		static string WithPrefs(string folder, params string[] prefs)
		{
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
			return folder;
		}

		static int Cards(GameSession game)
		{
			// The sum over every team, so the save's one tutorial card counts as a start of 1.
			return ((int[])game.Static("GameData", "CardsCount")).Sum();
		}

		[Fact]
		public void TheDaysCardsAreBoughtWithCoinsOrGemsAndCountTowardTheirTeams()
		{
			GameSession game = Shop(Saves.AfterTutorial(500, 10));
			// Card 1 is bought with coins and card 9 with gems, each followed by NO to a dialog.
			// 100 coins and 3 gems are spent, and the card count rises from 1 to 3.
			string shown = game.Run("click BTN_UISHOP_BUYCARD1", "click BTN_DIALOG_NO", "click BTN_UISHOP_BUYCARD9", "click BTN_DIALOG_NO", "screen");
			Assert.Contains("coins: 400", shown);
			Assert.Contains("gems: 7", shown);
			Assert.Equal(3, Cards(game));
			// Buying card 1 lowers the day's stock at index 0 from the full 100 to 99.
			Assert.Equal(99, ((int[])game.Static("GameData", "TodayCardLeft"))[0]);
			Assert.DoesNotContain("Exception", shown);
		}

		[Fact]
		public void ANewDayBringsTheNextCardsWithAFullStock()
		{
			// TimeOfShopDay is set to yesterday's day of the year with card 0 sold out, so opening
			// the shop must start a new day.
			GameSession game = Shop(WithPrefs(Saves.AfterTutorial(), "TimeOfShopDay=" + DateTime.Now.AddDays(-1).DayOfYear, "TodayCardLeft0=0"));
			Assert.Equal(100, ((int[])game.Static("GameData", "TodayCardLeft"))[0]);
			Assert.NotEqual(0, game.Static("GameData", "indexInRateD"));
		}

		[Fact]
		public void ACardWithTooFewCoinsShowsTheShortageAndGivesNothing()
		{
			// 50 coins fall short of the 100 a card costs in the test above.
			GameSession game = Shop(Saves.AfterTutorial(50));
			string shown = game.Run("click BTN_UISHOP_BUYCARD1", "click BTN_DIALOG_NO", "screen");
			Assert.Contains("dialog: Tips: COIN SHORTAGE", shown);
			Assert.Contains("coins: 50", shown);
			Assert.Equal(1, Cards(game));
		}

		[Fact]
		public void CoinsAndGemsGoToBillingWhichAnswersUnpaidSoNothingIsGiven()
		{
			GameSession game = Shop(Saves.AfterTutorial(50, 5));
			// Each pack is handed to callBilling with an id, shown as an android line; with no
			// payment answered, the totals stay where they were.
			string shown = game.Run("click BTN_UISHOP_COINS", "click BTN_UISHOP_BUY2", "click BTN_UISHOP_GEMS", "click BTN_UISHOP_BUY1", "wait 1", "screen");
			Assert.Contains("android: callBilling(1)", shown);
			Assert.Contains("android: callBilling(6)", shown);
			Assert.Contains("coins: 50", shown);
			Assert.Contains("gems: 5", shown);
		}

		// Only a test answers billing as paid, by calling the Java side's callback on the game's Platform itself.
		[Fact]
		public void APaidCoinOfferIsAnsweredByTheShopsRewardAndAdFree()
		{
			GameSession game = Shop(Saves.AfterTutorial());
			game.Run("click BTN_UISHOP_COINS");
			object platform = game.Static("Platform", "instance");
			platform.GetType().GetMethod("onPurcaseSuccess").Invoke(platform, new object[] { "sku_499" });
			// The shop is read from the static instance field of UIShop's base type, as dynamic,
			// so spriteAdFree can be reached.
			dynamic shop = game.GameAssembly.GetType("UIShop").BaseType.GetField("instance").GetValue(null);
			string shown = game.Run("wait 2");
			Assert.Contains("android: closeFeatureView()", shown);
			Assert.Contains("android: flurryEventIAP(1)", shown);
			Assert.False(shop.spriteAdFree[0].gameObject.activeSelf);
			Assert.DoesNotContain("Exception", shown);
		}

		[Fact]
		public void AnEnergyBottleBoughtWithGemsFillsTheEnergy()
		{
			// With 60 gems and 3 hearts, the bottle costs 50 gems and fills the energy to 10,
			// which the label shows as MAX.
			GameSession game = Shop(WithPrefs(Saves.AfterTutorial(0, 60), "HeartCount=3"));
			string shown = game.Run("click BTN_UISHOP_PHYSICAL", "click BTN_UISHOP_BUY1", "wait 2", "screen");
			Assert.Contains("gems: 10", shown);
			Assert.Contains("labelHeartCount: MAX", shown);
			Assert.Equal(10, game.Static("GameData", "HeartCount"));
			Assert.Equal(1, game.Static("GameData", "indexOfBuyPhysical"));
			Assert.DoesNotContain("Exception", shown);
		}

		[Fact]
		public void BackReturnsToTheMainMenu()
		{
			// The output of the BACK click itself names the scene that opens.
			Assert.Contains("scene 1 UIMain", Shop(Saves.AfterTutorial()).Run("click BTN_UISHOP_BACK"));
		}
	}
}
