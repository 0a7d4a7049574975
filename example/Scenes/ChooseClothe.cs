/*
 * Builds the clothing menu: a UIChooseClothe under the menu root, with a player prefab built by
 * ClothePlayer, six hair prefabs, the 4- and 8-minute labels with their tag sprite, and six
 * buttons. ClothePlayer is handed to Prefab as that prefab's builder, not called here.
 */
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		static void ChooseClothe()
		{
			Transform root = MenuRoot("UI Root");
			UIChooseClothe choose = Add<UIChooseClothe>("UIChooseClothe", root);
			choose.prefabPlayer = Prefab("ClothePlayer", ClothePlayer);
			// Index i holds the prefab named Hair(i + 1), so prefabHair[0] is Hair1 and
			// prefabHair[5] is Hair6; each carries only a Renderer.
			choose.prefabHair = new GameObject[6];
			for (int i = 0; i < choose.prefabHair.Length; i++)
			{
				choose.prefabHair[i] = Prefab("Hair" + (i + 1), go => go.AddComponent<Renderer>());
			}
			choose.ojMiddle = Node("ojMiddle", choose.transform);
			choose.label4Min = Add<UILabel>("label4Min", choose.ojMiddle.transform);
			choose.label4Min.text = "4 MIN";
			choose.label8Min = Add<UILabel>("label8Min", choose.ojMiddle.transform);
			choose.label8Min.text = "8 MIN";
			choose.spriteMinTag = Add<UISprite>("spriteMinTag", choose.ojMiddle.transform);
			// The two length buttons sit under ojMiddle beside their labels; the other four hang
			// directly on the chooser.
			Buttons(choose.ojMiddle.transform, ButtonID.BTN_UICHOOSECLOTHE_4MIN, ButtonID.BTN_UICHOOSECLOTHE_8MIN);
			Buttons(choose.transform, ButtonID.BTN_UICHOOSECLOTHE_BACK, ButtonID.BTN_UICHOOSECLOTHE_NEXT,
				ButtonID.BTN_UICHOOSECLOTHE_USER_NEXT_CLOTHE, ButtonID.BTN_UICHOOSECLOTHE_USER_PRE_CLOTHE);
		}

		// The player shown in each side's kit: its body's materials (kit "fu…", number "haoma…") and the idle clip.
		static void ClothePlayer(GameObject go)
		{
			AnimationClip idle = new AnimationClip { length = 1f, wrapMode = WrapMode.Loop };
			go.AddComponent<Animation>().AddClip(idle, AnimationName.player_idle_hand);
			SkinnedMeshRenderer body = Node("body", go.transform).AddComponent<SkinnedMeshRenderer>();
			body.materials = new Material[] { new Material { name = "fuzhuang" }, new Material { name = "haoma" } };
			go.AddComponent<Player>();
		}
	}
}
