namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Values are -1, 0 and 1.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward,
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same -1 and 1 as Direction for reverse and forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
}
