using UnityEngine;

namespace Example
{
	// How many placeholders each inspector array gets when a scene leaves it empty: the length the code indexes. And the
	// object fields left empty (None) for the code to set, where a placeholder would run a script of its own.
	static class ArrayLengths
	{
		public static void Register()
		{
			Set("AchieveItem.spriteStars", 3);

			Set("UIShop.textureCoins", 6);
			Set("UIShop.textureGems", 6);
			Set("UIShop.texturePhysicals", 3);
			Set("UIShop.btnsInShop", 4);
			Set("UIShop.labelsInShop", 4);

			Set("UIChooseMode.textureTitles", 6);
			Set("UIChooseLevel.textureBgs", 4);

			Set("UITeamManage.spriteNums", 5);
			Set("UITeamManage.spriteCoin_Coach", 10);
			Set("UITeamManage.spriteBallBtnsLock", 13);

			Set("UIGame.textureTitles", 3);

			Empty("UIMain.widgetLimitedTimeOffer");
			Empty("Player.team");
			Empty("Player.paraPlayer");
			Empty("UITeamManage.player_User");
			Empty("Ball.pass_player_catch_ball");
			Empty("Ball.shoot_player");
			Empty("Ball.player_make_ball_outside");
			Empty("TeamUser.player_control");
			foreach (string team in new[] { "TeamUser", "TeamComputer" })
			{
				foreach (string player in new[] { "playerPG", "playerSG", "playerSF", "playerPF", "playerC" }) Empty(team + "." + player);
			}
		}

		static void Set(string field, int length)
		{
			PlayerLoop.arrayLengths[field] = length;
		}

		static void Empty(string field)
		{
			PlayerLoop.emptyFields.Add(field);
		}
	}
}
