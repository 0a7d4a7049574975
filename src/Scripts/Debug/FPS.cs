/*
 * Measures the average frame rate over each updateInterval and shows it in the attached GUIText,
 * tinted by speed. Awake keeps one instance across scene loads and destroys later copies, Start
 * turns the component off without a GUIText, and Update accumulates and reports.
 */
using System;
using UnityEngine;

public class FPS : MonoBehaviour
{
	public float updateInterval = 0.5f;

	private float accum;

	private int frames;

	private float timeleft;

	private static FPS instance;

	private void Awake()
	{
		if (FPS.instance != null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			FPS.instance = this;
			base.gameObject.name = base.GetType().ToString();
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	private void OnDestroy()
	{
		if (this == FPS.instance)
		{
			FPS.instance = null;
		}
	}

	private void Start()
	{
		if (!base.guiText)
		{
			UnityEngine.Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			base.enabled = false;
			return;
		}
		this.timeleft = this.updateInterval;
	}

	private void setFpsText(float fps)
	{
		base.guiText.text = "FPS:" + string.Format("{0:F2}FPS", fps);
	}

	private void Update()
	{
		// Zero-length frames are skipped because the rate below divides by deltaTime.
		if (Time.deltaTime == 0f)
		{
			return;
		}
		this.timeleft -= Time.deltaTime;
		// Each frame adds its rate scaled by timeScale: a 0.02 s frame at timeScale 1 adds 50, so
		// accum / frames is the mean per-frame rate.
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if (this.timeleft <= 0f)
		{
			float averageFps = this.accum / this.frames;
			this.setFpsText(averageFps);
			if (averageFps < 20f)
			{
				base.guiText.material.color = Color.red;
			}
			else if (averageFps < 30f)
			{
				base.guiText.material.color = Color.yellow;
			}
			else
			{
				base.guiText.material.color = Color.green;
			}
			this.timeleft = this.updateInterval;
			this.accum = 0f;
			this.frames = 0;
		}
	}
}
