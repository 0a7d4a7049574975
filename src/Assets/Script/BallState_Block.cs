/*
 * Blocked-shot state. It moves the ball to block_block_point at a constant speed that gets it
 * there in block_leftframe fixed steps: 3 units over 10 steps of 0.02 s gives 15 units/s. Within
 * 0.1 units, it applies a random impulse of 1 to 5 along block_blocked_back and switches to
 * rebound. Crowd sound plays when player_make_ball_outside is on the user team, a weak sound
 * otherwise.
 */
using UnityEngine;

public class BallState_Block : AbstractBallState
{
	public static BallState_Block instance;
	BallState_Block()
	{
		
	}
	
	public static BallState_Block getInstance()
	{
		if(instance == null){
			instance = new BallState_Block();
		}
		return instance;
	}
	
	public override void enter(Ball owner)
	{
		base.enter(owner);
		owner.setVelocityZero();
		owner.block_move_speed = Vector3.Distance(owner.getPosition(), owner.block_block_point) / owner.block_leftframe / Time.fixedDeltaTime;
	}
	
	public override void fixedUpdate(Ball owner)
	{
		base.fixedUpdate(owner);

		if (MathHelper.getSqrDistance(owner.getPosition(), owner.block_block_point) < 0.01F) {
			Instance<Court>.instance.setNoOffenseTeam();
			owner.rigidbody.AddForce(owner.block_blocked_back.normalized * Random.Range(1,6), ForceMode.Impulse);
			owner.do_rebound();
			if (owner.player_make_ball_outside.teamType == TeamType.USER) {
				if (Random.Range(0, 2) == 0) {
					Instance<AudioController>.instance.play (AudioType.Sound_audience_man);
				} else {
					Instance<AudioController>.instance.play (AudioType.Sound_audience_women);
				}
			} else {
				Instance<AudioController>.instance.play (AudioType.Sound_weak);
			}
			Instance<AudioController>.instance.play(AudioType.Sound_catch);
		} else {
			GameHelper.MoveTo(owner.myTransform, owner.block_block_point, owner.block_move_speed);
		}
	}
}
