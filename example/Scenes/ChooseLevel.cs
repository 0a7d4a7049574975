/*
 * Builds the level menu: a UIChooseLevel under the menu root with a BACK button and three UIWidget
 * pages (level list, level quest, team choice). Each page carries its own NEXT button, and all
 * three share one ButtonID.
 */
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		static void ChooseLevel()
		{
			Transform root = MenuRoot("UI Root");
			UIChooseLevel choose = Add<UIChooseLevel>("UIChooseLevel", root);
			Transform t = choose.transform;
			Button(ButtonID.BTN_UICHOOSELEVEL_BACK, t);

			choose.widgetChooseLevel = Add<UIWidget>("widgetChooseLevel", t);
			Transform w = choose.widgetChooseLevel.transform;
			choose.scrollView = Add<UIScrollView>("scrollView", w);
			// Each level item prefab gets a LevelItem whose spriteStars is a row of three star
			// sprites under it.
			choose.ojLevelItem = Prefab("LevelItem", go => go.AddComponent<LevelItem>().spriteStars = Row<UISprite>("spriteStar", 3, go.transform));
			choose.textureClickBg = Add<UITexture>("textureClickBg", choose.scrollView.transform);
			choose.textureMiddleLines = Row<UITexture>("textureMiddleLine", 3, choose.scrollView.transform);
			choose.labelStarCount = Add<UILabel>("labelStarCount", w);
			Button(ButtonID.BTN_UICHOOSELEVEL_NEXT, w);

			choose.widgetLevelQuest = Add<UIWidget>("widgetLevelQuest", t);
			w = choose.widgetLevelQuest.transform;
			choose.labelLevel = Add<UILabel>("labelLevel", w);
			choose.cardOpponent = Card("cardOpponent", w);
			choose.labelQusets = Row<UILabel>("labelQuest", 3, w);
			choose.spriteStars = Row<UISprite>("spriteStar", 3, w);
			choose.ojRightPart = Node("ojRightPart", w);
			// labelNext is a child of this page's NEXT button, which itself sits under
			// ojRightPart.
			choose.labelNext = Add<UILabel>("labelNext", Button(ButtonID.BTN_UICHOOSELEVEL_NEXT, choose.ojRightPart.transform).transform);

			choose.widgetChooseTeam = Add<UIWidget>("widgetChooseTeam", t);
			// TeamCards returns the cards and fills labelLocation through its out parameter.
			choose.cards_ChooseTeam = TeamCards(choose.widgetChooseTeam.transform, out choose.labelLocation);
			Button(ButtonID.BTN_UICHOOSELEVEL_NEXT, choose.widgetChooseTeam.transform);
		}
	}
}
