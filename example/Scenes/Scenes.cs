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
			PlayerLoop.RegisterScene(Global.sceneShop, "UIShop", Shop);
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

		// The coin, gem and energy bar. Its message box's buttons were wired in NGUI's inspector to the bar's
		// ClickDiaolg_Yes / ClickDiaolg_No (no ClickListener: a scene's handleClick never sees them; `send BtnOk OnClick`).
		static UICoinGroup CoinGroup(Transform parent)
		{
			UICoinGroup coins = Add<UICoinGroup>("UICoinGroup", parent);
			UIDialog dialog = Add<UIDialog>("UICoinGroupDialog", parent);
			dialog.gameObject.AddComponent<UIWidget>();
			dialog.gameObject.AddComponent<DialogDismissListener>();
			dialog.btnYes = DialogButton("BtnYes", dialog.transform, coins.ClickDiaolg_Yes);
			dialog.btnNo = DialogButton("BtnNo", dialog.transform, coins.ClickDiaolg_No);
			dialog.btnOk = DialogButton("BtnOk", dialog.transform, coins.ClickDiaolg_No);
			dialog.bntClose = DialogButton("BtnClose", dialog.transform, coins.ClickDiaolg_No);
			coins.dialog = dialog;
			coins.prefabCoin = FlyingIcon("UI/CoinGroupCoin");
			coins.prefabGem = FlyingIcon("UI/CoinGroupGem");
			coins.prefabHeart = FlyingIcon("UI/CoinGroupHeart");
			return coins;
		}

		static UIButton DialogButton(string name, Transform parent, EventDelegate.Callback click)
		{
			UIButton button = Add<UIButton>(name, parent);
			button.onClick.Add(new EventDelegate(click));
			return button;
		}

		// The icon prefab that CoinGroupAnimation flies to the bar: scaled in, moved, faded out.
		static GameObject FlyingIcon(string path)
		{
			PlayerLoop.RegisterPrefab(path, icon =>
			{
				icon.AddComponent<UISprite>();
				icon.AddComponent<TweenScale>();
				icon.AddComponent<TweenPosition>();
				icon.AddComponent<TweenAlpha>();
			});
			return (GameObject)Resources.Load(path, typeof(GameObject));
		}

		// A team card: the cost label sits under the label that titles it, the info object is a label, and the
		// upgrade tag pulses (UICard.Start reaches all three).
		static UICard Card(string name, Transform parent)
		{
			UICard card = Add<UISprite>(name, parent).gameObject.AddComponent<UICard>();
			card.ojLabelInfo = Add<UILabel>("LabelInfo", card.transform).gameObject;
			card.ojBtnUpgradeThing = Add<UILabel>("LabelUpgradeCost", card.transform).gameObject;
			card.labelCost = Add<UILabel>("LabelCost", card.ojBtnUpgradeThing.transform);
			card.spriteUpgradeTag = Add<UISprite>("SpriteUpgradeTag", card.transform);
			card.spriteUpgradeTag.gameObject.AddComponent<TweenScale>();
			return card;
		}

		static void Loading()
		{
			Transform root = UIRoot("UILoading");
			root.gameObject.AddComponent<global::Loading>();
		}
	}
}
