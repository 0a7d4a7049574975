using System;
using UnityEngine;

namespace Example
{
	// What the game's scene files held: for each scene the objects and components its scripts reach, the buttons,
	// and the few inspector values a job needs. Fields a scene leaves empty get blank placeholders from the engine.
	public static partial class Scenes
	{
		public static void Register()
		{
			ArrayLengths.Register();
			PlayerLoop.RegisterScene(Global.sceneLoading, "Loading", Loading);
			PlayerLoop.RegisterScene(Global.sceneMainmenu, "UIMain", MainMenu);
		}

		static GameObject Node(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		static T Add<T>(string name, Transform parent) where T : Component
		{
			return Node(name, parent).AddComponent<T>();
		}

		// A button as NGUI's scenes hold it: a UIButton with the ClickListener that carries its id.
		static ClickListener Button(ButtonID id, Transform parent)
		{
			GameObject go = Node(id.ToString(), parent);
			go.AddComponent<UIButton>();
			ClickListener listener = go.AddComponent<ClickListener>();
			listener.id = id;
			return listener;
		}

		static void Buttons(Transform parent, params ButtonID[] ids)
		{
			foreach (ButtonID id in ids) Button(id, parent);
		}

		// The NGUI root: its camera is UICamera.mainCamera.
		static Transform UIRoot(string name)
		{
			GameObject root = Node(name, null);
			Camera camera = Add<Camera>("Camera", root.transform);
			camera.gameObject.AddComponent<UICamera>();
			return root.transform;
		}

		// A prefab the scene's fields point at: an asset outside the scene, built once.
		static GameObject Prefab(string name, Action<GameObject> build)
		{
			PlayerLoop.RegisterPrefab(name, build);
			return (GameObject)Resources.Load(name, typeof(GameObject));
		}

		// The tweens the code plays on a widget (moving, scaling, colouring, fading it), idle until played.
		static void Tweens(GameObject go)
		{
			go.AddComponent<TweenPosition>().enabled = false;
			go.AddComponent<TweenScale>().enabled = false;
			go.AddComponent<TweenColor>().enabled = false;
			go.AddComponent<TweenAlpha>().enabled = false;
		}

		static T Tweened<T>(string name, Transform parent) where T : Component
		{
			T c = Add<T>(name, parent);
			Tweens(c.gameObject);
			return c;
		}

		static void Loading()
		{
			Transform root = UIRoot("UILoading");
			root.gameObject.AddComponent<global::Loading>();
		}
	}
}
