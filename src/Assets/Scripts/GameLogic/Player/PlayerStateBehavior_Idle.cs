using UnityEngine;

/// <summary>
/// 原地待机
/// </summary>
public class PlayerStateBehavior_Idle : AbstractPlayerStateBehavior
{
	/// <summary>
	/// One shared instance serves every player, so per-player data lives on Player, not on this
	/// state.
	/// </summary>
	public static PlayerStateBehavior_Idle instance;

	/// <summary>
	/// Prevents a default instance of the <see cref="PlayerStateBehavior_Idle"/> class from being created.
	/// </summary>
	private PlayerStateBehavior_Idle()
	{}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static PlayerStateBehavior_Idle getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Idle();
		}

		return instance;
	}

	/// <summary>
	/// Enter the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void enter(Player owner)
	{
		base.enter(owner);

		// Holding the ball while entering idle turns it back into a rebound, so the ball is not
		// left in an idle player's hand.
		owner.playAnimation(AnimationName.player_idle, 0.5f, -1f);

		if (owner.isBallInHand())
		{
			Instance<Ball>.instance.do_rebound();
		}
	}

	/// <summary>
	/// Fixedupdate the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

		if (Instance<Ball>.instance.isInState(BallState_Rebound.getInstance()) && 
		    Instance<Ball>.instance.isGetBall(owner.getPosition()))
		{
			// Only a user player touching a low ball (below 1.5) outside a free throw takes it
			// here, and this path counts the rebound itself.
			if (Instance<Ball>.instance.getPosition().y < 1.5f && 
			    !Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()) &&
			    owner.teamType == TeamType.USER)
			{
				Instance<Court>.instance.OnGrabedRebound(owner);
				Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.REBOUNDS]++;
			}
		}
	}
}
