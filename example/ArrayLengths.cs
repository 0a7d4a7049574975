using UnityEngine;

namespace Example
{
	// How many placeholders each inspector array gets when a scene leaves it empty: the length the code indexes;
	// and the fields the scene and prefab files leave empty (set by the code), which get no placeholder.
	static class ArrayLengths
	{
		public static void Register()
		{
			Set("UIMain.card_Open2", 10);
			Set("UIMain.textureOpenPackageCoin_Advance", 10);
			Set("UIMain.labelOpenPackageCoin", 10);

			Set("UITeamManage.spriteNums", 5);
			Set("UITeamManage.spriteCoin_Coach", 10);
			Set("UITeamManage.spriteBallBtnsLock", 13);
			Empty("UITeamManage.player_User");
			Empty("Player.team");
			Empty("Player.paraPlayer");
			Empty("Ball.pass_player_catch_ball");
			Empty("Ball.shoot_player");
			Empty("Ball.player_make_ball_outside");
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
