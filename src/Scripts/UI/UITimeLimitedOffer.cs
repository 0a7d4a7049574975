/*
 * Shows an hh:mm:ss countdown that starts at 48 hours (172800 seconds) and shrinks by the seconds
 * since GameData.TimeStartGameTimeLimit. It is rebuilt every frame in the shared
 * Global.stringBuilder, and Start scales width and x position by MyScreen.factor.
 */
using System;
using UnityEngine;

public class UITimeLimitedOffer : MonoBehaviour
{
	public UILabel labelTime;

	private void Start()
	{
		base.transform.localScale = MathHelper.setX(base.transform.localScale, base.transform.localScale.x * MyScreen.factor);
		base.transform.localPosition = MathHelper.setX(base.transform.localPosition, base.transform.localPosition.x * MyScreen.factor);
	}

	private void Update()
	{
		// Seconds counted from day-of-year, so the year is ignored. Mathf.Abs keeps elapsed
		// non-negative: 30 hours elapsed leaves 64800, shown as "18:00:00".
		int nowSeconds = DateTime.Now.DayOfYear * 24 * 3600 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
		int elapsed = Mathf.Abs(nowSeconds - GameData.TimeStartGameTimeLimit);
		int remaining = 172800 - elapsed;
		Global.stringBuilder.Remove(0, Global.stringBuilder.Length);
		if (remaining / 3600 < 10)
		{
			Global.stringBuilder.Append("0");
		}
		Global.stringBuilder.Append(remaining / 3600);
		if (remaining % 3600 / 60 < 10)
		{
			Global.stringBuilder.Append(":0");
		}
		else
		{
			Global.stringBuilder.Append(":");
		}
		Global.stringBuilder.Append(remaining % 3600 / 60);
		if (remaining % 3600 % 60 < 10)
		{
			Global.stringBuilder.Append(":0");
		}
		else
		{
			Global.stringBuilder.Append(":");
		}
		Global.stringBuilder.Append(remaining % 3600 % 60);
		this.labelTime.text = Global.stringBuilder.ToString();
	}
}
