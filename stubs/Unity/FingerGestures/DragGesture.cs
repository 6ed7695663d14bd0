// Stand-in for FingerGestures' DragGesture.
using UnityEngine;

public class DragGesture : Gesture
{
	public ContinuousGesturePhase Phase { get; internal set; }
	public Vector2 DeltaMove { get; internal set; }
}
