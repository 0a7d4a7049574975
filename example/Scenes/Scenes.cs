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
			PlayerLoop.RegisterScene(Global.sceneGame, "Game", Match);
			PlayerLoop.RegisterScene(Global.sceneShop, "UIShop", Shop);
			PlayerLoop.RegisterScene(Global.sceneChooseTeam, "UIChooseTeam", ChooseTeam);
			PlayerLoop.RegisterScene(Global.sceneChooseClothe, "UIChooseClothe", ChooseClothe);
			PlayerLoop.RegisterScene(Global.sceneChooseMode, "UIChooseMode", ChooseMode);
			PlayerLoop.RegisterScene(Global.sceneChooseLevel, "UIChooseLevel", ChooseLevel);
			PlayerLoop.RegisterScene(Global.sceneTeamManage, "UITeamManage", TeamManage);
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

		// NAME0, NAME1, ... under the parent, as an inspector array of that many objects.
		static T[] Row<T>(string name, int count, Transform parent) where T : Component
		{
			T[] row = new T[count];
			for (int i = 0; i < count; i++) row[i] = Add<T>(name + i, parent);
			return row;
		}

		// The NGUI root: its camera is UICamera.mainCamera.
		static Transform UIRoot(string name)
		{
			GameObject root = Node(name, null);
			Camera camera = Add<Camera>("Camera", root.transform);
			camera.gameObject.AddComponent<UICamera>();
			return root.transform;
		}

		// The coin, gem and energy bar. Its message box's buttons were wired in NGUI's inspector to the bar's
		// ClickDiaolg_Yes / ClickDiaolg_No (no ClickListener: a scene's handleClick never sees them; `send BtnOk OnClick`).
		static UICoinGroup CoinGroup(Transform parent)
		{
			UICoinGroup coins = Add<UICoinGroup>("UICoinGroup", parent);
			UIDialog dialog = Add<UIDialog>("UICoinGroupDialog", parent);
			Dismissable(dialog.gameObject);
			dialog.btnYes = DialogButton("BtnYes", dialog.transform, coins.ClickDiaolg_Yes);
			dialog.btnNo = DialogButton("BtnNo", dialog.transform, coins.ClickDiaolg_No);
			dialog.btnOk = DialogButton("BtnOk", dialog.transform, coins.ClickDiaolg_No);
			dialog.bntClose = DialogButton("BtnClose", dialog.transform, coins.ClickDiaolg_No);
			coins.dialog = dialog;
			GameObject icon = Prefab("UI/CoinGroupIcon", go =>
			{
				go.AddComponent<UISprite>();
				Tweens(go);
			});
			coins.prefabCoin = icon;
			coins.prefabGem = icon;
			coins.prefabHeart = icon;
			return coins;
		}

		// A pop-up as the scenes hold it: its widget, the scale and fade that DialogTweener plays as it opens and closes,
		// and the listener that hides it once dismissed.
		static void Dismissable(GameObject popup)
		{
			if (popup.GetComponent<UIWidget>() == null) popup.AddComponent<UIWidget>();
			popup.AddComponent<TweenScale>().enabled = false;
			popup.AddComponent<TweenAlpha>().enabled = false;
			popup.AddComponent<DialogTweener>();
			popup.AddComponent<DialogDismissListener>();
		}

		static UIButton DialogButton(string name, Transform parent, EventDelegate.Callback click)
		{
			UIButton button = Add<UIButton>(name, parent);
			button.onClick.Add(new EventDelegate(click));
			return button;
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

		// A team card as its prefab holds it: the card's sprite with the tweens that page it, the pulsing upgrade mark,
		// the info label, and the cost label inside the upgrade button's label.
		static UICard Card(string name, Transform parent)
		{
			UICard card = Tweened<UICard>(name, parent);
			card.gameObject.AddComponent<UISprite>();
			card.spriteUpgradeTag = Tweened<UISprite>("spriteUpgradeTag", card.transform);
			card.ojLabelInfo = Add<UILabel>("ojLabelInfo", card.transform).gameObject;
			card.ojBtnUpgradeThing = Add<UILabel>("ojBtnUpgradeThing", card.transform).gameObject;
			card.labelCost = Add<UILabel>("labelCost", card.ojBtnUpgradeThing.transform);
			return card;
		}

		// The four cards the league and level scenes page to choose the user's team (paged by drag too), the
		// conference they are from, and the buttons that turn it.
		static UICard[] TeamCards(Transform widget, out UILabel location)
		{
			UICard[] cards = new UICard[4];
			for (int i = 0; i < cards.Length; i++) cards[i] = Card("card" + i, widget);
			location = Add<UILabel>("labelLocation", widget);
			location.text = Global.str_location[0];
			Buttons(widget, ButtonID.BTN_UICHOOSEMODE_SELECTTEAM_LEFF, ButtonID.BTN_UICHOOSEMODE_SELECTTEAM_RIGHT);
			Add<ChangeTeamDragListener>("ChangeTeamDragListener", widget);
			return cards;
		}

		// What each menu scene holds beside its own controller: the sounds, the NGUI root, and the bar of coins, gems
		// and energy with its message box and the icons its animations fly.
		static Transform MenuRoot(string name)
		{
			AudioController audio = Add<AudioController>("AudioController", null);
			audio.music_main = Add<AudioSource>("music_main", audio.transform);
			audio.music_main.loop = true;
			Transform root = UIRoot(name);
			CoinGroup(root);
			return root;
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
