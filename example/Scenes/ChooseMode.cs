/*
 * Builds the mode menu: a UIChooseMode under the menu root with BACK and NEXT, a dialog whose YES
 * button carries two extra labels, and six UIWidget pages. Modes fills the league page's
 * per-league arrays. The playoff and world-cup pages are brackets of label, score and logo rows,
 * and the finals page pairs two sides. Three pages carry a RESET button, all with one shared
 * ButtonID.
 */
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		static void ChooseMode()
		{
			Transform root = MenuRoot("UI Root");
			UIChooseMode choose = Add<UIChooseMode>("UIChooseMode", root);
			Transform t = choose.transform;
			Buttons(t, ButtonID.BTN_UICHOOSEMODE_BACK, ButtonID.BTN_UICHOOSEMODE_NEXT);
			choose.dialog = Dialog(t);
			choose.labelYes = Add<UILabel>("labelYes", choose.dialog.btnYes.transform);
			// labelUnlockCost sits one level deeper than labelYes, under a node named UnlockCost
			// on the YES button.
			choose.labelUnlockCost = Add<UILabel>("labelUnlockCost", Node("UnlockCost", choose.dialog.btnYes.transform).transform);

			choose.widgetChooseMode = Add<UIWidget>("widgetChooseMode", t);
			Modes(choose, choose.widgetChooseMode.transform);

			choose.widgetChooseTeam = Add<UIWidget>("widgetChooseTeam", t);
			choose.cards_ChooseTeam = TeamCards(choose.widgetChooseTeam.transform, out choose.labelLocation);

			// The season page gets no children here.
			choose.widgetSeason = Add<UIWidget>("widgetSeason", t);

			choose.widgetPlayOffs = Add<UIWidget>("widgetPlayOffs", t);
			Transform w = choose.widgetPlayOffs.transform;
			// Rows of 8, 4 and 2 slots, each row half the one before; every slot has a label, a
			// score label and a logo at the same index.
			choose.labelLeft = Row<UILabel>("labelLeft", 8, w);
			choose.labelLeftScore = Row<UILabel>("labelLeftScore", 8, w);
			choose.textureLogosLeft = Row<UITexture>("textureLogosLeft", 8, w);
			choose.labelMiddle = Row<UILabel>("labelMiddle", 4, w);
			choose.labelMiddleScore = Row<UILabel>("labelMiddleScore", 4, w);
			choose.textureLogosMiddle = Row<UITexture>("textureLogosMiddle", 4, w);
			choose.labelRight = Row<UILabel>("labelRight", 2, w);
			choose.labelRightScore = Row<UILabel>("labelRightScore", 2, w);
			choose.textureLogosRight = Row<UITexture>("textureLogosRight", 2, w);
			choose.spriteSuccessLine = Row<UISprite>("spriteSuccessLine", 2, w);
			choose.texturePlayoffsCup = Add<UITexture>("texturePlayoffsCup", w);
			Button(ButtonID.BTN_UICHOOSEMODE_RESET, w);

			choose.widgetFinals = Add<UIWidget>("widgetFinals", t);
			w = choose.widgetFinals.transform;
			// Every row has two entries, and index 0 and 1 describe the same two slots across all
			// five rows.
			choose.texture_Finals = Row<UITexture>("texture_Finals", 2, w);
			choose.labelName_Finals = Row<UILabel>("labelName_Finals", 2, w);
			choose.labelRate_Finals = Row<UILabel>("labelRate_Finals", 2, w);
			choose.labelLevel_Finals = Row<UILabel>("labelLevel_Finals", 2, w);
			choose.labelSocre_Finals = Row<UILabel>("labelSocre_Finals", 2, w);
			choose.labelDot_Finals = Add<UILabel>("labelDot_Finals", w);
			Button(ButtonID.BTN_UICHOOSEMODE_RESET, w);

			choose.widgetWorldCup = Add<UIWidget>("widgetWorldCup", t);
			w = choose.widgetWorldCup.transform;
			// The same 8, 4, 2 layout as the playoff page, under _world names, without the success
			// lines or the cup.
			choose.labelLeft_world = Row<UILabel>("labelLeft_world", 8, w);
			choose.labelLeftScore_world = Row<UILabel>("labelLeftScore_world", 8, w);
			choose.textureLogosLeft_world = Row<UITexture>("textureLogosLeft_world", 8, w);
			choose.labelMiddle_world = Row<UILabel>("labelMiddle_world", 4, w);
			choose.labelMiddleScore_world = Row<UILabel>("labelMiddleScore_world", 4, w);
			choose.textureLogosMiddle_world = Row<UITexture>("textureLogosMiddle_world", 4, w);
			choose.labelRight_world = Row<UILabel>("labelRight_world", 2, w);
			choose.labelRightScore_world = Row<UILabel>("labelRightScore_world", 2, w);
			choose.textureLogosRight_world = Row<UITexture>("textureLogosRight_world", 2, w);
			Button(ButtonID.BTN_UICHOOSEMODE_RESET, w);
		}

		// The six leagues in their scrolling panel: each picture selects it, with its cup, its cups won, its info page
		// and button, and its PLAY (or INFO, when locked) button.
		static void Modes(UIChooseMode choose, Transform widget)
		{
			// UIPanel and UIScrollView both sit on the one panel_mode object; the six mode buttons
			// become its children.
			GameObject panel = Node("panel_mode", widget);
			choose.panel_mode = panel.AddComponent<UIPanel>();
			choose.scrollview_mode = panel.AddComponent<UIScrollView>();
			choose.LabelWinLeagueReward = Add<UILabel>("LabelWinLeagueReward", widget);
			Tweens(choose.LabelWinLeagueReward.gameObject);
			// Eight arrays of six. The loop's bound is the literal 6, so the count has to change
			// in both places together.
			choose.textureModes = new UITexture[6];
			choose.textureCup = new UITexture[6];
			choose.spriteInfoBg = new UISprite[6];
			choose.spriteCupCount = new UISprite[6];
			choose.labelCupCount = new UILabel[6];
			choose.btnInfo = new UIButton[6];
			choose.btnModeCost = new UIButton[6];
			choose.labelModeInfo = new UILabel[6];
			for (int i = 0; i < 6; i++)
			{
				// The IDs come from enum arithmetic: league i uses BTN_UICHOOSEMODE_SHORT + i,
				// INFO1 + i and SHORT_COST + i, so each group of six is read as consecutive
				// values. For i = 2, that gives SHORT + 2.
				Transform mode = Button(ButtonID.BTN_UICHOOSEMODE_SHORT + i, panel.transform).transform;
				// The league's picture is on the button object itself, not on a child.
				choose.textureModes[i] = mode.gameObject.AddComponent<UITexture>();
				choose.textureCup[i] = Add<UITexture>("textureCup", mode);
				choose.spriteInfoBg[i] = Add<UISprite>("spriteInfoBg", mode);
				choose.spriteCupCount[i] = Add<UISprite>("spriteCupCount", mode);
				choose.labelCupCount[i] = Add<UILabel>("labelCupCount", choose.spriteCupCount[i].transform);
				choose.btnInfo[i] = Button(ButtonID.BTN_UICHOOSEMODE_INFO1 + i, mode).GetComponent<UIButton>();
				choose.btnModeCost[i] = Button(ButtonID.BTN_UICHOOSEMODE_SHORT_COST + i, mode).GetComponent<UIButton>();
				choose.labelModeInfo[i] = Add<UILabel>("labelModeInfo", choose.btnModeCost[i].transform);
			}
		}
	}
}
