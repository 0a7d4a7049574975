/*
 * Raises this renderer's material render queue by two on wake.
 */
using UnityEngine;

public class AddRenderQue : MonoBehaviour {

    void Awake()
    {
        renderer.material.renderQueue += 2;
    }
}
