/*
 * Builds the shop scene, which Register hands to PlayerLoop.RegisterScene for Global.sceneShop.
 * MenuRoot supplies the sounds, the NGUI root and the coin bar, then UIShop is added under that
 * root and each of its inspector fields is pointed at an object made here. The array fields are
 * created at the sizes their loops fill, so every slot ends up holding a component.
 */
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		// The shop: the tabs, the team page (the day's ten cards in a scroll list, each with its buy button, and the
		// buy dialog whose NO buys one and YES buys all), the page of six coin, gem or energy offers, and the bar.
		static void Shop()
		{
			Transform root = MenuRoot("UI Root");
			UIShop shop = Add<UIShop>("UIShop", root);
			// MenuRoot returns only the root, so the bar that CoinGroup placed under it is looked
			// up again by searching the root's children.
			shop.MyShoww = root.GetComponentInChildren<UICoinGroup>();
			Buttons(shop.transform, ButtonID.BTN_UISHOP_TEAM, ButtonID.BTN_UISHOP_COINS, ButtonID.BTN_UISHOP_GEMS, ButtonID.BTN_UISHOP_PHYSICAL, ButtonID.BTN_UISHOP_BACK);

			shop.widgetTeam = Add<UIWidget>("WidgetTeam", shop.transform);
			shop.scroll_team = Add<UIPanel>("ScrollTeam", shop.widgetTeam.transform);
			shop.scroll_team.gameObject.AddComponent<UIScrollView>();
			shop.spriteCardsBg = new UISprite[10];
			shop.cards = new UICard[10];
			for (int i = 0; i < 10; i++)
			{
				// Background names run from SpriteCardBg1 to SpriteCardBg10, while every card
				// below is named just "Card" and is told apart by its parent.
				shop.spriteCardsBg[i] = Add<UISprite>("SpriteCardBg" + (i + 1), shop.scroll_team.transform);
				shop.cards[i] = Card("Card", shop.spriteCardsBg[i].transform);
				// The id comes from enum arithmetic, so the card at i = 2 gets the id whose value
				// is two past BTN_UISHOP_BUYCARD1.
				Button(ButtonID.BTN_UISHOP_BUYCARD1 + i, shop.spriteCardsBg[i].transform);
			}
			shop.labelTip = Add<UILabel>("LabelTip", shop.widgetTeam.transform);
			// These two tweens stay enabled as added, unlike the idle ones that Tweens adds
			// elsewhere.
			shop.labelTip.gameObject.AddComponent<TweenPosition>();
			shop.labelTip.gameObject.AddComponent<TweenAlpha>();

			shop.dialog = Dialog(shop.transform);
			shop.cardBuy = Card("CardBuy", shop.dialog.transform);
			shop.labelLeft = Add<UILabel>("LabelLeft", shop.dialog.transform);
			// Each price label and sprite sits inside the dialog button it belongs to, rather than
			// directly under the dialog.
			shop.labelOneCost = Add<UILabel>("LabelOneCost", shop.dialog.btnNo.transform);
			shop.spriteOneCost = Add<UISprite>("SpriteOneCost", shop.dialog.btnNo.transform);
			shop.labelAllCost = Add<UILabel>("LabelAllCost", shop.dialog.btnYes.transform);
			shop.spriteAllCost = Add<UISprite>("SpriteAllCost", shop.dialog.btnYes.transform);

			shop.widgetCoin = Add<UIWidget>("WidgetCoin", shop.transform);
			shop.textureCoinType = new UITexture[6];
			shop.labelReward = new UILabel[6];
			shop.spriteAdFree = new UISprite[5];
			shop.labelCost = new UILabel[3];
			shop.spritePhysicalGem = new UISprite[3];
			shop.labelDiscript = new UILabel[3];
			shop.labelDiscript_title = new UILabel[3];
			for (int i = 0; i < 6; i++)
			{
				Transform item = Add<UISprite>("Item" + (i + 1), shop.widgetCoin.transform).transform;
				shop.textureCoinType[i] = Add<UITexture>("TextureCoinType", item);
				shop.labelReward[i] = Add<UILabel>("LabelReward", item);
				Button(ButtonID.BTN_UISHOP_BUY1 + i, item);
				// Only items 1 to 5 get an ad-free mark, and only items 1 to 3 go on to get a
				// price, a gem sprite and descriptions. This matches the arrays of 5 and 3 made
				// above.
				if (i < 5) shop.spriteAdFree[i] = Add<UISprite>("SpriteAdFree", item);
				if (i >= 3) continue;
				shop.labelCost[i] = Add<UILabel>("LabelCost", item);
				shop.spritePhysicalGem[i] = Add<UISprite>("SpritePhysicalGem", item);
				shop.labelDiscript[i] = Add<UILabel>("LabelDiscript", item);
				shop.labelDiscript_title[i] = Add<UILabel>("LabelDiscriptTitle", item);
			}
		}
	}
}
