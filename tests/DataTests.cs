/*
 * Calls the game's data loader and GameHelper directly, without a GameSession, and checks the
 * tables read from the resource files and the opponent pickers built on them. The static
 * constructor loads the data once, before the first test runs. The arrays are shared statics, so
 * the test that changes a team's type puts it back in finally.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
	// What the game's code reads from the data files (src/Assets/Resources), and the pickers that rest on them.
	public class DataTests
	{
		static DataTests()
		{
			LoadData.LoadDataInResource();
		}

		[Fact]
		public void TeamsLevelsAndAIBandsAreReadFromTheFiles()
		{
			// Row i of teamDatas must carry data_number i for all 39 rows, the same 0 to 38 range
			// that levelTeams is checked against.
			for (int i = 0; i < 39; i++) Assert.Equal(i, LoadData.teamDatas[i].data_number);
			TeamData tutorialTeam = LoadData.teamDatas[7];
			int[] level1 = GameHelper.getData(tutorialTeam.data_rate, 1, 7);
			int[] level5 = GameHelper.getData(tutorialTeam.data_rate, 5, 7);
			Assert.Equal(8, level1.Length);
			Assert.True(level5[0] > level1[0]);
			Assert.InRange(LoadData.levelTeams[39], 0, 38);
			Assert.Equal(1, LoadData.levelDatas[0, 0]);
			Assert.InRange(LoadData.levelDatas[0, 2], 2, 9);
			Assert.NotEqual(LoadData.AI_Offense[0][7], LoadData.AI_Control[0][7]);
		}

		// The Legends (row 30, rate S) gain at level 10 what the offensive type gives: about 23 in attack, 17 in defence.
		[Fact]
		public void AnOffensiveLegendsTeamGainsItsLevelTenAttackAsTheTypeGives()
		{
			TeamData legends = LoadData.teamDatas[30];
			int type = legends.data_type;
			// Type 1 is forced so that the gain does not depend on the type stored in the file.
			legends.data_type = 1;
			try
			{
				int[] level9 = GameHelper.getData("S", 9, 30), level10 = GameHelper.getData("S", 10, 30);
				Assert.InRange(level10[0] - level9[0], 22, 24);
				Assert.InRange(level10[5] - level9[5], 16, 18);
			}
			finally
			{
				legends.data_type = type;
			}
		}

		[Fact]
		public async Task LeagueOpponentPickersFinishForEastWestAndTheFinals()
		{
			Task<bool> picking = Task.Run(() =>
			{
				foreach (int user in new[] { 0, 7, 14 })
				{
					int[] east = GameHelper.getParaTeam_PlayOffs(true, user);
					if (Array.Exists(east, t => t == user || LoadData.teamDatas[t].data_location != "EASTERN")) return false;
					if (LoadData.teamDatas[GameHelper.getParaTeam_Finals(user)].data_location == "EASTERN") return false;
				}
				foreach (int user in new[] { 15, 22, 29 })
				{
					int[] west = GameHelper.getParaTeam_PlayOffs(false, user);
					if (Array.Exists(west, t => t == user || LoadData.teamDatas[t].data_location != "WESTERN")) return false;
				}
				return true;
			});
			// WhenAny against a ten-second delay turns a picker that never returns into a failure
			// instead of a hung run.
			Assert.True(await Task.WhenAny(picking, Task.Delay(TimeSpan.FromSeconds(10))) == picking, "a picker did not finish");
			Assert.True(await picking);
		}
	}
}
