using System.Linq;
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		// Scene 6: the tabs (teams, coaches, moves, kits, balls) over the team cards and the item places, the upgrade
		// page and its success page, the unlock page, and the player that previews kits, moves and balls.
		static void TeamManage()
		{
			Transform root = MenuRoot("UI Root");
			UITeamManage manage = Add<UITeamManage>("UITeamManage", root);
			manage.dialog = Dialog(root);
			// The scene's value: every button is taken (the field's own -1 takes none).
			manage.acceptID = 0;
			manage.prefabCard = Prefab("UITeamManage/Card", go => TeamCard(go).isUseUpdateThings = true);
			manage.prefabPlayer = Prefab("UITeamManage/Player", TeamPlayer);
			manage.prefabBall = Prefab("UITeamManage/Ball", go =>
			{
				go.AddComponent<Renderer>();
				go.AddComponent<Rigidbody>();
				go.AddComponent<Ball>();
			});
			manage.prefabHair = Enumerable.Range(1, 6).Select(i => Prefab("UITeamManage/Hair" + i, go => go.AddComponent<Renderer>())).ToArray();
			Transform scene = manage.transform;
			Button(ButtonID.BTN_UITEAMMANAGE_BACK, scene);
			manage.btnUpgrade = Button(ButtonID.BTN_UITEAMMANAGE_NEXT, scene).GetComponent<UIButton>();
			manage.btnTeamManage = Button(ButtonID.BTN_UITEAMMANAGE_NEXT, scene).GetComponent<UIButton>();

			manage.widgetTeamManage = Add<UIWidget>("TeamManage", scene);
			Transform tabs = manage.widgetTeamManage.transform;
			ButtonID[] tabIds = { ButtonID.BTN_UITEAMMANAGE_TEAM, ButtonID.BTN_UITEAMMANAGE_COACH, ButtonID.BTN_UITEAMMANAGE_MOVE, ButtonID.BTN_UITEAMMANAGE_CLOTHE, ButtonID.BTN_UITEAMMANAGE_BALL };
			manage.btnsInTeamManage = tabIds.Select(id => Button(id, tabs).GetComponent<UIButton>()).ToArray();
			manage.labelsInTeamManage = manage.btnsInTeamManage.Select(tab => Add<UILabel>("Label", tab.transform)).ToArray();

			manage.widgetTeamManage_Team = Add<UIWidget>("Team", tabs);
			manage.labelCombineCount = Add<UILabel>("CombineCount", manage.widgetTeamManage_Team.transform);
			manage.scroll_team = Add<UIPanel>("Scroll", manage.widgetTeamManage_Team.transform);
			manage.scroll_team.gameObject.AddComponent<UIScrollView>();
			manage.widgetTeamManage_Team_Team = Add<UIWidget>("Teams", manage.scroll_team.transform);
			Transform teams = manage.widgetTeamManage_Team_Team.transform;
			manage.labelCount_East = Add<UILabel>("Count", Node("East", teams).transform);
			manage.labelCount_West = Add<UILabel>("Count", Node("West", teams).transform);
			manage.labelCount_Special = Add<UILabel>("Count", Node("Special", teams).transform);
			manage.widgetTeamManage_Team_BallClotheAction = Add<UIWidget>("Items", manage.scroll_team.transform);
			TeamItems(manage, manage.widgetTeamManage_Team_BallClotheAction.transform);

			manage.widgetTeamManage_Coach = Add<UIWidget>("Coach", tabs);
			TeamCoaches(manage, manage.widgetTeamManage_Coach.transform);

			TeamUpgradePages(manage, scene);
			manage.widgetUnlock = Add<UIWidget>("Unlock", scene);
			manage.labelUnlockThing = Add<UILabel>("Thing", manage.widgetUnlock.transform);
			Button(ButtonID.BTN_UIMAINMENU_PACKAGE_OPEN_NEXT, manage.widgetUnlock.transform);
			manage.widgetUnlock.gameObject.SetActive(false);
		}

		// A team card: its upgrade button calls the card's OnClickUpgrate, the cost label sits in the label it colours.
		static UICard TeamCard(GameObject go)
		{
			go.AddComponent<UISprite>();
			UICard card = go.AddComponent<UICard>();
			card.btnUpgrate = Add<UIButton>("btnUpgrate", go.transform);
			UIButtonMessage message = card.btnUpgrate.gameObject.AddComponent<UIButtonMessage>();
			message.target = go;
			message.functionName = "OnClickUpgrate";
			card.ojLabelInfo = Add<UILabel>("Info", card.btnUpgrate.transform).gameObject;
			card.ojBtnUpgradeThing = Add<UILabel>("Upgrade", card.btnUpgrate.transform).gameObject;
			card.labelCost = Add<UILabel>("Cost", card.ojBtnUpgradeThing.transform);
			card.spriteUpgradeTag = Add<UISprite>("UpgradeTag", go.transform);
			card.spriteUpgradeTag.gameObject.AddComponent<TweenScale>();
			return card;
		}

		// The player on the upgrade page and beside the kits, moves and balls: a body with the kit and number
		// materials, and the clips the page plays.
		static void TeamPlayer(GameObject go)
		{
			SkinnedMeshRenderer body = Add<SkinnedMeshRenderer>("Body", go.transform);
			body.materials = new Material[] { new Material { name = "fuzhuang" }, new Material { name = "haoma" } };
			Animation animation = go.AddComponent<Animation>();
			foreach (string clip in GameHelper.name_animation.Append(AnimationName.player_idle_hand).Append(AnimationName.player_dribble_stay_crossleg))
			{
				animation.AddClip(new AnimationClip { length = 1.5f }, clip);
			}
			go.AddComponent<Player>();
		}

		// The thirteen places of the moves, kits and balls: the unlock-or-use button with its label and price, and the
		// icon that previews the item on the player.
		static void TeamItems(UITeamManage manage, Transform parent)
		{
			manage.spriteBallBtns = new UIButton[13];
			manage.labelBallBtns = new UILabel[13];
			manage.spriteBallBtnsCost = new UISprite[13];
			manage.labelBallBtnsCost = new UILabel[13];
			manage.spriteBallClotheAction = new UISprite[13];
			for (int i = 0; i < 13; i++)
			{
				Transform item = Node("Item" + (i + 1), parent).transform;
				ClickListener unlock = Button(ButtonID.BTN_UITEAMMANAGE_BUY_BALL1 + i, item);
				unlock.gameObject.AddComponent<UISprite>();
				manage.spriteBallBtns[i] = unlock.GetComponent<UIButton>();
				manage.labelBallBtns[i] = Add<UILabel>("Label", unlock.transform);
				manage.spriteBallBtnsCost[i] = Add<UISprite>("Price", unlock.transform);
				manage.labelBallBtnsCost[i] = Add<UILabel>("Label", manage.spriteBallBtnsCost[i].transform);
				manage.spriteBallClotheAction[i] = Button(ButtonID.BTN_TEAMMANAGE_ACTION_TYPE1 + i, item).gameObject.AddComponent<UISprite>();
			}
		}

		// Five coaches: eight ability labels each, and a training button with coins and one with gems with its price.
		static void TeamCoaches(UITeamManage manage, Transform parent)
		{
			UILabel[][] abilities = new UILabel[5][];
			manage.labelCost_Coach = new UILabel[10];
			for (int k = 0; k < 5; k++)
			{
				Transform coach = Node("Coach" + (k + 1), parent).transform;
				abilities[k] = Row<UILabel>("Ability", 8, coach);
				foreach (UILabel ability in abilities[k]) ability.gameObject.AddComponent<TweenScale>();
				for (int j = 2 * k; j < 2 * k + 2; j++)
				{
					manage.labelCost_Coach[j] = Add<UILabel>("Cost", Button(ButtonID.BTN_UITEAMMANAGE_TRAINING1 + j, coach).transform);
					manage.labelCost_Coach[j].text = j % 2 == 0 ? "300" : "3";
				}
			}
			manage.labelAbility1 = abilities[0];
			manage.labelAbility2 = abilities[1];
			manage.labelAbility3 = abilities[2];
			manage.labelAbility4 = abilities[3];
			manage.labelAbility5 = abilities[4];
			manage.labelCoachAdd = Row<UILabel>("Add", 4, parent);
			foreach (UILabel add in manage.labelCoachAdd) add.gameObject.AddComponent<TweenAlpha>();
		}

		// The upgrade page (the card, the five players, the abilities now, added by the upgrade and by the coach, the
		// price) and the success page shown after it.
		static void TeamUpgradePages(UITeamManage manage, Transform parent)
		{
			manage.widgetUpgrade = Add<UIWidget>("Upgrade", parent);
			Transform page = manage.widgetUpgrade.transform;
			manage.cardUpgrade = TeamCard(Node("Card", page));
			manage.labelNums = Enumerable.Range(0, 5).Select(i => Add<UILabel>("Label", Button(ButtonID.BTN_UITEAMMANAGE_UPGRADE_PLAYER1 + i, page).transform)).ToArray();
			manage.labelValues = Row<UILabel>("Value", 8, page);
			manage.labelValues_add = Row<UILabel>("Add", 8, page);
			manage.labelValues_coach = Row<UILabel>("Coach", 8, page);
			manage.labelCost = Add<UILabel>("Cost", page);
			manage.labelType = Add<UILabel>("Type", page);

			manage.widgetUpgrade_Success = Add<UIWidget>("UpgradeSuccess", parent);
			Transform success = manage.widgetUpgrade_Success.transform;
			Button(ButtonID.BTN_UITEAMMANAGE_UPGRADE_SUCCESS_BG, success);
			manage.cardUpGrade_Success = TeamCard(Node("Card", success));
			manage.labelValues_success = Row<UILabel>("Value", 8, success);
			manage.labelValues_add_success = Row<UILabel>("Add", 8, success);
			manage.widgetUpgrade_Success.gameObject.SetActive(false);
		}
	}
}
