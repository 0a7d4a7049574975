using UnityEngine;

/*
 * 适配图片的大小
 * 
 */
public class PicFitScreen : MonoBehaviour {
	void Start () {
		float x = this.guiTexture.pixelInset.x * (Screen.width / 800.0f);
		float y = this.guiTexture.pixelInset.y * (Screen.height / 480.0f);
		float width = this.guiTexture.pixelInset.width * (Screen.width / 800.0f);
		float height = this.guiTexture.pixelInset.height * (Screen.height / 480.0f); 
		this.guiTexture.pixelInset = new Rect(x, y, width, height);
	}
}
