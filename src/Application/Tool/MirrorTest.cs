/*
 * At start, flips the material's main texture horizontally (scale -1,1) and applies a fixed
 * offset.
 */
using UnityEngine;

public class MirrorTest : BaseObject {
    public Material material;

	// Use this for initialization
	void Start () {
        material.SetTextureScale("_MainTex", new Vector2(-1,1));
        material.SetTextureOffset("_MainTex", new Vector2(-0.382f, 0.82f));
	}
}
