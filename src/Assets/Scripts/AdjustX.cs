/*
 * Stretches this object's x scale and x position by MyScreen.factor when it wakes.
 */
using UnityEngine;

public class AdjustX : MonoBehaviour {
	
	void Awake()
	{
		
		MyScreen.init();
		
        transform.localScale = transform.localScale.setX(transform.localScale.x * MyScreen.factor);
		
        transform.localPosition = transform.localPosition.setX(transform.localPosition.x * MyScreen.factor);
	}
}
