/*
 * Saves game data, then routes each scene change through the loading scene, leaving the
 * destination in nextLevel and the scene just left in preLevel.
 */
using UnityEngine;

public class SceneController
{
		public static int nextLevel = Global.sceneMainmenu;
		public static int preLevel = -1;

		public SceneController ()
		{
		}
		
		public static void loadNextScene (int scene)
		{
				Platform.closeFeatureView ();
				GameData.save ();
		
				if (Application.loadedLevel != scene) {
						preLevel = Application.loadedLevel;
						nextLevel = scene;
						Application.LoadLevel (Global.sceneLoading);
				}
		}

		public static void backToPreScene ()
		{
				GameData.save ();
				// preLevel starts at -1, so going back before any loadNextScene call does nothing.
				if (preLevel < 0)
						return;
				if (Application.loadedLevel != preLevel) {
						nextLevel = preLevel;
						Application.LoadLevel (Global.sceneLoading);
				}
		}
}
