using UnityEngine;

/// <summary>
/// 滚地球
/// </summary>
public class PlayerStateBehavior_Tumble : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Tumble instance;

	/// <summary>
	/// Prevents a default instance of the <see cref="PlayerStateBehavior_Tumble"/> class from being created.
	/// </summary>
	private PlayerStateBehavior_Tumble()
	{}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static PlayerStateBehavior_Tumble getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Tumble();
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
		// The tumble lasts as long as this clip.
		owner.playAnimation(AnimationName.player_tumble_steal, 1f, 0.8f);
	}

	/// <summary>
	/// Fixedupdate the specified owner.
	/// </summary>
	/// <param name="owner">Owner.</param>
	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

		// Returns to idle the moment the clip stops.
		if (!owner.IsPlayingAnimation())
		{
			owner.do_idle();
		}
	}

    /// <summary>
    /// Adds nothing to the base exit.
    /// </summary>
    public override void exit(Player owner)
    {
        base.exit(owner);
    }
}
