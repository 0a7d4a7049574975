/*
 * Spawns short-lived reward icons and animates them with NGUI tweens. Each call instantiates the
 * prefab under a parent with a small random offset, pops it in with a scale tween, moves or holds
 * it, then fades it out. The fade's finish callback is dispose, which destroys that icon, and a
 * coin or gem sound is scheduled on UICoinGroup half a second later. show_coin flies the icon to a
 * target; show_timebonus leaves it where it appeared.
 */
using UnityEngine;

public class CoinGroupAnimation
{
	
	
	
	public void show_coin(Transform transParent,Vector3 startPos,Vector3 targetPos,GameObject ojPrefab,bool isCoin)
    {
        GameObject addCoin =  Object.Instantiate(ojPrefab) as GameObject;
        addCoin.transform.rotation = Quaternion.identity;
        addCoin.transform.parent = transParent;
        // Int Random.Range excludes its maximum, so each axis is offset by -15 to 14.
        addCoin.transform.localPosition = new Vector3(startPos.x + Random.Range(-15, 15), startPos.y + Random.Range(-15, 15), startPos.z);

        // Each icon starts moving at a different time between 0.3 and 0.5 s, which spreads a group
        // of icons out.
        float delay = Random.Range(0.3f, 0.5f);

        TweenScale tweenScale = addCoin.GetComponent<TweenScale>();

        tweenScale.enabled = true;
        tweenScale.method = UITweener.Method.EaseOut;
        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.delay = Random.Range(0f, 0.2f);
        tweenScale.duration = 0.3f;
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();


        TweenPosition tweenPos = addCoin.GetComponent<TweenPosition>();

        tweenPos.enabled = true;
        tweenPos.from = addCoin.transform.localPosition;
        tweenPos.to = targetPos;
        tweenPos.duration = 0.5f;
        tweenPos.delay = delay;
        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();




        TweenAlpha tweenAlpha = addCoin.GetComponent<TweenAlpha>();
        tweenAlpha.enabled = true;
        tweenAlpha.from = 1f;
        tweenAlpha.to = 0f;
        tweenAlpha.duration = 0.1f;
        // The fade starts after 1 s, once the 0.5 s flight that starts 0.3–0.5 s in has ended, and
        // lasts 0.1 s.
        tweenAlpha.delay = 1.0f;
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
		// Clearing first makes dispose the only callback the fade runs.
		tweenAlpha.onFinished.Clear();
		tweenAlpha.AddOnFinished(dispose);
		
		if(isCoin)
		{
			// Invoke calls the named method on UICoinGroup after 0.5 s, so the sound plays about
			// when the icons move.
			Instance<UICoinGroup>.instance.Invoke("playCoinSound",0.5f);
		}
		else
		{
			Instance<UICoinGroup>.instance.Invoke("playGemSound",0.5f);
		}

    }
	
	public void show_timebonus(Transform transParent,Vector3 startPos,Vector3 targetPos,GameObject ojPrefab,bool isCoin)
    {
        GameObject addCoin =  Object.Instantiate(ojPrefab) as GameObject;
        addCoin.transform.rotation = Quaternion.identity;
        addCoin.transform.parent = transParent;
        addCoin.transform.localPosition = new Vector3(startPos.x + Random.Range(-15, 15), startPos.y + Random.Range(-15, 15), startPos.z);

        float delay = Random.Range(0.3f, 0.5f);

        TweenScale tweenScale = addCoin.GetComponent<TweenScale>();

        tweenScale.enabled = true;
        tweenScale.method = UITweener.Method.EaseOut;
        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.delay = Random.Range(0f, 0.2f);
        tweenScale.duration = 0.3f;
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();


        TweenPosition tweenPos = addCoin.GetComponent<TweenPosition>();

        tweenPos.enabled = true;
        tweenPos.from = addCoin.transform.localPosition;
        // from and to are equal, so the icon stays where it appeared.
        tweenPos.to = tweenPos.from;
        tweenPos.duration = 0.5f;
        tweenPos.delay = delay;
        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();




        TweenAlpha tweenAlpha = addCoin.GetComponent<TweenAlpha>();
        tweenAlpha.enabled = true;
        tweenAlpha.from = 1f;
        tweenAlpha.to = 0f;
        // The fade starts after 0.3 s and lasts 0.8 s, so the icon fades in place.
        tweenAlpha.delay = 0.3f;
        tweenAlpha.duration = 0.8f;
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
		tweenAlpha.onFinished.Clear();
		tweenAlpha.AddOnFinished(dispose);
		
		if(isCoin)
		{
			Instance<UICoinGroup>.instance.Invoke("playCoinSound",0.5f);
		}
		else
		{
			Instance<UICoinGroup>.instance.Invoke("playGemSound",0.5f);
		}

    }
	
	
	public void dispose()
	{
		// UITweener.current is the tween whose finish callback is running, so this destroys the
		// icon whose fade just ended.
		Object.Destroy(UITweener.current.gameObject);
	}
}
