/*
 * On entry the referee faces the ball and whistles; a BLOCK foul goes straight to free throws.
 * Otherwise it waits until the whistle clip passes 0.9 normalized time or stops. Then BACKCOURT,
 * CHARGING, STEAL and OUTSIDE each return to playing, and any other foul type leaves the referee
 * in this state.
 */
using UnityEngine;

public class RefereeStateWhistle : State<Referee> 
{
	private static RefereeStateWhistle instance;

	private RefereeStateWhistle()
	{}
	
	public static RefereeStateWhistle getInstance()
	{
		if (instance == null)
		{
			instance = new RefereeStateWhistle();
		}
		
		return instance;
	}

	public override void enter(Referee owner)
	{
		base.enter(owner);

		owner.LookAt(MathHelper.setY(Instance<Ball>.instance.getPosition(),0));
		owner.playAnimation(AnimationName.referee_whistle, 1f, 0.3f);
		Instance<AudioController>.instance.play(
			AudioType.Sound_whistle);

		if (Instance<Court>.instance.foulType == FoulType.BLOCK)
		{
			owner.do_freethrow();
		}
	}

	public override void fixedUpdate(Referee owner)
	{
		base.fixedUpdate(owner);

		if (owner.animation[AnimationName.referee_whistle].normalizedTime > 0.9F 
			|| !owner.IsPlayingAnimation())
		{
			switch (Instance<Court>.instance.foulType)
			{
				case FoulType.BACKCOURT:
				{
					owner.do_playing();
					break;
				}
				case FoulType.CHARGING:	//撞人犯规
				{
					owner.do_playing();
					break;
				}
				case FoulType.STEAL:
				{
					owner.do_playing();
					break;
				}
				case FoulType.OUTSIDE:
				{
					owner.do_playing();
					break;
				}
			}
		}
	}
}
