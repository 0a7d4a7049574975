/*
 * Keeps one static reference per subclass type. An Awake stores the object when the slot is empty
 * or already holds it, and otherwise only logs a warning. OnDestroy clears the slot only for the
 * stored object.
 */
using UnityEngine;

public class Instance<T> : BaseObject where T : Instance<T>
{
	public static T instance;

	//AwakeCanNotOverlay
	public new void Awake()
	{
        base.Awake();

		if( instance != null && instance != this )
		{
			Debug.LogWarning( instance.name+" instance should be singleton!" );
		}
		else
		{
			instance = (T)this;
		}
	}
	public void OnDestroy()
	{
		if( instance == this )
		{
			Destroy( instance );
			instance = null;
		}
	}
}
