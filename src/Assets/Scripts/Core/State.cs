using UnityEngine;

/// <summary>
/// 状态基类
/// </summary>
/// <typeparam name="T"></typeparam>
public class State<T>
{
	/// <summary>
	/// 进入当前状态时调用
	/// </summary>
	/// <param name="owner"></param>
	public virtual void enter( T owner)
	{
	}

	/// <summary>
	/// 退出当前状态时调用
	/// </summary>
	/// <param name="owner"></param>
	public virtual void exit( T owner )
	{
	}

	/// <summary>
	/// 在当前状态的时候更新调用
	/// </summary>
	/// <param name="owner"></param>
	/// <param name="deltaTime"></param>
	public virtual void update( T owner , float deltaTime)
	{
	}

	/// <summary>
	/// 在固定时间内更新调用
	/// </summary>
	/// <param name="owner"></param>
	public virtual void fixedUpdate( T owner)
	{
	}

    /// <summary>
    /// 点击返回按钮执行的方法
    /// </summary>
    /// <returns>如果返回true代表自动调用back back上一个state,返回false代表覆盖掉默认方法</returns>
	public virtual bool onBackPress( T owner )
    {
        // The default is true. handleBackPress hands this value to its caller, and an override
        // returns false to show it handled the press itself.
        return true;
    }
	
    /// <summary>
    /// 按home键执行的方法
    /// </summary>
	public virtual void onHomePress( T owner )
    {
    }
}
