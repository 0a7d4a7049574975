using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		static void MainMenu()
		{
			Node("Platform", null).AddComponent<Platform>();
			Node("AudioController", null).AddComponent<AudioController>();
			Transform root = UIRoot("UI Root");
			UIDialog dialog = Dialog(root);
			UIMain main = Add<UIMain>("UIMain", root);
			main.dialog = dialog;
			main.tutorial = Add<TutorialController>("Tutorial", root);
			Buttons(main.transform, ButtonID.BTN_UIMAINMENU_QUICKPLAY, ButtonID.BTN_UIMAINMENU_CHAMPIONSHIP, ButtonID.BTN_UIMAINMENU_LEVEL, ButtonID.BTN_UIMAINMENU_SHOP, ButtonID.BTN_UIMAINMENU_TEAMMANAGE);
			UICoinGroup coins = Add<UICoinGroup>("UICoinGroup", root);
			coins.dialog = dialog;
		}

		// The message box: its OK button answers as YES does.
		static UIDialog Dialog(Transform parent)
		{
			UIDialog dialog = Add<UIDialog>("UIDialog", parent);
			dialog.gameObject.AddComponent<UIWidget>();
			dialog.gameObject.AddComponent<DialogDismissListener>();
			dialog.btnYes = Button(ButtonID.BTN_DIALOG_YES, dialog.transform).GetComponent<UIButton>();
			dialog.btnNo = Button(ButtonID.BTN_DIALOG_NO, dialog.transform).GetComponent<UIButton>();
			dialog.btnOk = Button(ButtonID.BTN_DIALOG_YES, dialog.transform).GetComponent<UIButton>();
			dialog.btnOk.name = "BtnOk";
			return dialog;
		}
	}
}
