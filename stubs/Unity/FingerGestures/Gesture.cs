// Stand-in for FingerGestures' Gesture: the base of recognized gestures.
using System.Collections.Generic;

public abstract class Gesture
{
	public List<FingerGestures.Finger> Fingers { get; internal set; } = new List<FingerGestures.Finger>();
}
