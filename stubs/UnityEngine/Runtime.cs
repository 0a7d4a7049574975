// Stand-in for Unity's runtime services: Time, Application, Screen, Input, Debug, PlayerPrefs (kept in a file in the
// host's save folder), Resources (data files from the build output, prefabs the host registered, blank assets).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledDelta;
		internal static bool inFixedStep;
		internal static float fixedTime;

		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }

		internal static void Advance(float realDelta)
		{
			realtimeSinceStartup += realDelta;
			scaledDelta = realDelta * timeScale;
			time += scaledDelta;
			frameCount++;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return PlayerLoop.platform; } }

		public static void LoadLevel(int index) { PlayerLoop.RequestLevel(index); }
		public static AsyncOperation LoadLevelAsync(int index) { return PlayerLoop.RequestLevelAsync(index); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			PlayerLoop.quitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		/// <summary>
		/// The fullscreen argument is ignored in this stub, and the new size applies at once,
		/// unlike Unity, which also switches fullscreen mode and applies the resolution at the end
		/// of the frame.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, S = 115, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static Touch touch;
		static bool touching;
		static bool touchBegan;

		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Vector3 mousePosition { get { return touch.position; } }

		/// <summary>
		/// The index is ignored, so every index gives the one tracked touch, even when touchCount
		/// is zero, unlike Unity, which gives each finger its own index and rejects an index out of
		/// range.
		/// </summary>
		public static Touch GetTouch(int index) { return touch; }
		/// <summary>
		/// Only button 0 can report a press, and that press comes from the host's touch, unlike
		/// Unity, which reads every mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && touchBegan; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		// The host's finger and keys.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		public static void SetTouch(bool pressed, Vector2 position)
		{
			touchBegan = pressed && !touching;
			touch.phase = !pressed ? TouchPhase.Ended : touching ? TouchPhase.Moved : TouchPhase.Began;
			touch.position = position;
			touching = pressed;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			touchBegan = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.output.WriteLine(message); }
		public static void LogWarning(object message) { PlayerLoop.output.WriteLine("Warning: " + message); }
		public static void LogError(object message) { PlayerLoop.output.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { PlayerLoop.output.WriteLine("Exception: " + exception); }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		static string file { get { return Path.Combine(PlayerLoop.saveFolder, "PlayerPrefs.txt"); } }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		// Written to disk as Unity does on quit; read back at the next start.
		public static void Save()
		{
			if (PlayerLoop.saveFolder == null) return;
			Directory.CreateDirectory(PlayerLoop.saveFolder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in ints) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		internal static void Load()
		{
			ints.Clear();
			if (PlayerLoop.saveFolder == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int at = line.LastIndexOf('=');
				if (at > 0) ints[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
			}
		}
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) { return PlayerLoop.LoadAsset(path, systemTypeInstance); }

		/// <summary>
		/// Nothing is freed in this stub; the operation it returns is already complete, unlike
		/// Unity, which unloads unreferenced assets over the following frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1f, isDone = true }; }
	}

	public class TextAsset : Object
	{
		public TextAsset() : this(string.Empty) { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public static class StaticBatchingUtility
	{
		// Batching only helps a renderer; there is none here.
		public static void Combine(GameObject staticBatchRoot) { }
	}
}
