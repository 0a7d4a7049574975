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
			UIDialog dialog = Add<UIDialog>("UIDialog", root);
			UIMain main = Add<UIMain>("UIMain", root);
			main.dialog = dialog;
			main.tutorial = Add<TutorialController>("Tutorial", root);
			UICoinGroup coins = Add<UICoinGroup>("UICoinGroup", root);
			coins.dialog = dialog;
		}
	}
}
