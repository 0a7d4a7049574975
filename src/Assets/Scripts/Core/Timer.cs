using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 计时器
/// </summary>
public class Timer
{
	/// <summary>
	/// 计时器是否可用
	/// </summary>
	private bool isAvailable;
	/// <summary>
	/// 计时器目标时间
	/// </summary>
	private float timeTarget;
	/// <summary>
	/// 计时器当前时间
	/// </summary>
	private float timeCurrent;

	/// <summary>
	/// 计时器构造
	/// </summary>
	/// <param name="timeTarget"></param>
	/// <param name="isAvailable"></param>
	public Timer( float timeTarget , bool isAvailable )
	{
		resetCurrentTime();
		setTargetTime( timeTarget );
		setAvailable( isAvailable );
	}

	/// <summary>
	/// 判断是否到达目标时间
	/// </summary>
	/// <returns></returns>
	public bool isReady()
	{
		// Call once per frame: each call adds Time.deltaTime, so two calls in one frame double the
		// rate.
		if( isAvailable )
		{
			timeCurrent += Time.deltaTime;
			if( timeCurrent < timeTarget)
			{
				return false;
			}
			// Resets to zero instead of subtracting the target, so time past the target is
			// dropped.
			resetCurrentTime();
			return true;
		}
		// While disabled, the timer does not accumulate, and the time already counted is kept.
		return false;
	}

	/// <summary>
	/// 重置当前时间
	/// </summary>
	public void resetCurrentTime()
	{
		timeCurrent = 0f;
	}

	/// <summary>
	/// 设置是否可用
	/// </summary>
	/// <param name="_isAvailable"></param>
	public void setAvailable( bool _isAvailable )
	{
		isAvailable = _isAvailable;
	}

	/// <summary>
	/// 设置目标时间
	/// </summary>
	/// <param name="_timeTarget"></param>
	public void setTargetTime( float _timeTarget )
	{
		timeTarget = _timeTarget;
	}
}
