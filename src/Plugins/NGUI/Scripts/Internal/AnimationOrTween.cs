using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation will play as a result of a trigger.
	/// </summary>

	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }

	/// <summary>
	/// The ability to disable an object after animation finishes playing can be quite useful when all you want
	/// to animate is visibility (for instance, when fading something). You can easily animate visibility as a
	/// separate step, but you might end up needing to animate bounds based on the same animation event. Sometimes
	/// it's easier and more reliable to simply disable the widget after the animation playback ends.
	/// </summary>

	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1, }

	/// <summary>
	/// What to do when the animation gets enabled.
	/// </summary>

	public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, }

	/// <summary>
	/// Event notification an use interaction method.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Every trigger has an explicit number, 0 to 13, so moving a member keeps its value.
		/// </summary>
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,

		OnHoverTrue = 3,
		OnHoverFalse = 4,

		OnPressTrue = 5,
		OnPressFalse = 6,

		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,

		/// <summary>
		/// New members need numbers after 13 so that no value is reused.
		/// </summary>
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
