// Stand-in for FingerGestures' ContinuousGesturePhase.
public enum ContinuousGesturePhase
{
	None,
	Started,
	Updated,
	Ended
}
