/*
 * Turns a horizontal swipe inside a screen band into one left or right step on whichever selection
 * screen is loaded. OnDragStart records the press point and rearms the swipe. OnDrag tracks the
 * current point and calls ToRight or ToLeft once horizontal travel exceeds dragDistance; isUse
 * then blocks further steps until the next drag starts. Start rescales the band and distance from
 * the design resolution to the real screen.
 */
using UnityEngine;

public class ChangeTeamDragListener : MonoBehaviour
{
	
		public float dragDistance;
		public Rect rect = new Rect (0, 50, 800, 350);
        Vector2 dragDownPos;
        Vector2 dragUpPos;

        bool isUse;
		
		void Awake ()
		{
				MyScreen.init ();
		}

		void Start ()
		{
				// The band spans the full screen width, while its top and height scale with screen
				// height.
				rect = new Rect (0, 50 * (Screen.height / Global.SCREEN_HEIGHT), Screen.width, 350 * (Screen.height / Global.SCREEN_HEIGHT));
				dragDistance = dragDistance * (Screen.width / Global.SCREEN_WIDTH);
		}
		
		
		void OnDragStart ()
		{
				if (Global.isAndroid) {
						dragDownPos = Input.GetTouch (0).position;
				} else {
						dragDownPos = Input.mousePosition;
				}
		
				isUse = false;
		}

		void OnDrag (Vector2 delta)
		{
				if (Global.isAndroid) {
						dragUpPos = Input.GetTouch (0).position;
				} else {
						dragUpPos = Input.mousePosition;
				}

                // Both the press point and the current point must lie in the band, so a swipe
                // starting outside it is ignored.
                if (MathHelper.isInRect(rect, dragDownPos) && MathHelper.isInRect(rect, dragUpPos) && isUse == false)
                {
                        if ((dragUpPos.x - dragDownPos.x) > dragDistance)
                        {
                            ToRight();
                            isUse = true;
		                }
                        else if ((dragDownPos.x - dragUpPos.x) > dragDistance)
                        {
                            ToLeft();
                            isUse = true;
		                }
						}
		}

		public void ToRight ()
		{
				// Swipes do nothing until the tutorial is finished.
				if (!GameData.IsFinishTutorial)
						return;
				if (Application.loadedLevel == Global.sceneChooseTeam) {
						// The side of the press picks the team: the left half changes the user's
						// logo and the right half the computer's. A press exactly at the midpoint
						// changes neither.
						if (dragDownPos.x < Screen.width * 0.5f) {
								Instance<UIChooseTeam>.instance.changeLogoTowardRight (TeamType.USER);
						} else if (dragDownPos.x > Screen.width * 0.5f) {
								Instance<UIChooseTeam>.instance.changeLogoTowardRight (TeamType.COMPUTER);
						}
				} else if (Application.loadedLevel == Global.sceneChooseLevel) {
						Instance<UIChooseLevel>.instance.ToRight ();
				} else if (Application.loadedLevel == Global.sceneChooseMode) {
						Instance<UIChooseMode>.instance.ToRight ();
				}
		}

		public void ToLeft ()
		{
				if (!GameData.IsFinishTutorial)
						return;
				if (Application.loadedLevel == Global.sceneChooseTeam) {
						if (dragDownPos.x < Screen.width * 0.5f) {
								Instance<UIChooseTeam>.instance.changeLogoTowardLeft (TeamType.USER);
						} else if (dragDownPos.x > Screen.width * 0.5f) {
								Instance<UIChooseTeam>.instance.changeLogoTowardLeft (TeamType.COMPUTER);
						}
				} else if (Application.loadedLevel == Global.sceneChooseMode) {
						Instance<UIChooseMode>.instance.ToLeft ();
				} else if (Application.loadedLevel == Global.sceneChooseLevel) {
						Instance<UIChooseLevel>.instance.ToLeft ();
				}
		}
}
