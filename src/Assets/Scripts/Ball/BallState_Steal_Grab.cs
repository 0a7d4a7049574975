/*
 * Singleton ball state for a grab steal; besides the base entry step, entering it marks the ball
 * as held.
 */
using UnityEngine;

public class BallState_Steal_Grab : AbstractBallState {
	public	static	BallState_Steal_Grab	instance	= null;
	private BallState_Steal_Grab(){
	}
	public static BallState_Steal_Grab getInstance(){
		if(instance == null)
			instance = new BallState_Steal_Grab();
		return instance;
	}
	
	public override void enter (Ball owner){
		base.enter( owner);
		owner.isInSomeOneHand = true;
	}
	
}
