using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	// The match (scene 4): the tutorial match and quick play, and what the game's code computed in them, read from the
	// screen and, where the screen does not show it, from the court's own objects.
	public class MatchTests
	{
		// Quick play from the menu with the teams and kit offered: scene 4, then a touch that skips the walk-on.
		static GameSession QuickPlay()
		{
			GameSession game = new GameSession(Saves.AfterTutorial());
			game.Run("click BTN_UIMAINMENU_QUICKPLAY", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2", "send Court OnClick");
			return game;
		}

		// The countdown ends 2.7 s after the touch; the user's centre jumps as the referee tosses the ball.
		static string TipOff(GameSession game)
		{
			return game.Run("wait 2.7", "press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 1.5");
		}

		static object Court(GameSession game)
		{
			Type instance = game.GameAssembly.GetType("Instance`1").MakeGenericType(game.GameAssembly.GetType("Court"));
			return instance.GetField("instance").GetValue(null);
		}

		// A field, property or method() of the game's objects, one dot after another.
		static object Get(object o, string path)
		{
			foreach (string name in path.Split('.'))
			{
				Type t = o.GetType();
				if (name.EndsWith("()"))
				{
					o = t.GetMethod(name.Substring(0, name.Length - 2), Type.EmptyTypes).Invoke(o, null);
					continue;
				}
				FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				o = f != null ? f.GetValue(o) : t.GetProperty(name).GetValue(o);
			}
			return o;
		}

		static float[] Place(object player)
		{
			object p = Get(player, "getPosition()");
			return new[] { (float)Get(p, "x"), (float)Get(p, "z") };
		}

		// Holds the joystick so that the controlled player runs toward the place (screen up is the court's +x, screen
		// right its -z), as a thumb steers, until within reach of it.
		static void Steer(GameSession game, Func<float[]> to, float reach)
		{
			for (int i = 0; i < 50; i++)
			{
				float[] me = Place(Get(Court(game), "teamUser.player_control")), target = to();
				float dx = target[0] - me[0], dz = target[1] - me[1], d = (float)Math.Sqrt(dx * dx + dz * dz);
				if (d < reach) return;
				game.Run(string.Format(CultureInfo.InvariantCulture, "drag {0:F0} {1:F0}", -dz / d * 60, dx / d * 60), "wait 0.1");
			}
		}

		// Runs the game half a second at a time until the screen shows the text (at most that long), and answers it.
		static string Until(GameSession game, string text, float seconds)
		{
			string screen = game.Run("screen");
			for (float t = 0; t < seconds && !screen.Contains(text); t += 0.5f) screen = game.Run("wait 0.5", "screen");
			return screen;
		}

		static string Label(string screen, string name)
		{
			Match m = Regex.Match(screen, "/" + name + ": (.*)");
			return m.Success ? m.Groups[1].Value.Trim() : null;
		}

		[Fact]
		public void TheTutorialMatchWaitsForEachMoveItTeachesThenPaysItsRewardAndGoesBackToTheMenu()
		{
			GameSession game = new GameSession();
			game.Run("wait 2", "click BTN_DIALOG_YES", "send Court OnClick", "wait 3.5");
			Assert.Equal("Tap offence button to get the ball", Label(game.Run("screen"), "labelTutorial"));
			game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2");
			Assert.Equal("Drag the button to move your players", Label(game.Run("screen"), "labelTutorial"));
			game.Run("drag 60 0", "wait 2", "undrag");
			Assert.Equal("Tap control button to pass the ball", Label(game.Run("screen"), "labelTutorial"));
			game.Run("click BTN_UIGAME_PASS", "wait 2.5");
			Assert.Equal("Hold and release offence button to jump-shot", Label(game.Run("screen"), "labelTutorial"));
			string shot = game.Run("press BTN_UIGAME_SHOOT", "wait 0.45", "release BTN_UIGAME_SHOOT", "wait 1.5", "screen");
			Assert.Equal("2", Label(shot, "labelTeamUserScore"));
			Assert.Equal("+2", Label(shot, "labelShootPerecnt"));
			Assert.Equal("Move your player in front of that guy", Label(Until(game, "in front of that guy", 15), "labelTutorial"));
			Steer(game, () => Place(Get(Court(game), "teamComputer.playerPG")), 1.2f);
			game.Run("undrag");
			Assert.Equal("Tap steal button to steal the ball", Label(game.Run("screen"), "labelTutorial"));
			for (int i = 0; i < 3; i++) game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 1.5");
			Assert.Equal("Move your player to scoring area", Label(game.Run("screen"), "labelTutorial"));
			Assert.Equal(1, ((int[])Get(Court(game), "count_PauseData_User"))[5]);
			game.Run("drag -60 0", "wait 0.3", "undrag");
			Assert.Equal("Move forward and tap offence button to layup or dunk", Label(game.Run("screen"), "labelTutorial"));
			Assert.Equal("4", Label(game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2", "screen"), "labelTeamUserScore"));
			string reward = game.Run("wait 6", "screen");
			Assert.Equal("TUTORIAL", Label(reward, "labelStatus0"));
			Assert.Equal("1000", Label(reward, "labelCount2"));
			Assert.Contains("coins: 1400", reward);
			Assert.Contains("gems: 1", reward);
			string menu = game.Run("click BTN_UIGAME_RESUME", "wait 1", "screen");
			Assert.Contains("scene 1 UIMain", menu);
			Assert.Contains("dialog: A REAL MATCH", menu);
			Assert.DoesNotContain("Exception", shot + reward + menu);
		}

		[Fact]
		public void PassingWhileTheTutorialTeachesTheJoystickDoesNothing()
		{
			GameSession game = new GameSession();
			game.Run("wait 2", "click BTN_DIALOG_YES", "send Court OnClick", "wait 3.5", "press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2");
			object pointGuard = Get(Court(game), "teamUser.playerPG");
			string screen = game.Run("click BTN_UIGAME_PASS", "wait 1", "screen");
			Assert.Equal("Drag the button to move your players", Label(screen, "labelTutorial"));
			Assert.Same(pointGuard, Get(Court(game), "teamUser.player_control"));
			Assert.True((bool)Get(pointGuard, "isBallInHand()"));
		}
	}
}
