/*
 * Plays the dismiss tweens of every DialogTweener under a dialog, then hides the dialog and runs
 * the registered callbacks. Dismiss sets the flag and records the time, and Update waits 0.21 s of
 * real time before it deactivates the object and executes the callbacks.
 */
using UnityEngine;
using System.Collections.Generic;



public class DialogDismissListener : MonoBehaviour
{
 
    List<EventDelegate> onFinished = new List<EventDelegate>();
    bool dismiss;
    float startTime;
   
    public void SetOnFinished(EventDelegate del)
    {
        // EventDelegate.Set replaces the list with this single delegate.
        EventDelegate.Set(onFinished, del);
    }
	 
	void Awake() {
		
		dismiss = false;
		
	}
   
	void OnEnable() {
		
		// Clears the flag and restores full alpha each time the dialog is shown again; this needs
		// a UIWidget on the same object.
		dismiss = false;
		GetComponent<UIWidget>().alpha = 1;
		
	}
   
    public bool IsDismissing()
    {
        return dismiss;
    }
	    
    public void Dismiss()
    {
        // Calls made while already dismissing are ignored, so the tweens and timer aren't
        // restarted.
        if (dismiss == true)
            return;

        dismiss = true;
        DialogTweener[] tweeners = transform.GetComponentsInChildren<DialogTweener>();


        for (int i = 0; i < tweeners.Length; i++)
        {
            tweeners[i].Dismiss();
        }

		
        // Real time is used, so the wait still runs when Time.timeScale is 0.
        startTime = Time.realtimeSinceStartup;
    }
	   
    void Update()
    {
        if (dismiss == false)
            return;
		
			
        // 0.21 s is just long enough for the DialogTweener dismiss tweens, which last 0.2 s.
        if (Time.realtimeSinceStartup - startTime > 0.21f)
        {

            // Deactivating the object stops Update, so the callbacks run once for each dismissal.
            gameObject.SetActiveRecursively(false);
            EventDelegate.Execute(onFinished);
        }
    }
}
