// Stand-in for NGUI's AnimationOrTween.EnableCondition.
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
