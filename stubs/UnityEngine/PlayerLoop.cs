// Stand-in for Unity's player: what the engine does between the scripts' callbacks. It keeps the scene's objects,
// runs the life of each MonoBehaviour (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy),
// Invoke and coroutines, frame by frame in simulated time, and loads the scenes and prefabs a host program registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		internal static readonly HashSet<MonoBehaviour> running = new HashSet<MonoBehaviour>();
		internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		internal static bool buildingAsset;
		internal static bool loadingScene;

		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Action<GameObject>> prefabBuilders = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLevel = -1;
		static AsyncOperation pendingAsync;

		// The host's settings: the length of a frame, where the data files and the saved prefs are, where the log goes,
		// how many placeholders an inspector array gets ("Type.field" → length) when a scene leaves it empty, and the
		// object fields ("Type.field") that stay empty (None in the inspector) for the code to set.
		public static float frameTime = 1f / 30f;
		public static string resourceFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string saveFolder;
		public static TextWriter output = Console.Out;
		public static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>();
		public static readonly HashSet<string> emptyFields = new HashSet<string>();
		public static bool quitRequested;
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

		public static string sceneName { get { return scenes.ContainsKey(Application.loadedLevel) ? scenes[Application.loadedLevel].Key : string.Empty; } }

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		// A prefab is built once, on its first Resources.Load, as an asset outside the scene.
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			prefabBuilders[path] = build;
		}

		public static IEnumerable<GameObject> Roots() { return roots.ToArray(); }

		public static void Start(int level)
		{
			PlayerPrefs.Load();
			LoadScene(level);
		}

		// One frame, as Unity's player runs it.
		public static void Frame()
		{
			Time.Advance(frameTime);
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				ForEachRunning(b => { if (started.Contains(b)) CallMagic(b, "FixedUpdate"); });
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			ForEachRunning(b => { if (started.Add(b)) CallMagic(b, "Start"); });
			ForEachRunning(b => { if (started.Contains(b)) CallMagic(b, "Update"); });
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.destroyed) RunInvokes(b);
			}
			ResumeCoroutines(false);
			Animation.StepAll(Time.deltaTime);
			ForEachRunning(b => { if (started.Contains(b)) CallMagic(b, "LateUpdate"); });
			ResumeCoroutines(true);
			EndOfFrame();
			Input.EndFrame();
		}

		static void ForEachRunning(Action<MonoBehaviour> call)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (running.Contains(b) && !b.destroyed) call(b);
			}
		}

		static void RunInvokes(MonoBehaviour b)
		{
			foreach (KeyValuePair<string, float> i in b.invokes.ToArray())
			{
				if (i.Value > Time.time || !b.invokes.Remove(i)) continue;
				Call(b, i.Key, null);
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				foreach (Coroutine c in b.coroutines.ToArray())
				{
					if (c.done || !c.Ready(endOfFrame)) continue;
					c.Step();
					if (c.done) b.coroutines.Remove(c);
				}
			}
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
			if (pendingAsync != null)
			{
				pendingAsync.progress = Mathf.Min(0.9f, pendingAsync.progress + 0.3f);
				if (pendingAsync.progress >= 0.9f)
				{
					AsyncOperation op = pendingAsync;
					pendingAsync = null;
					LoadScene(op.level);
					op.progress = 1f;
					op.isDone = true;
				}
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		internal static void RequestLevel(int level) { pendingLevel = level; }

		internal static AsyncOperation RequestLevelAsync(int level)
		{
			pendingAsync = new AsyncOperation { level = level };
			return pendingAsync;
		}

		static void LoadScene(int level)
		{
			if (!scenes.ContainsKey(level))
			{
				Debug.LogError("Level " + level + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject root in roots.ToArray())
			{
				if (!root.keepOnLoad) DestroyNow(root);
			}
			Application.loadedLevel = level;
			loadingScene = true;
			scenes[level].Value();
			foreach (GameObject root in roots.ToArray()) Placeholders.Fill(root);
			loadingScene = false;
			foreach (GameObject root in roots.ToArray()) Refresh(root);
		}

		internal static Object LoadAsset(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object asset;
			if (assets.TryGetValue(key, out asset)) return asset;
			if (type == typeof(TextAsset))
			{
				string file = Path.Combine(resourceFolder, path + ".txt");
				asset = File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
			}
			else if (type == typeof(GameObject))
			{
				bool wasLoading = loadingScene;
				buildingAsset = true;
				loadingScene = true;
				GameObject prefab = new GameObject(Path.GetFileName(path));
				Action<GameObject> build;
				if (prefabBuilders.TryGetValue(path, out build)) build(prefab);
				Placeholders.Fill(prefab);
				buildingAsset = false;
				loadingScene = wasLoading;
				asset = prefab;
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type);
				asset.name = Path.GetFileName(path);
				asset.isAsset = true;
			}
			if (asset != null) assets[key] = asset;
			return asset;
		}

		internal static void Register(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) behaviours.Add(b);
			Animation a = c as Animation;
			if (a != null) Animation.all.Add(a);
			Physics.Register(c);
		}

		// Brings each MonoBehaviour under root to the state its object's activity and its enabled flag ask for:
		// Awake once when its object is first active, then OnEnable / OnDisable as it starts and stops running.
		internal static void Refresh(GameObject root)
		{
			if (loadingScene || root.isAsset) return;
			foreach (Transform t in root.transform.SelfAndDescendants())
			{
				foreach (Component c in t.gameObject.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					bool active = b.gameObject.activeInHierarchy;
					if (active && awoken.Add(b)) CallMagic(b, "Awake");
					bool run = b.enabledFlag && b.gameObject.activeInHierarchy && !b.destroyed;
					if (run && running.Add(b)) CallMagic(b, "OnEnable");
					else if (!run && running.Remove(b)) CallMagic(b, "OnDisable");
					if (!b.gameObject.activeInHierarchy) b.StopAllCoroutines();
				}
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				// As in Unity: every script under it gets its OnDisable, then its OnDestroy, while all the components
				// still exist; only then are they removed.
				List<Transform> all = new List<Transform>(go.transform.SelfAndDescendants());
				foreach (HashSet<MonoBehaviour> state in new[] { running, awoken })
				{
					foreach (Transform t in all)
					{
						foreach (Component c in t.gameObject.components.ToArray()) End(c as MonoBehaviour, state);
					}
				}
				foreach (Transform t in all)
				{
					foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
					t.gameObject.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
			}
			else
			{
				o.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				End(b, running);
				End(b, awoken);
				started.Remove(b);
				b.StopAllCoroutines();
				b.CancelInvoke();
				behaviours.Remove(b);
			}
			c.destroyed = true;
			Animation a = c as Animation;
			if (a != null) Animation.all.Remove(a);
			Physics.Unregister(c);
		}

		// A running script's OnDisable, or an awoken one's OnDestroy, once.
		static void End(MonoBehaviour b, HashSet<MonoBehaviour> state)
		{
			if (b != null && !b.destroyed && state.Remove(b)) CallMagic(b, state == running ? "OnDisable" : "OnDestroy");
		}

		// Sends the message to every running MonoBehaviour, as Unity does for OnApplicationFocus.
		public static void SendToAll(string methodName, object value)
		{
			ForEachRunning(b => Call(b, methodName, value));
		}

		static void CallMagic(MonoBehaviour b, string methodName)
		{
			MethodInfo m = FindMethod(b.GetType(), methodName, null);
			if (m != null) Invoke(b, m, null);
		}

		// Calls a method by name, as SendMessage and animation events do; false when there is none.
		internal static bool Call(Component c, string methodName, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), methodName, value);
			if (m == null) return false;
			Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			return true;
		}

		static void Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		// The most derived method of that name, public or not, taking no argument or one the value fits.
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + ":" + (value == null ? "" : value.GetType().Name);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
					{
						found = m;
						if (ps.Length == 1 || value == null) break;
					}
				}
			}
			methods[key] = found;
			return found;
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
