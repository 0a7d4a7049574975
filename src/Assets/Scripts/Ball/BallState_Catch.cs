/*
 * Singleton ball state for a caught ball; besides the base entry step, entering it marks the ball
 * as held.
 */
using UnityEngine;

public class BallState_Catch : AbstractBallState {
	public	static	BallState_Catch	instance	= null;
	private BallState_Catch(){
	}
	public static BallState_Catch getInstance(){
		if(instance == null)
			instance = new BallState_Catch();
		return instance;
	}
	
	public override void enter (Ball owner){
		base.enter( owner);
		owner.isInSomeOneHand = true;
	}
}
