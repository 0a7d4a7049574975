/*
 * Drives the game's match scene through GameSession's text commands (click, press, drag, swipe,
 * wait, screen) and checks both the printed screen and the game's live objects, reached by
 * reflection. QuickPlay, Seed and TipOff bring a test to a known moment of play. Court and One
 * fetch singletons through the generic Instance type, and Get and Set walk dotted paths into them.
 * Steer and Toward close a loop between a player's position and the joystick drag. Until and Label
 * pull named values out of the screen text, and every test builds a session of its own.
 */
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
			// Saves.AfterTutorial makes a new folder on each call, so every quick play starts from
			// its own save.
			GameSession game = new GameSession(Saves.AfterTutorial());
			// The closing wait lets scene 4 load before Seed reaches for the Court, which it needs
			// in order to find the engine.
			game.Run("click BTN_UIMAINMENU_QUICKPLAY", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2");
			// Seeding comes before the touch that starts play, so what the match draws afterwards
			// follows from seed 4 and the exact outcomes the tests assert repeat.
			Seed(game);
			game.Run("send Court OnClick");
			return game;
		}

		// The match's random numbers start from a seed of their own, whatever the menus drew before.
		static void Seed(GameSession game)
		{
			// UnityEngine.Random is found through the assembly of the Court's transform type, so
			// the seed lands on the engine type the running game itself uses. Its static seed
			// property is set with a null target, and this works only once a Court exists.
			Get(Court(game), "transform").GetType().Assembly.GetType("UnityEngine.Random").GetProperty("seed").SetValue(null, 4);
		}

		// The countdown ends 2.7 s after the touch; the user's centre jumps as the referee tosses the ball.
		static void TipOff(GameSession game)
		{
			// SHOOT is tapped as a press and a release, and the closing 1.5 s lets the tip be
			// caught, so callers find the user's point guard holding the ball.
			game.Run("wait 2.7", "press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 1.5");
		}

		// The scene's one object of that type (Instance<T>.instance).
		static object One(GameSession game, string type)
		{
			// Instance`1 is the runtime name of the one-parameter generic Instance<T>, and each
			// closed type has its own static instance field, read here with a null target.
			Type instance = game.GameAssembly.GetType("Instance`1").MakeGenericType(game.GameAssembly.GetType(type));
			return instance.GetField("instance").GetValue(null);
		}

		static object Court(GameSession game)
		{
			// Fetched anew on every call rather than kept, so each helper sees the court the
			// session currently holds.
			return One(game, "Court");
		}

		// A field, property or method() of the game's objects, one dot after another.
		static object Get(object o, string path)
		{
			// Each segment moves o one step deeper, so "teamUser.player_control" reads teamUser
			// from the court, then player_control from that team. A null at any step, or a name
			// that matches neither a field nor a property, throws.
			foreach (string name in path.Split('.'))
			{
				Type t = o.GetType();
				// A trailing "()" marks a call, and only a public overload with no parameters is
				// looked up. Its return value, boxed for value types, becomes the next step, and a
				// void method yields null.
				if (name.EndsWith("()"))
				{
					o = t.GetMethod(name.Substring(0, name.Length - 2), Type.EmptyTypes).Invoke(o, null);
					continue;
				}
				// Fields are tried first, private ones included, so state the game does not expose
				// can be read. Failing that, a public property of that name is read, as for
				// Unity's transform, gameObject and isPlaying.
				FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				o = f != null ? f.GetValue(o) : t.GetProperty(name).GetValue(o);
			}
			return o;
		}

		static void Set(object o, string path, object value)
		{
			// Only the final name is written, on the object Get reaches through the rest. With no
			// dot, last is -1 and Substring(0) names a field on o itself. Only a public field is
			// found, and the value must already have its type: an int for Score, a float for
			// quarter_timeRemaining, hence callers pass 0.5f.
			int last = path.LastIndexOf('.');
			if (last >= 0) o = Get(o, path.Substring(0, last));
			o.GetType().GetField(path.Substring(last + 1)).SetValue(o, value);
		}

		static float[] Place(object player)
		{
			// Only x and z are kept, unboxed as floats, so every distance in these tests is
			// measured on the floor plane.
			object p = Get(player, "getPosition()");
			return new[] { (float)Get(p, "x"), (float)Get(p, "z") };
		}

		// Holds the joystick so that the controlled player runs toward the place (screen up is the court's +x, screen
		// right its -z), as a thumb steers, until within reach of it.
		static void Steer(GameSession game, Func<float[]> to, float reach)
		{
			// The target is evaluated again before every 0.1 s step, so a moving ball or opponent
			// is chased. The loop gives up after 50 steps (5 s of game time) even if reach was
			// never met, and it leaves the drag held, so callers send undrag themselves.
			for (int i = 0; i < 50 && Toward(game, to(), reach); i++) game.Run("wait 0.1");
		}

		// Points the joystick at the place, or answers false once the player is within reach of it.
		static bool Toward(GameSession game, float[] target, float reach)
		{
			// player_control is read afresh each time, so steering follows whichever player the
			// user controls at that moment, for example the one a PASS has just switched to.
			float[] me = Place(Get(Court(game), "teamUser.player_control"));
			float dx = target[0] - me[0], dz = target[1] - me[1], d = (float)Math.Sqrt(dx * dx + dz * dz);
			if (d < reach) return false;
			// The first drag number is screen right (-z) and the second screen up (+x), each a
			// unit direction scaled to 60. For example, a target 3 units toward -z (dx 0, dz -3, d
			// 3) gives "drag 60 0", the same push that moves the point guard toward -z in the
			// tip-off test. F0 with the invariant culture prints plain integers in any locale.
			game.Run(string.Format(CultureInfo.InvariantCulture, "drag {0:F0} {1:F0}", -dz / d * 60, dx / d * 60));
			return true;
		}

		// Runs the game half a second at a time until the screen shows the text (at most that long), and answers it.
		static string Until(GameSession game, string text, float seconds)
		{
			// The screen is read once before any waiting, so text already shown returns at once
			// without spending game time. Otherwise the game runs in 0.5 s steps (for example, 15
			// s allows 30 steps), and the last screen is returned even if the text never appeared.
			string screen = game.Run("screen");
			for (float t = 0; t < seconds && !screen.Contains(text); t += 0.5f) screen = game.Run("wait 0.5", "screen");
			return screen;
		}

		static string Label(string screen, string name)
		{
			// Matches the first line where "/name: " appears, so each widget is expected to be
			// printed as a path ending in its name. The capture runs to the end of that line,
			// because . stops at a newline, and is trimmed. A label absent from the screen gives
			// null.
			Match m = Regex.Match(screen, "/" + name + ": (.*)");
			return m.Success ? m.Groups[1].Value.Trim() : null;
		}

		[Fact]
		public void TheTutorialMatchWaitsForEachMoveItTeachesPaysItsRewardThenTheRealMatchIsEntered()
		{
			// A session built without a save folder goes through the opening dialog into the
			// tutorial match, as the labelTutorial checks below confirm.
			GameSession game = new GameSession();
			game.Run("wait 2", "click BTN_DIALOG_YES");
			Seed(game);
			game.Run("send Court OnClick", "wait 3.5");
			Assert.Equal("Tap offence button to get the ball", Label(game.Run("screen"), "labelTutorial"));
			// Each lesson's text changes only after the move it asks for, so every step makes
			// exactly that move and then checks the next prompt.
			game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2");
			Assert.Equal("Drag the button to move your players", Label(game.Run("screen"), "labelTutorial"));
			game.Run("drag 60 0", "wait 2", "undrag");
			Assert.Equal("Tap control button to pass the ball", Label(game.Run("screen"), "labelTutorial"));
			game.Run("click BTN_UIGAME_PASS", "wait 2.5");
			Assert.Equal("Hold and release offence button to jump-shot", Label(game.Run("screen"), "labelTutorial"));
			string shot = game.Run("press BTN_UIGAME_SHOOT", "wait 0.45", "release BTN_UIGAME_SHOOT", "wait 1.5", "screen");
			// The score is parsed rather than fixed, since the shot may count two or three; the
			// "+" label must show the same points. The value is kept in made for the layup check
			// further on.
			int made = int.Parse(Label(shot, "labelTeamUserScore"));
			Assert.Equal("+" + made, Label(shot, "labelShootPerecnt"));
			Assert.True(made >= 2, "the tutorial's shot always goes in, for two or three");
			// Up to 15 s is allowed for the defence lesson to appear while the computer brings the
			// ball up.
			Assert.Equal("Move your player in front of that guy", Label(Until(game, "in front of that guy", 15), "labelTutorial"));
			// The lambda reads the computer's point guard again on each step, so the user's player
			// closes to within 1.2 units of him as he moves.
			Steer(game, () => Place(Get(Court(game), "teamComputer.playerPG")), 1.2f);
			game.Run("undrag");
			Assert.Equal("Tap steal button to steal the ball", Label(game.Run("screen"), "labelTutorial"));
			for (int i = 0; i < 3; i++) game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 1.5");
			Assert.Equal("Move your player to scoring area", Label(game.Run("screen"), "labelTutorial"));
			// Index 5 of the user's pause data is the counter the steal test waits on, and it
			// stands at exactly one here.
			Assert.Equal(1, ((int[])Get(Court(game), "count_PauseData_User"))[5]);
			// Screen left is court +z; this short push is all the scoring-area lesson needs to
			// move on.
			game.Run("drag -60 0", "wait 0.3", "undrag");
			Assert.Equal("Move forward and tap offence button to layup or dunk", Label(game.Run("screen"), "labelTutorial"));
			// The layup adds exactly two to the score seen after the jump shot, so made + 2 holds
			// whether that shot counted two or three. For example, made 3 expects "5".
			Assert.Equal((made + 2).ToString(), Label(game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2", "screen"), "labelTeamUserScore"));
			string reward = game.Run("wait 6", "screen");
			Assert.Equal("TUTORIAL", Label(reward, "labelStatus0"));
			Assert.Equal("1000", Label(reward, "labelCount2"));
			Assert.Contains("coins: 1400", reward);
			Assert.Contains("gems: 1", reward);
			string menu = game.Run("click BTN_UIGAME_RESUME", "wait 1", "screen");
			Assert.Contains("scene 1 UIMain", menu);
			Assert.Contains("dialog: A REAL MATCH", menu);
			string real = game.Run("click BTN_DIALOG_YES", "click BTN_UIMAINMENU_QUICKPLAY", "wait 3", "click BTN_UICHOOSETEAM_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2");
			Assert.Contains("android: setEnterRealGame()", real);
			Assert.Contains("scene 4 Game", real);
			// The outputs of every stage are joined, so one check covers an exception printed at
			// any point along the way.
			Assert.DoesNotContain("Exception", shot + reward + menu + real);
		}

		[Fact]
		public void AQuickMatchPlaysItsFourQuartersToTheResultItsStatisticsAndCoinsThenGoesBackToTheTeams()
		{
			GameSession game = QuickPlay();
			string played = "";
			// Each round plays 10 s and sends a click to the quarter-end widget. Up to 60 rounds
			// (600 s of game time) are allowed, stopping as soon as the output mentions GameOver.
			// The outputs accumulate, so the exception check at the end covers the whole match.
			for (int i = 0; i < 60 && !played.Contains("GameOver"); i++) played += game.Run("wait 10", "send widgetQuarterEnd OnClick");
			string over = game.Run("wait 1", "screen");
			int user = int.Parse(Label(over, "labeScoreUser_GameOver")), computer = int.Parse(Label(over, "labeScoreCom_GameOver"));
			// No control is touched after the opening touch, so the computer has to come out
			// ahead.
			Assert.True(computer > user);
			// With labelDataCom3 read as the dunk count the message names, each dunk worth two, a
			// score above twice that count means points also came from other baskets.
			Assert.True(computer > 2 * int.Parse(Label(over, "labelDataCom3")), "baskets beside the dunks, which count without the hoop's triggers");
			// The quarter counter stands at 5 once the fourth quarter is over. There is no
			// overtime, since the scores differ.
			Assert.Equal(5, Get(Court(game), "quarter_num"));
			// The first RESUME moves from the result to the reward page; the second, below, moves
			// from there to team choice.
			string reward = game.Run("click BTN_UIGAME_RESUME", "wait 3", "screen");
			Assert.Equal("Lose", Label(reward, "labelStatus0"));
			Assert.Equal("100", Label(reward, "labelCount0"));
			Assert.Contains("coins: 100", reward);
			Assert.Contains("gems: 1", reward);
			Assert.Contains("scene 2 UIChooseTeam", game.Run("click BTN_UIGAME_RESUME"));
			Assert.DoesNotContain("Exception", played + over + reward);
		}

		[Fact]
		public void TheUsersCentreWinsTheTipThePlayerRunsWhereTheJoystickPointsAndTheClocksRun()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			object court = Court(game), pointGuard = Get(court, "teamUser.playerPG");
			// Winning the tip gives the ball to the point guard and makes that same object the
			// controlled player, which Assert.Same checks by reference.
			Assert.Same(pointGuard, Get(court, "teamUser.player_control"));
			Assert.True((bool)Get(pointGuard, "isBallInHand()"));
			float[] before = Place(pointGuard);
			// A full push right held for one second. Screen right is court -z, so z must fall by
			// more than 3.
			string screen = game.Run("drag 60 0", "wait 1", "undrag", "screen");
			float[] after = Place(pointGuard);
			Assert.True(before[1] - after[1] > 3, "a second's run toward the right basket (-z)");
			// The AI states are compared by the runtime class name of the object each state
			// machine currently holds.
			Assert.Equal("PlayerAIState_Defense_Defense", Get(court, "teamComputer.playerPG.AI.stateMachine.getCurrentState()").GetType().Name);
			Assert.Equal("PlayerAIState_Offense_FindPos", Get(court, "teamUser.playerC.AI.stateMachine.getCurrentState()").GetType().Name);
			// Both clocks come from the screen captured right after the run, the same moment the
			// position was taken.
			Assert.Equal("0:57", Label(screen, "labelQuarterTime"));
			Assert.Equal("13", Label(screen, "lableOffenseTime"));
		}

		[Fact]
		public void HoldingShootCarriesTheJumpShotFromEarlyToNormalToLateAndTheLabelShowsItsChance()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			object pointGuard = Get(Court(game), "teamUser.playerPG");
			// The waits add up while SHOOT stays pressed: level 1 at 0.3 s, level 2 at 0.45 s and
			// level 3 at 0.7 s, with the release only after the last check.
			game.Run("press BTN_UIGAME_SHOOT", "wait 0.3");
			Assert.Equal(1, Get(pointGuard, "jumpShootLevel"));
			game.Run("wait 0.15");
			Assert.Equal(2, Get(pointGuard, "jumpShootLevel"));
			game.Run("wait 0.25");
			Assert.Equal(3, Get(pointGuard, "jumpShootLevel"));
			string screen = game.Run("release BTN_UIGAME_SHOOT", "wait 0.2", "screen");
			// The label is the Ball's shootPercent with a percent sign; for example, 45 expects
			// "45%".
			Assert.Equal(Get(One(game, "Ball"), "shootPercent") + "%", Label(screen, "labelShootPerecnt"));
			// Index 0 of the user's pause data rises with each shot taken.
			Assert.Equal(1, ((int[])Get(Court(game), "count_PauseData_User"))[0]);
		}

		[Fact]
		public void AnOpenLayupAfterAPassAndACrossoverGoesThroughTheHoopForTwo()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			// After the tip, a PASS moves the ball to a teammate, and the upward swipe is the
			// crossover named in the test, made before the run to the basket.
			game.Run("wait 1", "click BTN_UIGAME_PASS", "wait 2.5", "swipe up", "wait 1.5");
			// The target is the floor point of the right basket on the centre line (x 0). The run
			// stops within 5.5 units, which this test relies on for SHOOT to make a layup.
			Steer(game, () => new[] { 0, Global.posBallIn_Right_Ground.z }, 5.5f);
			string screen = game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2", "undrag", "screen");
			Assert.Equal("2", Label(screen, "labelTeamUserScore"));
			Assert.Equal("+2", Label(screen, "labelShootPerecnt"));
			Assert.Equal("2 PTS", Label(screen, "labelEvent_User"));
			int[] count = (int[])Get(Court(game), "count_PauseData_User");
			// Only the first four counters are compared: one shot taken, one made, and none in the
			// next two.
			Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { count[0], count[1], count[2], count[3] });
		}

		[Fact]
		public void APassHandsOnBallAndControlTheSwipeCrossesOverAndOnDefencePassSwitchesPlayer()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			object court = Court(game), pointGuard = Get(court, "teamUser.playerPG");
			Assert.Contains(Cursor(pointGuard, "Dribble_Stay"), game.Run("screen"));
			// player_control is read after the pass, so catcher is whoever received the ball.
			string passed = game.Run("wait 2.5", "click BTN_UIGAME_PASS", "wait 2.5", "screen");
			object catcher = Get(court, "teamUser.player_control");
			Assert.NotSame(pointGuard, catcher);
			Assert.Contains(Cursor(catcher, "Dribble_Stay"), passed);
			Assert.True((bool)Get(catcher, "isBallInHand()"));
			// The pass is counted twice over: at index 4 of the pause data and in the court's own
			// pass total.
			Assert.Equal(1, ((int[])Get(court, "count_PauseData_User"))[4]);
			Assert.Equal(1, Get(court, "count_pauseData_PassTotal_User"));
			Assert.Contains(Cursor(catcher, "UpDownUp"), game.Run("swipe up", "screen"));
			Assert.True((float)Get(catcher, "paraPlayer.AI.time_Stop") > 0, "the defender is left standing");
			game.Run("wait 1.5");
			// The same run and layup as the layup test, followed by 4 s for the computer to take
			// possession.
			Steer(game, () => new[] { 0, Global.posBallIn_Right_Ground.z }, 5.5f);
			game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2", "undrag", "wait 4");
			Assert.False((bool)Get(court, "teamUser.getIsOffense()"));
			// On defence the same PASS button switches control, so the controlled player is no
			// longer the catcher. He stands Idle, and the catcher falls back to the AI's defence
			// state.
			string switched = game.Run("click BTN_UIGAME_PASS", "screen");
			Assert.NotSame(catcher, Get(court, "teamUser.player_control"));
			Assert.Contains(Cursor(Get(court, "teamUser.player_control"), "Idle"), switched);
			Assert.Equal("PlayerAIState_Defense_Defense", Get(catcher, "AI.stateMachine.getCurrentState()").GetType().Name);
		}

		// The screen's line for the player under the cursor: his position and number, and his state.
		static string Cursor(object player, string state)
		{
			// playerType and number are joined through their ToString, so an enum prints its name.
			// The result must equal the screen's cursor line exactly for Assert.Contains to find
			// it.
			return "cursor: " + Get(player, "playerType") + " " + Get(player, "number") + ", " + state;
		}

		// A jump shot from the top of the key misses and bounces off the rim (its sound plays); PASS hands control to the
		// player under the hoop, who runs to the ball and takes the rebound. The pause's data page counts it (the catch
		// at the tip-off was the first).
		[Fact]
		public void AMissBouncesOffTheRimAndIsReboundedWhichThePauseDataCounts()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			// The run right lasts 2.9 s to reach the top of the key, followed by a 0.45 s jump
			// shot. PASS comes 1.8 s later, while the ball is off the rim.
			game.Run("drag 60 0", "wait 2.9", "undrag", "press BTN_UIGAME_SHOOT", "wait 0.45", "release BTN_UIGAME_SHOOT", "wait 1.8", "click BTN_UIGAME_PASS");
			// The ball's own position is read again on each step as it bounces, and the chase
			// stops within 0.2 units of it.
			Steer(game, () => Place(One(game, "Ball")), 0.2f);
			game.Run("undrag", "wait 0.5");
			Assert.True((bool)Get(One(game, "AudioController"), "sound_ballhitbasketry.isPlaying"));
			Assert.True((bool)Get(Court(game), "teamUser.getIsOffense()"));
			string data = game.Run("click BTN_UIGAME_PAUSE", "click BTN_UIGAME_PAUSE_DATA", "screen");
			// Per the comment above: one shot taken, none made (0%), and labelDataUser7 at 2 for
			// this rebound after the tip-off catch.
			Assert.Equal("1", Label(data, "labelDataUser0"));
			Assert.Equal("0%", Label(data, "labelDataUser1"));
			Assert.Equal("2", Label(data, "labelDataUser7"));
		}

		// Shoot steals only from a dribbler who stands (the button then shows the steal sprite), one try in four for
		// this team; on offense the user shoots at once to hand the ball back.
		[Fact]
		public void AMissThatLeavesTheCourtIsInboundedFromTheBaselineAndOnDefenceShootSteals()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			// A 0.45 s jump shot straight after the tip; with the seed fixed, it ends out of
			// bounds.
			string miss = game.Run("press BTN_UIGAME_SHOOT", "wait 0.45", "release BTN_UIGAME_SHOOT", "wait 3", "screen");
			object court = Court(game);
			Assert.Equal("Out Of Bound", Label(miss, "labelEvent_User"));
			Assert.Equal("CourtStateBaseLine", Get(court, "stateMachine.getCurrentState()").GetType().Name);
			Assert.Equal("PlayerAIState_BaseLine", Get(court, "teamComputer.playerC.AI.stateMachine.getCurrentState()").GetType().Name);
			// The array is fetched once, and the loop's check of count[5] relies on the court
			// updating this same array in place.
			int[] count = (int[])Get(court, "count_PauseData_User");
			// Up to 300 rounds of 0.3 s (90 s of game time), until index 5, the steal count, moves
			// off zero.
			for (int i = 0; i < 300 && count[5] == 0; i++)
			{
				bool withBall = (bool)Get(court, "teamUser.getIsOffense()") && (bool)Get(court, "teamUser.player_control.isBallInHand()");
				// SHOOT is tapped either to give the ball straight back by shooting, or when the
				// button shows the steal sprite. The joystick is released before each tap.
				if (withBall || (string)Get(court, "teamUser.spriteShoot.spriteName") == "sprite_game_steal") game.Run("undrag", "press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT");
				else if ((bool)Get(court, "teamComputer.getIsOffense()") && (bool)Get(court, "teamComputer.IsAnyOneControlBall()") && !Toward(game, Place(Get(court, "teamComputer.getPlayer_ControlBall()")), 1.2f)) game.Run("undrag");
				game.Run("wait 0.3");
			}
			game.Run("wait 1.5");
			Assert.Equal(1, count[5]);
			Assert.True((bool)Get(court, "teamUser.getIsOffense()"));
		}

		// A defender's blocking foul on the user's jump shot, as PlayerStateBehavior_Block calls it: two free throws, the
		// referee handing the ball for each, SHOOT shooting it, a point for each that goes through the hoop.
		[Fact]
		public void AFoulOnAShotGivesTwoFreeThrowsEachShotWithShootAndWorthOnePoint()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			object court = Court(game);
			// SHOOT is held 0.1 s so that the jump shot is under way when the foul is called.
			game.Run("press BTN_UIGAME_SHOOT", "wait 0.1");
			Set(court, "count_FreeThrow", 2);
			// do_foul is invoked directly, with BLOCK and COMPUTER parsed by name from the game's
			// own enum types, so they box as those types.
			court.GetType().GetMethod("do_foul").Invoke(court, new[] { Enum.Parse(game.GameAssembly.GetType("FoulType"), "BLOCK"), Enum.Parse(game.GameAssembly.GetType("TeamType"), "COMPUTER") });
			game.Run("release BTN_UIGAME_SHOOT", "wait 1");
			Assert.Equal("CourtStateFreeThrow", Get(court, "stateMachine.getCurrentState()").GetType().Name);
			// Each 0.5 s round taps SHOOT, for at most 60 rounds, until the court leaves its
			// free-throw state.
			for (int i = 0; i < 60 && Get(court, "stateMachine.getCurrentState()").GetType().Name == "CourtStateFreeThrow"; i++)
			{
				game.Run("press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 0.5");
			}
			game.Run("wait 3");
			int[] count = (int[])Get(court, "count_PauseData_User");
			// Index 0 reaches 3: the jump shot and the two free throws. The score is expected to
			// equal count[1], and the free-throw count is spent back to 0.
			Assert.Equal(3, count[0]);
			Assert.Equal(count[1], Get(court, "teamUser.Score"));
			Assert.Equal(0, Get(court, "count_FreeThrow"));
		}

		// A layup or dunk is never a blocking foul, whoever fails to block it: here the computer's defenders, each
		// trying many times against the user's layup.
		[Fact]
		public void ABlockThatFailsAgainstALayupIsNoFoul()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			object court = Court(game), ball = One(game, "Ball");
			// The ball's fields are written directly, so it looks like a layup by the user's point
			// guard without a shot being taken.
			Set(ball, "shoot_player", Get(court, "teamUser.playerPG"));
			Set(ball, "isLayUp", true);
			foreach (string defender in new[] { "playerPG", "playerSG", "playerSF", "playerPF", "playerC" })
			{
				object player = Get(court, "teamComputer." + defender);
				for (int i = 0; i < 40; i++)
				{
					// Each block try is preceded by do_idle(), and the return values of both calls
					// are discarded; Get is used here only for its call step.
					Get(player, "do_idle()");
					Get(player, "do_block()");
					Assert.False((bool)Get(player, "block_is_foul"));
				}
			}
		}

		// A copy of a scene's one object (Instance<T>) leaves the first in place when it goes.
		[Fact]
		public void ACopyOfTheBallDestroyedLeavesTheBallInPlay()
		{
			GameSession game = QuickPlay();
			object ball = One(game, "Ball");
			// Instantiate and Destroy are the static overloads of UnityEngine.Object that take one
			// Object, found in the engine assembly the ball's transform comes from.
			Type engine = Get(ball, "transform").GetType().Assembly.GetType("UnityEngine.Object");
			object copy = engine.GetMethod("Instantiate", new[] { engine }).Invoke(null, new[] { Get(ball, "gameObject") });
			engine.GetMethod("Destroy", new[] { engine }).Invoke(null, new[] { copy });
			// Unity's Destroy takes effect later in the frame, so the game runs 0.1 s before
			// Instance<Ball> is read again.
			game.Run("wait 0.1");
			Assert.Same(ball, One(game, "Ball"));
			Assert.True((bool)Get(ball, "gameObject.activeInHierarchy"));
		}

		// The fourth quarter's last half second, the user ahead by ten: the game ends and its result shows.
		static string WinNow(GameSession game)
		{
			object court = Court(game);
			// A ten-point lead rules out the overtime a tie would bring, and 0.5 s left lets the
			// clock run out well within Until's 15 s.
			Set(court, "quarter_num", 4);
			Set(court, "teamUser.Score", (int)Get(court, "teamComputer.Score") + 10);
			Set(court, "quarter_timeRemaining", 0.5f);
			return Until(game, "widgetGameOver/", 15);
		}

		[Fact]
		public void AWonLevelGameShowsItsQuestsEarnsItsStarAndGoesBackToTheLevels()
		{
			string folder = Saves.AfterTutorial();
			// The star line is appended before the session is created, so the game reads it
			// together with the rest of the save.
			System.IO.File.AppendAllLines(System.IO.Path.Combine(folder, "PlayerPrefs.txt"), new[] { "LevelStars0=1" });
			GameSession game = new GameSession(folder);
			game.Run("click BTN_UIMAINMENU_LEVEL", "send LevelItem(Clone)#2 OnClick", "click BTN_UICHOOSELEVEL_NEXT", "click BTN_UICHOOSELEVEL_NEXT",
				"click BTN_UICHOOSELEVEL_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2", "send Court OnClick", "wait 4");
			// The chosen level is read from a static field of UIChooseLevel, so LevelStars can be
			// indexed by it after the win.
			int level = (int)game.Static("UIChooseLevel", "currentSelectLevel");
			string quests = game.Run("click BTN_UIGAME_PAUSE", "click BTN_UIGAME_PAUSE_QUEST", "screen", "click BTN_UIGAME_RESUME");
			Assert.Equal("Defeat the opponent", Label(quests, "labelQuest0"));
			WinNow(game);
			game.Run("click BTN_UIGAME_RESUME", "wait 3");
			Assert.Contains("scene 8 UIChooseLevel", game.Run("click BTN_UIGAME_RESUME"));
			// LevelStars is a two-dimensional array, and [level, 0] must be set by this win.
			Assert.True(((bool[,])game.Static("GameData", "LevelStars"))[level, 0]);
		}

		[Fact]
		public void AWonLeagueGameMovesItsBracketOnAndGoesBackToTheLeague()
		{
			GameSession game = new GameSession(Saves.AfterTutorial());
			game.Run("click BTN_UIMAINMENU_CHAMPIONSHIP", "click BTN_DIALOG_NO", "click BTN_UICHOOSEMODE_NEXT", "swipe left", "wait 1",
				"click BTN_UICHOOSEMODE_NEXT", "click BTN_UICHOOSEMODE_NEXT", "click BTN_UICHOOSECLOTHE_NEXT", "wait 2", "send Court OnClick", "wait 4");
			// The user's slot in the knockout bracket is read before the win, so the same slot can
			// be checked after it.
			int user = (int)game.Static("GameData", "UserIndexInPlayOffs_KnockJ");
			WinNow(game);
			string reward = game.Run("click BTN_UIGAME_RESUME", "wait 4", "screen");
			Assert.Equal("League Reward", Label(reward, "labelAchievement2"));
			Assert.Equal(1, ((int[])game.Static("GameData", "PlayOffsResult_KnockJ"))[user]);
			Assert.Contains("scene 5 UIChooseMode", game.Run("click BTN_UIGAME_RESUME"));
		}

		// Each quarter is cut to its last half second (the clock the code counts down), the scores set as a test needs.
		[Fact]
		public void QuartersEndTheThirdChangesEndsATieGoesToOvertimeAndAWinPaysItsRewards()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			object court = Court(game);
			string[] quarterEnds = new string[3];
			// The search text ends in a slash, so it matches the widget's path as the parent of
			// printed labels rather than its bare name.
			for (int q = 0; q < 3; q++)
			{
				Set(court, "quarter_timeRemaining", 0.5f);
				quarterEnds[q] = Until(game, "widgetQuarterEnd/", 10);
				game.Run("wait 2", "send widgetQuarterEnd OnClick", "wait 1");
			}
			Assert.Equal(new[] { "1st", "2nd", "3rd" }, Array.ConvertAll(quarterEnds, screen => Label(screen, "labelQuarter_QuarterEnd")));
			// After the third quarter the teams have changed ends; the enum values are compared by
			// name.
			Assert.Equal("LEFT", Get(court, "teamUser.offenseDirection").ToString());
			Assert.Equal("RIGHT", Get(court, "teamComputer.offenseDirection").ToString());
			Assert.Equal("4th", Label(game.Run("screen"), "lableQuarterNum"));
			// The scores are made equal, so the fourth quarter ends tied and overtime follows as
			// OT1.
			Set(court, "teamUser.Score", Get(court, "teamComputer.Score"));
			Set(court, "quarter_timeRemaining", 0.5f);
			Until(game, "widgetQuarterEnd/", 10);
			Assert.Equal("OT1", Label(game.Run("wait 2", "send widgetQuarterEnd OnClick", "wait 1", "screen"), "lableQuarterNum"));
			Set(court, "teamUser.Score", (int)Get(court, "teamComputer.Score") + 10);
			Set(court, "quarter_timeRemaining", 0.5f);
			string over = Until(game, "widgetGameOver/", 15);
			// The difference is exactly the ten set above, so nothing else was scored in that last
			// half second.
			Assert.Equal(10, int.Parse(Label(over, "labeScoreUser_GameOver")) - int.Parse(Label(over, "labeScoreCom_GameOver")));
			string reward = game.Run("click BTN_UIGAME_RESUME", "wait 3", "screen");
			Assert.Equal("Win", Label(reward, "labelStatus0"));
			Assert.Equal("200", Label(reward, "labelCount0"));
			Assert.Equal("Great Score", Label(reward, "labelAchievement1"));
			Assert.Contains("coins: 280", reward);
			Assert.Contains("gems: 2", reward);
			Assert.Equal(1, game.Static("GameData", "Achieve_Win"));
			Assert.Contains("scene 2 UIChooseTeam", game.Run("click BTN_UIGAME_RESUME"));
		}

		[Fact]
		public void PauseStopsTheClockShowsItsPagesResumesAndQuitLeavesTheMatch()
		{
			GameSession game = QuickPlay();
			TipOff(game);
			string paused = game.Run("click BTN_UIGAME_PAUSE", "screen");
			Assert.Equal("First Quarter", Label(paused, "labelQuarter"));
			string time = Label(paused, "labelTime");
			// The clock is read while paused and must be unchanged after 3 s and a page change,
			// compared as boxed floats.
			float remaining = (float)Get(Court(game), "quarter_timeRemaining");
			string data = game.Run("wait 3", "click BTN_UIGAME_PAUSE_DATA", "screen");
			Assert.Equal(remaining, Get(Court(game), "quarter_timeRemaining"));
			Assert.Equal("0", Label(data, "labelDataUser0"));
			Assert.Equal("0%", Label(data, "labelDataUser4"));
			// Outside a level game there is no quest button, and the session answers the click
			// with this text.
			Assert.Contains("no such control here", game.Run("click BTN_UIGAME_PAUSE_QUEST"));
			Assert.Equal(time, Label(game.Run("click BTN_UIGAME_PAUSE_STATE", "screen"), "labelTime"));
			// The time read in the pause screen must no longer match the match clock after 2 s of
			// play.
			Assert.NotEqual(time, Label(game.Run("click BTN_UIGAME_RESUME", "wait 2", "screen"), "labelQuarterTime"));
			Assert.Contains("scene 2 UIChooseTeam", game.Run("click BTN_UIGAME_PAUSE", "click BTN_UIGAME_QUIT"));
		}

		// data_star names the leader 1-based (1 the point guard): the leader alone shoots 15 better than the team's figure.
		[Fact]
		public void TheTeamsLeaderShootsFifteenBetterThanItsTeamAndHeight()
		{
			GameSession game = QuickPlay();
			object court = Court(game);
			string[] players = { "playerPG", "playerSG", "playerSF", "playerPF", "playerC" };
			// star is 1-based. team is the first entry of teamUserData, the team figure every
			// player is compared with.
			int star = (int)Get(court, "teamUser.data.data_star"), team = ((int[])Get(court, "teamUserData"))[0];
			int[,] coach = (int[,])game.Static("GameData", "CoachAdd");
			for (int i = 0; i < 5; i++)
			{
				object player = Get(court, "teamUser." + players[i]);
				// Invoked by reflection because Get only calls methods without parameters.
				int shoot = (int)player.GetType().GetMethod("getData_Shoot").Invoke(player, new object[] { 2 });
				int height = Get(player, "heightType").ToString() == "NORMAL" ? 10 + coach[i, 0] : 0;
				// Removing team and height leaves 15 for the leader and 0 for the others. For
				// example, star 1 means index 0, the point guard, must show exactly 15.
				Assert.Equal(i == star - 1 ? 15 : 0, shoot - team - height);
			}
		}

		[Fact]
		public void PassingWhileTheTutorialTeachesTheJoystickDoesNothing()
		{
			GameSession game = new GameSession();
			// The same opening as the full tutorial test, without a seed, stopping at the joystick
			// lesson.
			game.Run("wait 2", "click BTN_DIALOG_YES", "send Court OnClick", "wait 3.5", "press BTN_UIGAME_SHOOT", "release BTN_UIGAME_SHOOT", "wait 2");
			object pointGuard = Get(Court(game), "teamUser.playerPG");
			// A PASS at this point must leave the lesson, the controlled player and the ball
			// unchanged.
			string screen = game.Run("click BTN_UIGAME_PASS", "wait 1", "screen");
			Assert.Equal("Drag the button to move your players", Label(screen, "labelTutorial"));
			Assert.Same(pointGuard, Get(Court(game), "teamUser.player_control"));
			Assert.True((bool)Get(pointGuard, "isBallInHand()"));
		}
	}
}
