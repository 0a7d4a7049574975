/*
 * Held running state: on entry it marks the ball as held, cancels its velocity and plays the
 * shoe-rub sound once.
 */
using UnityEngine;

public class BallState_Dribble_Run : AbstractBallState
{
	public static BallState_Dribble_Run instance;
	BallState_Dribble_Run()
	{
		
	}
	
	public static BallState_Dribble_Run getInstance()
	{
		if(instance == null){
			instance = new BallState_Dribble_Run();
		}
		return instance;
	}
	
	public override void enter(Ball owner)
	{
		base.enter(owner);
		owner.isInSomeOneHand = true;
		owner.setVelocityZero();
		Instance<AudioController>.instance.play(AudioType.Sound_shoerubground);
	}
}
