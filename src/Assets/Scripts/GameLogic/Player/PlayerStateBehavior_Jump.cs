using UnityEngine;

/// <summary>
/// 跳投
/// </summary>
public class PlayerStateBehavior_Jump : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Jump instance;

	/// <summary>
	/// Prevents a default instance of the <see cref="PlayerStateBehavior_Jump"/> class from being created.
	/// </summary>
	private PlayerStateBehavior_Jump()
	{}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static PlayerStateBehavior_Jump getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Jump();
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
		// The state lasts as long as this clip plays.
		owner.playAnimation(AnimationName.player_block_fail, 1f, 0.8f);
	}

	/// <summary>
	/// Fixedupdate the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

		// Leaving on clip end is the only exit this state makes by itself.
		if (!owner.IsPlayingAnimation())
		{
			owner.do_idle();
		}
	}
}
