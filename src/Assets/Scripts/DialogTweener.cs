/*
 * Plays a dialog's show tweens when it is enabled and its dismiss tweens on request. The tweens
 * come from the inspector or, when the flags are set, from every UITweener on this object. Each
 * scale or alpha tween is reconfigured before it plays, so the timings here override what the
 * prefab sets. DialogDismissListener calls Dismiss.
 */
using UnityEngine;

public class DialogTweener : MonoBehaviour {
	
	public UITweener[] dismissActions;
	public UITweener[] showActions;
	public bool dismissAllTweenAttachedThisGameObject = true;
	public bool showAllTweenAttachedThisGameObject = true;
	void Awake()
	{
		// With both flags set, both arrays hold the same components, and they are reconfigured for
		// each direction before playing.
		if(dismissAllTweenAttachedThisGameObject)
			dismissActions = transform.GetComponents<UITweener>();
		if(showAllTweenAttachedThisGameObject)
		    showActions = transform.GetComponents<UITweener>();
	}
	
    void OnEnable()
    {
		// Disabling the dismiss tweens first stops a dismissal that is still running from
		// competing with the show.
		for(int i=0;i<dismissActions.Length;i++)
		{
			dismissActions[i].enabled = false;
		}
		for(int i=0;i<showActions.Length;i++)
		{
			if(showActions[i] is TweenScale)
			{
				TweenScale scale = showActions[i] as TweenScale;
				scale.from.Set(1,1,1);
				scale.to.Set(1.1f,1.1f,1.1f);
				scale.duration = 0.2f;
			}
			else if(showActions[i] is TweenAlpha)
			{
				TweenAlpha alpha = showActions[i] as TweenAlpha;
				alpha.from = 0;
				alpha.to = 1;
				alpha.delay = 0;
				alpha.duration = 0.3f;
			}
			showActions[i].enabled = true;
			// The play, reset, play sequence restarts each tween from its start, going forward.
			showActions[i].PlayForward();
			showActions[i].ResetToBeginning();
			showActions[i].PlayForward();
		}
    }
	
	public void Dismiss()
	{
		
		for(int i=0;i<dismissActions.Length;i++)
		{
			if(dismissActions[i] is TweenScale)
			{
				TweenScale scale = dismissActions[i] as TweenScale;
				scale.from.Set(1,1,1);
				scale.to.Set(1.1f,1.1f,1.1f);
				scale.duration = 0.2f;
			}
			else if(dismissActions[i] is TweenAlpha)
			{
				TweenAlpha alpha = dismissActions[i] as TweenAlpha;
				alpha.from = 0;
				alpha.to = 1;
				// Alpha from 0 to 1, played in reverse, fades the dialog from 1 to 0 in 0.1 s
				// after a 0.1 s delay, ending at 0.2 s.
				alpha.delay = 0.1f;
				alpha.duration = 0.1f;
			}
			dismissActions[i].enabled = true;
			dismissActions[i].PlayReverse();
			dismissActions[i].ResetToBeginning();
		}
	
	}
}
