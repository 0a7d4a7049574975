/*
 * A referee component with a StateMachine that is created in Awake and advanced each FixedUpdate.
 * The do_ methods switch it between opening, jump ball, playing, whistle and free-throw states.
 */
using UnityEngine;

public class Referee : Instance<Referee> 
{
	public StateMachine<Referee> stateMachine;

	public Transform trans_ball;

	void Awake()
	{
		base.Awake();
		stateMachine = new StateMachine<Referee>(this);
	}

	void FixedUpdate()
	{
		stateMachine.fixedUpdate();
	}

	public bool isInState(State<Referee> state)
	{
		return stateMachine.isInState(state);
	}

	public void changeState(State<Referee> state)
	{
		// A request for the state already active is ignored. Repeated do_playing calls from state
		// steps therefore do not re-run enter.
		if (!isInState(state))
		{
			stateMachine.changeState(state);
		}
	}

	/// <summary>
	/// 比赛开场
	/// </summary>
	public void do_opening()
	{
		changeState(RefereeStateOpening.getInstance());
	}

	/// <summary>
	/// 比赛开始，执行跳球动作
	/// </summary>
	public void do_jumpball()
	{
		changeState(RefereeStateJumpBall.getInstance());
	}

	/// <summary>
	/// 比赛进行中
	/// </summary>
	public void do_playing()
	{
		changeState(RefereeStatePlaying.getInstance());
	}
	
	/// <summary>
	/// 比赛犯规
	/// </summary>
	public void do_whistle()
	{
		changeState(RefereeStateWhistle.getInstance());
	}
	
	/// <summary>
	/// 罚球
	/// </summary>
	public void do_freethrow()
	{
		changeState(RefereeStateFreeThrow.getInstance());
	}

	public void getBallOutHand()
	{
		Instance<Ball>.instance.getBallOutHand();
		Instance<AudioController>.instance.play(AudioType.Sound_whistle);
	}

	/// <summary>
	/// 告知球员开始罚球
	/// </summary>
	public void freethrow()
	{
		// RefereeStateFreeThrow calls this by name through Invoke, so renaming it breaks the
		// delayed start.
		Instance<Ball>.instance.shoot_player.do_freethrow();
	}

	public void playDribbleSound()
	{
		Instance<AudioController>.instance.play(AudioType.Sound_ball_dribble);
	}
}
