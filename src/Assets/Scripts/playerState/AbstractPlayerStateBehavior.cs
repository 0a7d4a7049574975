/*
 * Player state base: the first enter creates a sub-state machine for the owner, and exit stops the
 * owner's animation.
 */
using UnityEngine;



public abstract class AbstractPlayerStateBehavior : State<Player>
{
	public StateMachine<Player> stateMachine_Base;
	
	 public override void enter (Player owner)
	{
		if (stateMachine_Base == null) {
			stateMachine_Base = new StateMachine<Player>(owner);
		}
	}
	
	
	public override void exit (Player owner)
	{
		owner.stopAnimation ();
	}
}
