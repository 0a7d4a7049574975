using System.IO;

namespace Tests
{
	// Save folders to start from: the files the game and its Java side keep, as a player's phone would hold them.
	public static class Saves
	{
		// A player who has finished the tutorial: the flag the game saves (GameData.IsFinishTutorial), "entered the
		// real game" on the Java side, the tutorial team's card (row 7), and the coins and gems asked for; today's
		// daily bonus already claimed unless asked otherwise.
		public static string AfterTutorial(int coins = 0, int gems = 0, bool bonusClaimed = true)
		{
			string folder = GameSession.NewFolder();
			// CardsCount7=1 makes a fresh player's card total 1, the base the shop tests count
			// purchases from.
			File.WriteAllLines(Path.Combine(folder, "PlayerPrefs.txt"), new[] { "CardsCount7=1", "IsFinishTutorial=1", "IsGetCurrentDayBonus=" + (bonusClaimed ? 1 : 0) });
			// Coins and gems are kept in the Java side's file, not in PlayerPrefs.
			File.WriteAllLines(Path.Combine(folder, "activity.txt"), new[] { "coins=" + coins, "enterRealGame=True", "gems=" + gems });
			return folder;
		}

		// A player back from the tutorial's real match: "entered the real game" and the match's coins on the Java side;
		// the game itself has saved nothing (GameData.save waits for the end of the tutorial).
		public static string AfterRealMatch(int coins)
		{
			string folder = GameSession.NewFolder();
			// No PlayerPrefs.txt is written here.
			File.WriteAllLines(Path.Combine(folder, "activity.txt"), new[] { "coins=" + coins, "enterRealGame=True" });
			return folder;
		}
	}
}
