/*
 * At Start, rescales this object's GUITexture pixel inset once: x and width are multiplied by the
 * screen-to-design width ratio, and y and height by the height ratio.
 */
using UnityEngine;

/*
 * 适配图片的大小
 * 
 */
public class PicFitScreen : MonoBehaviour {
	void Start () {
		float x = this.guiTexture.pixelInset.x * (Screen.width / Global.SCREEN_WIDTH);
		float y = this.guiTexture.pixelInset.y * (Screen.height / Global.SCREEN_HEIGHT);
		float width = this.guiTexture.pixelInset.width * (Screen.width / Global.SCREEN_WIDTH);
		float height = this.guiTexture.pixelInset.height * (Screen.height / Global.SCREEN_HEIGHT); 
		this.guiTexture.pixelInset = new Rect(x, y, width, height);
	}
}
