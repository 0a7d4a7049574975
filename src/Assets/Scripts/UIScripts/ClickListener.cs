/*
 * Forwards a click, with its ButtonID, to the UI controller of the loaded scene, then plays the
 * button sound unless disabled. In the game scene, the shoot button is handled in OnPress on
 * press-down instead, and isPressingShoot stays true while it is held.
 */
using UnityEngine;

public class ClickListener : MonoBehaviour
{
		public ButtonID id;
		public bool isDisalbeSound;
		public UIButton btn;

		void Awake ()
		{
				btn = GetComponent<UIButton> ();
				if (btn != null) {
						// Halves the alpha of the pressed tint so the button dims while held.
						btn.pressed = new Color (1, 1, 1, 0.5f);
				}
		}
	
		void OnClick ()
		{
				switch (Application.loadedLevel) {
				case Global.sceneMainmenu:
						Instance<UIMain>.instance.handleClick (id);
						break;
				case Global.sceneChooseTeam:
						Instance<UIChooseTeam>.instance.handleClick (id);
						break;
				case Global.sceneChooseClothe:
						Instance<UIChooseClothe>.instance.handleClick (id);
						break;
				case Global.sceneChooseLevel:
						Instance<UIChooseLevel>.instance.handleClick (id);
						break;
				case Global.sceneChooseMode:
						Instance<UIChooseMode>.instance.handleClick (id);
						break;
				case Global.sceneTeamManage:
						Instance<UITeamManage>.instance.handleClick (id);
						break;
				case Global.sceneShop:
						Instance<UIShop>.instance.handleClick (id);
						break;
				case Global.sceneGame:
						// Shoot is skipped here because OnPress already handled it on press-down.
						if (id != ButtonID.BTN_UIGAME_SHOOT) {
								Instance<UIGame>.instance.handleClick (id);
						}
						break;
				}
				if (!isDisalbeSound) {
						Instance<AudioController>.instance.play (AudioType.Sound_button);
				}
		}
	
		void OnPress (bool isPressed)
		{
				if (id == ButtonID.BTN_UIGAME_SHOOT && Application.loadedLevel == Global.sceneGame) {
						Instance<UIGame>.instance.isPressingShoot = isPressed;
						if (isPressed) {
								Instance<UIGame>.instance.handleClick (id);
						}
				}
		}
}
