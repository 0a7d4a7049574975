using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		static void ChooseTeam()
		{
			Transform root = MenuRoot("UI Root");
			UIChooseTeam choose = Add<UIChooseTeam>("UIChooseTeam", root);
			choose.textureTeamLogo_User = Logos("LogosUser", choose.transform);
			choose.textureTeamLogo_Com = Logos("LogosCom", choose.transform);
			Add<ChangeTeamDragListener>("ChangeTeamDragListener", root);
			Buttons(choose.transform, ButtonID.BTN_UICHOOSETEAM_BACK, ButtonID.BTN_UICHOOSETEAM_NEXT,
				ButtonID.BTN_UICHOOSETEAM_USER_NEXT_LOCATION, ButtonID.BTN_UICHOOSETEAM_USER_PRE_LOCATION,
				ButtonID.BTN_UICHOOSETEAM_COM_NEXT_LOCATION, ButtonID.BTN_UICHOOSETEAM_COM_PRE_LOCATION);
		}

		// One side's wheel of five logos, the front one the team chosen, at the depths the code gives them with logo 0 in front.
		static UITexture[] Logos(string name, Transform parent)
		{
			Transform wheel = Node(name, parent).transform;
			UITexture[] logos = new UITexture[5];
			int[] depths = { 50, 49, 48, 48, 49 };
			for (int i = 0; i < logos.Length; i++)
			{
				logos[i] = Add<UITexture>("Logo" + i, wheel);
				logos[i].depth = depths[i];
				Tweens(logos[i].gameObject);
			}
			return logos;
		}
	}
}
