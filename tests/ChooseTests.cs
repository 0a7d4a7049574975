/*
 * Plays the choose scenes through text commands and checks both what they print and the game's
 * static fields, which GameSession.Static reads from the session's own load context. Start appends
 * preference lines to the save before the GameSession is created, because the session starts the
 * game in its constructor and would not see lines added later. Exception checks cut the output at
 * the first "scene N" line so that the main menu's output is left out. If that scene never loads,
 * IndexOf gives -1 and Substring throws, which fails the test.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests
{
	// Choosing a match: the teams (scene 2), the kits and quarter length (scene 3), the leagues (scene 5), the levels (scene 8).
	public class ChooseTests
	{
		// A player past the tutorial, with 100 coins and the gems asked for, whose saved prefs also hold these lines ("Key=value").
		static GameSession Start(int gems, params string[] prefs)
		{
			string folder = Saves.AfterTutorial(100, gems);
			File.AppendAllLines(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
			return new GameSession(folder);
		}

		[Fact]
		public void QuickPlayPagesOnlyOwnedTeamsAndHandsBothSidesOn()
		{
			GameSession game = Start(10, "CardsCount3=1");
			// The screen command prints the team labels after the swipes and the wait, before NEXT
			// leaves the scene, so the names checked are the ones showing when the choice was
			// made.
			string output = game.Run("click BTN_UIMAINMENU_QUICKPLAY", "swipe left", "click BTN_UICHOOSETEAM_COM_NEXT_LOCATION", "swipe right 600", "wait 1",
				"screen", "click BTN_UICHOOSETEAM_NEXT", "screen");
			Assert.Contains("labelTeamName_User: RIVERTON ROCKETS", output);
			Assert.Contains("labelTeamName_Com: GRANITE GIANTS", output);
			Assert.Contains("scene 3 UIChooseClothe", output);
			Assert.Equal(7, game.Static("UIChooseTeam", "indexInTeamData_User"));
			Assert.Equal(1, game.Static("UIChooseTeam", "indexInTeamData_Com"));
			// gameMode is a boxed GameMode of the type loaded in the session's context, which is a
			// different type from the test's GameMode, so it is unboxed to int first; a direct
			// cast would throw InvalidCastException.
			Assert.Equal(GameMode.QUICKPLAY, (GameMode)(int)game.Static("UIChooseMode", "gameMode"));
			Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("scene 2")));
		}

		[Fact]
		public void TheKitSceneSpendsOneEnergyAndHandsTheQuarterLengthToTheMatch()
		{
			GameSession game = Start(10);
			string output = game.Run("click BTN_UIMAINMENU_QUICKPLAY", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_USER_PRE_CLOTHE", "click BTN_UICHOOSECLOTHE_8MIN", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2");
			Assert.Equal(4, game.Static("UIChooseClothe", "indexOfClothe_User"));
			// 120 is eight minutes split over four quarters, counted in seconds.
			Assert.Equal(120, game.Static("UIChooseClothe", "quarter_time"));
			// The save starts at the full 10 that the main menu test reads, so 9 means one was
			// spent for this match.
			Assert.Equal(9, game.Static("GameData", "HeartCount"));
			Assert.Equal(Global.sceneGame, game.Static("SceneController", "nextLevel"));
			Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("scene 2")));
		}

		[Fact]
		public void WithNoEnergyTheKitSceneSaysSoAndStays()
		{
			GameSession game = Start(10, "HeartCount=0");
			string output = game.Run("click BTN_UIMAINMENU_QUICKPLAY", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2", "screen", "key escape", "click BTN_UICHOOSECLOTHE_BACK");
			Assert.Contains("dialog: Tips: ENERGY SHORTAGE", output);
			Assert.Equal(0, game.Static("GameData", "HeartCount"));
			// The output can only end on scene 2 if BACK was still on screen after NEXT, that is,
			// if NEXT with no energy did not change the scene.
			Assert.EndsWith("scene 2 UIChooseTeam", output.Trim());
		}

		[Fact]
		public void ALeagueDrawsItsBracketAroundTheChosenTeamAndPlaysItsNextOpponent()
		{
			GameSession game = Start(10, "CardsCount3=1");
			string output = game.Run("click BTN_UIMAINMENU_CHAMPIONSHIP", "click BTN_DIALOG_NO", "click BTN_UICHOOSEMODE_NEXT", "swipe left", "wait 1",
				"click BTN_UICHOOSEMODE_NEXT", "screen", "click BTN_UICHOOSEMODE_NEXT");
			int user = (int)game.Static("GameData", "UserIndexInPlayOffs_KnockJ");
			int[] teams = (int[])game.Static("GameData", "PlayOffsTeam_KnockJ");
			// user ^ 1 flips the lowest bit, which pairs slots 0 and 1, 2 and 3, and so on: with
			// the user at slot 5, the first opponent is slot 4.
			Assert.Equal(7, teams[user]);
			Assert.Contains("widgetPlayOffs/labelLeft" + user + ": RIV", output);
			Assert.Equal(teams[user ^ 1], game.Static("UIChooseTeam", "indexInTeamData_Com"));
			Assert.Equal(((int[])game.Static("GameData", "PlayOffsLevel_KnockJ"))[user ^ 1], game.Static("UIChooseTeam", "comLevel"));
			Assert.EndsWith("scene 3 UIChooseClothe", output.Trim());
			Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("scene 5")));
		}

		// A knock-out bracket saved as the game saves it, RIV (team 7) at 0 and team i*2 at i: round 1 won by 0, 3, 4 and 6,
		// and when the user has won two, round 2 by 0 and 4. NEXT hands scene 3 the team the bracket pairs with the user.
		[Theory]
		[InlineData(1, 3)]
		[InlineData(2, 4)]
		public void AfterAWonRoundTheLeaguesNextGameIsAgainstTheBracketsNextOpponent(int userWins, int opponent)
		{
			// The pairs are slots 0-1, 2-3, 4-5 and 6-7. Slots 0 and 4 hold userWins, so with 2
			// they are also the round 2 winners, while 3 and 6 stop at one win.
			int[] results = { userWins, 0, 0, 1, userWins, 0, 1, 0 };
			List<string> prefs = new List<string> { "IsFirstEnterLeague=0", "IsModeChooseTeam6=1", "UserIndexInPlayOffs_KnockJ=0" };
			for (int i = 0; i < 8; i++)
			{
				// Slot 0 holds team 7 and every other slot i holds team i*2, so the expected index
				// is opponent*2: slot 3 is team 6 and slot 4 is team 8.
				prefs.Add("PlayOffsTeam_KnockJ" + i + "=" + (i == 0 ? 7 : i * 2));
				prefs.Add("PlayOffsResult_KnockJ" + i + "=" + results[i]);
			}
			GameSession game = Start(10, prefs.ToArray());
			game.Run("click BTN_UIMAINMENU_CHAMPIONSHIP", "click BTN_UICHOOSEMODE_NEXT", "click BTN_UICHOOSEMODE_NEXT");
			Assert.Equal(opponent * 2, game.Static("UIChooseTeam", "indexInTeamData_Com"));
		}

		[Fact]
		public void ALockedLeagueOpensForItsGemsAndSendsToTheShopWithoutThem()
		{
			GameSession game = Start(60, "IsFirstEnterLeague=0");
			string output = game.Run("click BTN_UIMAINMENU_CHAMPIONSHIP", "click BTN_UICHOOSEMODE_LONG_COST", "screen", "click BTN_DIALOG_YES",
				"click BTN_UICHOOSEMODE_EAST_COST", "click BTN_DIALOG_YES");
			// With 60 gems, the first league's 50 leaves 10, so the second YES must not spend gems
			// and must lead to the shop instead.
			Assert.Contains("labelUnlockCost: 50", output);
			Assert.True(((bool[])game.Static("GameData", "IsUnLockMode"))[1]);
			Assert.False(((bool[])game.Static("GameData", "IsUnLockMode"))[2]);
			Assert.Contains("addGemCount(-50)", output);
			Assert.DoesNotContain("addGemCount(-100)", output);
			Assert.Equal(Global.sceneShop, game.Static("SceneController", "nextLevel"));
		}

		[Fact]
		public void AWonLeaguePaysItsCupOnceHoweverOftenItsBracketIsShown()
		{
			// Three wins at slot 0 are the whole bracket, since eight teams take three rounds to
			// leave one.
			GameSession game = Start(10, "IsFirstEnterLeague=0", "IsModeChooseTeam6=1", "UserIndexInPlayOffs_KnockJ=0", "PlayOffsResult_KnockJ0=3");
			string output = game.Run("click BTN_UIMAINMENU_CHAMPIONSHIP", "click BTN_UICHOOSEMODE_NEXT", "click BTN_UICHOOSEMODE_BACK", "click BTN_UICHOOSEMODE_NEXT",
				"screen", "click BTN_DIALOG_YES", "wait 1", "screen");
			Assert.Contains("dialog: LEAGUE RESULT: You win The KNOCK-OUT JUNIOR!", output);
			// NEXT, BACK and NEXT show the bracket twice, and a cup count of 1 proves that the
			// second showing did not pay again.
			Assert.Equal(1, ((int[])game.Static("GameData", "Achieve_WinLeagueCup"))[0]);
			Assert.Contains("labelCupCount: x1", output);
			Assert.Contains("addGemCount(3)", output);
			Assert.True(((bool[])game.Static("GameData", "IsUnLockMode"))[1]);
			Assert.False(((bool[])game.Static("GameData", "IsModeChooseTeam"))[0]);
		}

		[Fact]
		public void ALevelOpensWhenTheOneBeforeIsWonAndSendsItsOpponentToTheMatch()
		{
			GameSession game = Start(10, "LevelStars0=1", "LevelStars1=1");
			string output = game.Run("click BTN_UIMAINMENU_LEVEL", "screen", "send LevelItem(Clone)#3 OnClick", "click BTN_UICHOOSELEVEL_NEXT", "screen",
				"click BTN_UICHOOSELEVEL_NEXT", "click BTN_UICHOOSELEVEL_NEXT");
			Assert.Contains("labelStarCount: x 2", output);
			Assert.Contains("labelLevel: LEVEL 2", output);
			Assert.Contains("labelQuest1: Play 1 slam dunk", output);
			Assert.EndsWith("scene 3 UIChooseClothe", output.Trim());
			// levelTeams is zero-based, so the opponent of LEVEL 2 sits at index 1, and its
			// comLevel is 2.
			Assert.Equal(((int[])game.Static("LoadData", "levelTeams"))[1], game.Static("UIChooseTeam", "indexInTeamData_Com"));
			Assert.Equal(2, game.Static("UIChooseTeam", "comLevel"));
			Assert.Equal(GameMode.LEVELMODE, (GameMode)(int)game.Static("UIChooseMode", "gameMode"));
			// Backing out to the menu and entering the championship must move gameMode off
			// LEVELMODE. This Run's output starts where the first one ended, so its exception
			// check covers only scene 5 onward.
			output = game.Run("click BTN_UICHOOSECLOTHE_BACK", "click BTN_UICHOOSELEVEL_BACK", "click BTN_UICHOOSELEVEL_BACK", "click BTN_UIMAINMENU_CHAMPIONSHIP");
			Assert.Equal(GameMode.SHORTSEASON, (GameMode)(int)game.Static("UIChooseMode", "gameMode"));
			Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("scene 5")));
		}

		[Fact]
		public void AnOldSavesLongSeasonBecomesABracketWithOneWinnerPerPair()
		{
			GameSession game = Start(10, "IsModeChooseTeam1=1", "UserIndexInSeason_Long=0", "SeasonTeam_Long_Win0=8");
			// No commands run here, because the conversion happens while the session starts. Each
			// pair of slots, from 0-1 to 6-7, ends with exactly one nonzero entry.
			Assert.Equal(new[] { 2, 0, 0, 1, 2, 0, 0, 1 }, (int[])game.Static("GameData", "PlayOffsResult_KnockS"));
		}
	}
}
