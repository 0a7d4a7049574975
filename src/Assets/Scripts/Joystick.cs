/*
 * Forwards NGUI drag start, drag and drag end events to js.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {
	
	public MyJoystick js;
	
	void OnDragStart()
    {
        js.wxOnDragStart();
    }

    public void OnDrag(Vector2 delta)
    {
        js.wxOnDrag(delta);
    }

    public void OnDragEnd()
    {
        js.wxOnDragEnd();
    }
}
