/*
 * Handles a player standing still with the ball. On entry it reapplies the stored hand mirroring,
 * puts the ball in its stay-dribble state and picks a stay animation. While the state lasts, it
 * occasionally plays a back or crossover dribble. The shared instance keeps nothing per player;
 * its timer is the owner's state machine timeInState.
 */
using UnityEngine;

public class PlayerStateBehavior_Dribble_Stay : AbstractPlayerStateBehavior {

	public static PlayerStateBehavior_Dribble_Stay instance;
	
	private PlayerStateBehavior_Dribble_Stay(){}
	
	public static PlayerStateBehavior_Dribble_Stay getInstance(){
		if(instance == null){
			instance = new PlayerStateBehavior_Dribble_Stay();
		}
		return instance;
	}

	public override void enter (Player owner)
	{
		base.enter (owner);
		
		Instance<Court>.instance.tutorial.do_tutorial (TutorialType.Game_Move);
		
		if(owner.isUserRightHand){
			owner.setMirrorAnimation();
		}else{
			owner.setNormalAnimation();
		}
		owner.getBallInHand ();
		Instance<Ball>.instance.do_dribble_stay ();
		
		// Free-throw and baseline court states always use the plain stay animation. Otherwise, two
		// variants have equal odds, since integer Random.Range excludes the upper bound.
		if(Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance())  || Instance<Court>.instance.isInState(CourtStateBaseLine.getInstance())){
			owner.playAnimation(AnimationName.player_dribble_stay,1f,0.5f);
		}else if(Random.Range(0,2) == 0){
			owner.playAnimation (AnimationName.player_dribble_stay2, 1.2f, 0.5f);
		}else{
			owner.playAnimation(AnimationName.player_dribble_stay3,1f,0.5f);
		}
	}

	public override void fixedUpdate (Player owner)
	{
		base.fixedUpdate (owner);
		// After more than 2 seconds in the state, and unless a fancy move is already playing or a
		// free throw is on, a move plays 70 percent of the time. Otherwise the timer resets, so
		// the next try waits another 2 seconds. After a move the timer is not reset, so it is
		// checked again as soon as the move ends.
		if(owner.stateMachine.timeInState > 2f && !owner.IsPlayingAnimation(AnimationName.player_dribble_stay_back) && !owner.IsPlayingAnimation(AnimationName.player_dribble_stay_crossleg) && !Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance())){
			if(MathHelper.isInPercent(70)){				
				if(Random.Range(0,2) == 0){
					owner.playAnimation(AnimationName.player_dribble_stay_back,1f,0.8f);
				}else{
					owner.playAnimation(AnimationName.player_dribble_stay_crossleg,1f,0.8f);
				}
			}
			else{
				owner.stateMachine.timeInState = 0f;

			}
		}
	}

	public override void exit (Player owner)
	{
		base.exit (owner);
		// Drops the mirroring applied on entry.
		owner.setNormalAnimation();
	}
	
	
}
