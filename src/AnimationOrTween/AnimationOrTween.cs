namespace AnimationOrTween
{
	/// <summary>
	/// Animation direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Play the animation in reverse.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Toggle the animation, playing it in reverse if it's currently at the end.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Play the animation forward.
		/// </summary>

		Forward = 1,
	}

	/// <summary>
	/// What to do with the animation if the scroll view is enabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing. The object will keep the current animation state.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// The object will be enabled and the animation will be resampled first to the beginning of the animation if it's playing in reverse, or the end of the animation if it's playing forward.
		/// </summary>

		EnableThenPlay = 1,
	}

	/// <summary>
	/// What to do with the animation's game object if the animation finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// In order to disable the target object, the animation must be playing in reverse, and reach the beginning of the animation.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not affect the target object.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// In order to disable the target object, the animation must be playing forward, and must reach the end.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Widget button triger condition.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Names pair an event with its true/false state, as OnPressTrue for press down and
		/// OnPressFalse for release.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}
}
