using System.IO;
using Xunit;

namespace Tests
{
	// Choosing a match: the teams (scene 2), the kits and quarter length (scene 3), the leagues (scene 5), the levels (scene 8).
	public class ChooseTests
	{
		// A player past the tutorial whose saved prefs also hold these lines ("Key=value").
		static GameSession Start(params string[] prefs)
		{
			string folder = Saves.AfterTutorial(100, 10);
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
			return new GameSession(folder);
		}

		[Fact]
		public void QuickPlayPagesOnlyOwnedTeamsAndHandsBothSidesOn()
		{
			GameSession game = Start("CardsCount3=1");
			string output = game.Run("click BTN_UIMAINMENU_QUICKPLAY", "swipe left", "click BTN_UICHOOSETEAM_COM_NEXT_LOCATION", "wait 1", "click BTN_UICHOOSETEAM_NEXT", "screen");
			Assert.Contains("scene 3 UIChooseClothe", output);
			Assert.Equal(7, game.Static("UIChooseTeam", "indexInTeamData_User"));
			Assert.Equal(0, game.Static("UIChooseTeam", "indexInTeamData_Com"));
			Assert.Equal(GameMode.QUICKPLAY, (GameMode)(int)game.Static("UIChooseMode", "gameMode"));
			Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("scene 2")));
		}

		[Fact]
		public void TheKitSceneSpendsOneEnergyAndHandsTheQuarterLengthToTheMatch()
		{
			GameSession game = Start();
			string output = game.Run("click BTN_UIMAINMENU_QUICKPLAY", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_USER_PRE_CLOTHE", "click BTN_UICHOOSECLOTHE_8MIN", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2");
			Assert.Equal(4, game.Static("UIChooseClothe", "indexOfClothe_User"));
			Assert.Equal(120, game.Static("UIChooseClothe", "quarter_time"));
			Assert.Equal(9, game.Static("GameData", "HeartCount"));
			Assert.Equal(Global.sceneGame, game.Static("SceneController", "nextLevel"));
			Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("scene 2")));
		}

		[Fact]
		public void WithNoEnergyTheKitSceneSaysSoAndStays()
		{
			GameSession game = Start("HeartCount=0");
			string output = game.Run("click BTN_UIMAINMENU_QUICKPLAY", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2", "screen", "key escape", "click BTN_UICHOOSECLOTHE_BACK");
			Assert.Contains("dialog: Tips: ENERGY SHORTAGE", output);
			Assert.Equal(0, game.Static("GameData", "HeartCount"));
			Assert.EndsWith("scene 2 UIChooseTeam", output.Trim());
		}
	}
}
