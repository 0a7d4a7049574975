/*
 * Makes shop purchases in one session, quits, and opens a second session on the same folder. The
 * second session must read back the coins, gems, cards, the day's stock, energy and shop flags the
 * first one wrote.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	public class SavedGameTests
	{
		[Fact]
		public void WhatTheShopChangedSurvivesQuitAndANewStart()
		{
			// The save starts with 500 coins, 60 gems and 3 hearts. It buys one card with coins
			// and one energy bottle with gems, then quits.
			string folder = Saves.AfterTutorial(500, 60);
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), new[] { "HeartCount=3" });
			new GameSession(folder).Run("click BTN_UIMAINMENU_SHOP", "wait 0.1", "click BTN_UISHOP_BUYCARD1", "click BTN_DIALOG_NO", "click BTN_UISHOP_PHYSICAL", "click BTN_UISHOP_BUY1", "quit");
			GameSession again = new GameSession(folder);
			// StartOutput is what the new session printed on starting, before any command.
			Assert.Contains("coins: 400", again.StartOutput);
			Assert.Contains("gems: 10", again.StartOutput);
			// Two cards: the tutorial team's card from the save plus the one bought.
			Assert.Equal(2, ((int[])again.Static("GameData", "CardsCount")).Sum());
			Assert.Equal(99, ((int[])again.Static("GameData", "TodayCardLeft"))[0]);
			Assert.Equal(10, again.Static("GameData", "HeartCount"));
			Assert.Equal(1, again.Static("GameData", "indexOfBuyPhysical"));
			Assert.Equal(false, again.Static("GameData", "IsFirstEnterShopCard"));
		}
	}
}
