// Stand-in for FingerGestures' PinchGesture.
public class PinchGesture : Gesture
{
	public ContinuousGesturePhase Phase { get; internal set; }
	public float Delta { get; internal set; }
}
