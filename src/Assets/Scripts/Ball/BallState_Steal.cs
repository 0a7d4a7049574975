/*
 * Singleton ball state for a stolen ball; besides the base entry step, entering it marks the ball
 * as held.
 */
using UnityEngine;

public class BallState_Steal : AbstractBallState {
	public	static	BallState_Steal	instance	= null;
	private BallState_Steal(){
	}
	public static BallState_Steal getInstance(){
		if(instance == null)
			instance = new BallState_Steal();
		return instance;
	}
	
	public override void enter (Ball owner){
		base.enter( owner);
		owner.isInSomeOneHand = true;
	}
}
