using UnityEngine;

/// <summary>
/// 状态机
/// </summary>
/// <typeparam name="T"></typeparam>
public class StateMachine<T>
{
	/// <summary>
	/// 当前拥有状态机的对象
	/// </summary>
	private T owner;
	/// <summary>
	/// 当前状态
	/// </summary>
	private State<T> currentState;
	/// <summary>
	/// 上一个状态
	/// </summary>
	private State<T> preState;
	/// <summary>
	/// 在当前状态的时间
	/// </summary>
	public float timeInState;

	/// <summary>
	/// The machine starts with no state; update and fixedUpdate do nothing until initState or
	/// changeState sets one.
	/// </summary>
	public StateMachine( T _owner )
	{
		owner = _owner;
		currentState = null;
		preState = null;
	}

	/// <summary>
	/// 更新状态机
	/// </summary>
	/// <param name="deltaTime"></param>
	public void update( float deltaTime )
	{
		if( currentState != null )
		{
			currentState.update( owner , deltaTime);
		}
		// Time keeps counting even when there is no current state.
		timeInState += deltaTime;
	}

	/// <summary>
	/// 固定时间内更新状态机
	/// </summary>
	public void fixedUpdate()
	{
		if( currentState != null )
		{
			currentState.fixedUpdate( owner );
		}
	}

	/// <summary>
	/// init the start state for state machine
	/// </summary>
	/// <param name="newState"></param>
	public void initState( State<T> newState )
	{
		if( newState == null )
		{
			LogUtils.Error( "null state" );
			return;
		}

		currentState = newState;
		// initState never calls exit on a previous state and it clears preState, so it starts the
		// machine fresh.
		currentState.enter( owner );

		preState = null;
		timeInState = 0;
	}

	/// <summary>
	/// 切换状态机的状态
	/// </summary>
	/// <param name="newState"></param>
	public void changeState( State<T> newState )
	{
		if( newState == null )
		{
			LogUtils.Error( "null state" );
			return;
		}

		//如果将要设置的状态是当前状态就返回
		if( newState == currentState )
		{
			// Setting the current state again does nothing: there is no exit, no enter and no
			// timer reset.
			return;
		}

		//设置当前状态为前一个状态
		preState = currentState;

		//执行当前状态的退出方法
		if( currentState != null )
		{
			currentState.exit( owner );
		}

		//设置状态
		currentState = newState;

		//执行刚设置状态的enter方法
		if( currentState != null )
		{
			currentState.enter( owner );
		}

		//将状态存活时间归零
		timeInState = 0;
	}

    /// <summary>
    /// 回到状态机的上一个状态
    /// </summary>
    public void backToPreState()
    {
        // A null preState makes changeState log and return unchanged. After a successful back,
        // preState is the state just left, so a second call toggles between the two.
        if (preState == currentState)
        {
            LogUtils.Error("prestate == currentState");
        }
        changeState(preState);
    }
	
    /// <summary>
    /// 检测是否在当前状态中
    /// </summary>
    /// <param name="state"></param>
    public bool isInState(State<T> state)
    {
        if (state == currentState)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 检测要设置的状态是否为上一个状态
    /// </summary>
    /// <param name="state"></param>
    public bool isPreState(State<T> state)
    {
        if (preState == state)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获得当前的状态
    /// </summary>
    public State<T> getCurrentState()
    {
        return currentState;
    }

    /// <summary>
    /// 处理返回键
    /// </summary>
    /// <returns></returns>
    public bool handleBackPress()
    {
        if (currentState != null)
        {
            return currentState.onBackPress(owner);
        }
        return true;
    }

    /// <summary>
    /// 处理Home键
    /// </summary>
    public void handleHomePress()
    {
        if (currentState != null)
        {
            currentState.onHomePress(owner);
        }
    }
}
