/*
 * At start, shifts the number material's main texture by the inspector-set offsets and tints it
 * green.
 */
using UnityEngine;

public class ChangeNumTest : MonoBehaviour {

    public float offsetX;
    public float offsetY;
    public Material material_num;

    // Use this for initialization
    void Start () {
        material_num.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
        material_num.SetColor("_Color", Color.green);
	}
	
}
