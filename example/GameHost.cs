using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using com.unity3d.player;
using UnityEngine;

namespace Example
{
	// Starts the game as the phone does (Android, 800×480, scene 0 loading SceneController.nextLevel = 1) and runs the
	// commands of README.md: each touches the game as a finger or key would, then runs frames, and prints what it did.
	public class GameHost
	{
		readonly TextWriter output;
		Vector2 stick;
		bool dragging;
		public bool ended;

		GameHost(TextWriter output)
		{
			this.output = output;
		}

		public static GameHost Start(string saveFolder, TextWriter output)
		{
			GameHost host = new GameHost(output);
			// PlayerLoop, the activity and the scenes are all set before PlayerLoop.Start loads
			// the loading scene, so that scene already has them.
			PlayerLoop.saveFolder = saveFolder;
			PlayerLoop.output = output;
			PlayerLoop.platform = RuntimePlatform.Android;
			Screen.SetResolution(800, 480, true);
			// A fixed seed gives every run the same sequence from UnityEngine.Random, so the same
			// commands print the same lines.
			UnityEngine.Random.seed = 1;
			UnityPlayer.currentActivity = new GameActivity(saveFolder, output);
			Scenes.Register();
			SceneController.nextLevel = Global.sceneMainmenu;
			PlayerLoop.Start(Global.sceneLoading);
			// The Loading component is looked for only after one frame of the loading scene has
			// run.
			host.Frames(1);
			Loading loading = Find<Loading>();
			output.WriteLine("loading: " + loading.textTips.text);
			// The bar is read four frames later, as a width out of the 800-pixel screen.
			host.Frames(4);
			output.WriteLine("loading bar: " + loading.spriteLine.width + "/800");
			host.Settle();
			host.PrintScreen();
			return host;
		}

		public void Run(string line)
		{
			string[] word = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) return;
			int scene = Application.loadedLevel;
			try
			{
				// The key is the command plus its word count. "swipe left" is swipe/2 and "swipe
				// left 600" is swipe/3, so a wrong count falls to default.
				switch (word[0] + "/" + word.Length)
				{
				case "click/2": Touch(Button(word[1]), "OnClick", null); break;
				case "press/2": Touch(Button(word[1]), "OnPress", true); break;
				case "release/2": Touch(Button(word[1]), "OnPress", false); break;
				case "send/3": Send(word[1], word[2], null); break;
				case "send/4": Send(word[1], word[2], word[3]); break;
				case "drag/3": Drag(new Vector2(Number(word[1]), Number(word[2]))); break;
				case "undrag/1": Undrag(); break;
				case "swipe/2": Swipe(word[1], 200); break;
				case "swipe/3": Swipe(word[1], Number(word[2])); break;
				case "key/2": Key(word[1]); break;
				// Seconds become frames. wait 1.5 with a frameTime of 0.02 runs 75 frames.
				case "wait/2": Frames(Mathf.RoundToInt(Number(word[1]) / PlayerLoop.frameTime)); output.WriteLine("waited " + word[1] + " s"); break;
				case "screen/1": PrintScreen(); break;
				case "quit/1": Quit(); break;
				default: output.WriteLine("unknown command: " + line); break;
				}
			}
			catch (FormatException)
			{
				// This comes from Number's float.Parse. The settling below still runs.
				output.WriteLine("not a number: " + line);
			}
			// Settles after unknown or failed commands too, so any scene change they caused is
			// reported.
			Settle();
			if (Application.loadedLevel != scene) output.WriteLine("scene " + Application.loadedLevel + " " + PlayerLoop.sceneName);
			// ended keeps "the game quit" to one line, and Quit sets it first so a saved quit
			// isn't reported again.
			if (PlayerLoop.quitRequested && !ended)
			{
				ended = true;
				output.WriteLine("the game quit");
			}
		}

		void Frames(int count)
		{
			// No frame runs once the game has asked to quit.
			for (int i = 0; i < count && !PlayerLoop.quitRequested; i++) PlayerLoop.Frame();
		}

		// Runs on through the loading scene, as a player waits for it, and the next scene's first frame (its Start):
		// no finger touches a scene before it is drawn.
		void Settle()
		{
			if (Application.loadedLevel != Global.sceneLoading) return;
			// At most 600 loading frames. The extra frame below is the new scene's Start.
			for (int i = 0; i < 600 && Application.loadedLevel == Global.sceneLoading && !PlayerLoop.quitRequested; i++) PlayerLoop.Frame();
			if (!PlayerLoop.quitRequested) PlayerLoop.Frame();
		}

		static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

		static T Find<T>() where T : Component
		{
			foreach (GameObject root in PlayerLoop.Roots())
			{
				T found = root.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		static IEnumerable<T> All<T>() where T : Component
		{
			foreach (GameObject root in PlayerLoop.Roots())
			{
				foreach (T c in root.GetComponentsInChildren<T>()) yield return c;
			}
		}

		GameObject Button(string name)
		{
			ButtonID id;
			if (!Enum.TryParse(name, out id)) return null;
			foreach (ClickListener c in All<ClickListener>())
			{
				if (c.id == id) return c.gameObject;
			}
			return null;
		}

		// A finger on the object for one frame, carrying NGUI's event.
		void Touch(GameObject target, string message, object value)
		{
			if (target == null)
			{
				output.WriteLine("no such control here");
				return;
			}
			output.WriteLine(message + (value == null ? "" : "(" + value + ")") + " " + target.name);
			// Only OnPress(false) lifts the finger. Any other value, or none, puts it down.
			bool down = !(value is bool) || (bool)value;
			// While the joystick is held the touch stays down, so a tap elsewhere doesn't let it
			// go.
			Input.SetTouch(down || dragging, new Vector2(400, 240));
			UICamera.Notify(target, message, value);
			Frames(1);
			// Press and release leave the touch as they set it, so a pressed finger stays down
			// until release. Other events lift it after their frame.
			if (!(value is bool)) Input.SetTouch(dragging, new Vector2(400, 240));
		}

		// NGUI's events only: OnClick, OnPress, OnDrag..., never a script's own method.
		void Send(string objectName, string message, string argument)
		{
			string[] events = { "OnClick", "OnDoubleClick", "OnPress", "OnSelect", "OnHover", "OnDragStart", "OnDrag", "OnDragEnd", "OnDrop" };
			if (Array.IndexOf(events, message) < 0)
			{
				output.WriteLine("not an NGUI event: " + message);
				return;
			}
			object value = null;
			// "true" or "false" becomes a bool, "x,y" a Vector2 as in OnDrag 10,0, and anything
			// else stays a string.
			if (argument == "true" || argument == "false") value = argument == "true";
			else if (argument != null && argument.Contains(",")) value = new Vector2(Number(argument.Split(',')[0]), Number(argument.Split(',')[1]));
			else if (argument != null) value = argument;
			Touch(Named(objectName), message, value);
		}

		// The active object of that name; "NAME#N" the N-th of them (from 1), as the items copied from one prefab.
		static GameObject Named(string name)
		{
			int at = name.LastIndexOf('#');
			int n;
			// With no '#', or no number after it, the whole text is the name.
			if (at < 0 || !int.TryParse(name.Substring(at + 1), out n)) return GameObject.Find(name);
			foreach (Transform t in All<Transform>())
			{
				// Counts down to the N-th match. #0 or a negative N never reaches zero and finds
				// nothing.
				if (t.name == name.Substring(0, at) && --n == 0) return t.gameObject;
			}
			return null;
		}

		// The joystick held at that offset from its centre.
		void Drag(Vector2 offset)
		{
			Joystick stickObject = Find<Joystick>();
			if (stickObject == null)
			{
				output.WriteLine("no joystick here");
				return;
			}
			// The finger sits at (100, 100) plus the offset.
			Input.SetTouch(true, new Vector2(100, 100) + offset);
			// OnDragStart is sent only on the first drag of a hold.
			if (!dragging) UICamera.Notify(stickObject.gameObject, "OnDragStart", null);
			// NGUI gets the change since the last drag: drag 30 0 then drag 50 0 sends (20, 0).
			UICamera.Notify(stickObject.gameObject, "OnDrag", offset - stick);
			dragging = true;
			stick = offset;
			output.WriteLine("joystick at " + offset);
			Frames(1);
		}

		void Undrag()
		{
			Joystick stickObject = Find<Joystick>();
			if (dragging && stickObject != null) UICamera.Notify(stickObject.gameObject, "OnDragEnd", null);
			dragging = false;
			// Reset so the next hold's first delta is measured from the centre.
			stick = Vector2.zero;
			Input.SetTouch(false, new Vector2(100, 100));
			output.WriteLine("joystick let go");
			Frames(1);
		}

		// On the match's joystick: the up-down-up move (or down-up-down); elsewhere a finger across the paging area,
		// starting at that x (the left half of the screen pages the user's team, the right half the computer's).
		void Swipe(string direction, float x)
		{
			Vector2 way = direction == "up" ? new Vector2(0, 1) : direction == "down" ? new Vector2(0, -1) : direction == "left" ? new Vector2(-1, 0) : direction == "right" ? new Vector2(1, 0) : Vector2.zero;
			if (way.sqrMagnitude == 0)
			{
				output.WriteLine("swipe up, down, left or right");
				return;
			}
			if (Find<Joystick>() != null)
			{
				// Full radius each way, two frames apiece, then let go.
				float r = Find<MyJoystick>().radius;
				Drag(way * r);
				Frames(2);
				Drag(way * -r);
				Frames(2);
				Drag(way * r);
				Frames(2);
				Undrag();
				return;
			}
			ChangeTeamDragListener pager = Find<ChangeTeamDragListener>();
			if (pager == null)
			{
				output.WriteLine("nothing to swipe here");
				return;
			}
			Vector2 from = new Vector2(x, 240);
			Input.SetTouch(true, from);
			UICamera.Notify(pager.gameObject, "OnDragStart", null);
			// Five 40-pixel steps make 200 in all, so a swipe left from x = 200 ends at x = 0.
			for (int i = 1; i <= 5; i++)
			{
				Input.SetTouch(true, from + way * (40 * i));
				UICamera.Notify(pager.gameObject, "OnDrag", way * 40);
				Frames(1);
			}
			UICamera.Notify(pager.gameObject, "OnDragEnd", null);
			Input.SetTouch(false, from + way * 200);
			output.WriteLine("swiped " + direction);
			Frames(1);
		}

		void Key(string name)
		{
			if (name != "escape")
			{
				output.WriteLine("the only key is escape");
				return;
			}
			Input.SetKey(KeyCode.Escape, true);
			output.WriteLine("back key");
			Frames(1);
			// One frame down and one frame up, so it counts as a single press.
			Input.SetKey(KeyCode.Escape, false);
			Frames(1);
		}

		void PrintScreen()
		{
			output.WriteLine("scene " + Application.loadedLevel + " " + PlayerLoop.sceneName);
			foreach (UILabel label in All<UILabel>())
			{
				// Only labels a player could see: enabled, not fully transparent and with text.
				// Each is printed under its hierarchy path.
				if (label.enabled && label.alpha > 0f && !string.IsNullOrEmpty(label.text)) output.WriteLine(PathOf(label.transform) + ": " + label.text);
			}
			// In a match, the player the cursor marks (TeamUser.player_control, under whom setTransCursor_Control puts it):
			// his position and number, and the state he is in (a move: UpDownUp, PassBall, Shoot...).
			TeamUser user = Find<TeamUser>();
			if (user != null && user.player_control != null && user.player_control.stateMachine.getCurrentState() != null)
			{
				Player p = user.player_control;
				// The state's class name, without its PlayerStateBehavior_ prefix.
				output.WriteLine("cursor: " + p.playerType + " " + p.number + ", " + p.stateMachine.getCurrentState().GetType().Name.Replace("PlayerStateBehavior_", ""));
			}
			output.WriteLine("coins: " + Platform.getCoinCount());
			output.WriteLine("gems: " + Platform.getGemCount());
			foreach (UIDialog dialog in All<UIDialog>())
			{
				output.WriteLine("dialog: " + dialog.labelTitle.text + ": " + dialog.labelContent.text);
			}
		}

		static string PathOf(Transform t)
		{
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		void Quit()
		{
			// Scripts get OnApplicationFocus(false) first, so whatever they store on losing focus
			// is in PlayerPrefs before Save.
			PlayerLoop.SendToAll("OnApplicationFocus", false);
			PlayerPrefs.Save();
			ended = true;
			output.WriteLine("saved and quit");
		}
	}
}
