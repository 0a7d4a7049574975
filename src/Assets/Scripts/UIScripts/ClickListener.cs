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
						btn.pressed = new Color (1, 1, 1, 0.5f);
				}
		}
	
		void OnClick ()
		{
				switch (Application.loadedLevel) {
				case 1:
						Instance<UIMain>.instance.handleClick (id);
						break;
				case 2:
						Instance<UIChooseTeam>.instance.handleClick (id);
						break;
				case 3:
						Instance<UIChooseClothe>.instance.handleClick (id);
						break;
				case 8:
						Instance<UIChooseLevel>.instance.handleClick (id);
						break;
				case 5:
						Instance<UIChooseMode>.instance.handleClick (id);
						break;
				case 6:
						Instance<UITeamManage>.instance.handleClick (id);
						break;
				case 7:
						Instance<UIShop>.instance.handleClick (id);
						break;
				case 4:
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
				if (id == ButtonID.BTN_UIGAME_SHOOT && Application.loadedLevel == 4) {
						Instance<UIGame>.instance.isPressingShoot = isPressed;
						if (isPressed) {
								Instance<UIGame>.instance.handleClick (id);
						}
				}
		}
}
