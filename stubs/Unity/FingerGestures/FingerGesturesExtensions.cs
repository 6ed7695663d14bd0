// Stand-in for FingerGestures' unit helpers: a distance in screen pixels converted to centimetres through the
// screen's dpi.
using UnityEngine;

public static class FingerGesturesExtensions
{
	const float CentimetersPerInch = 2.54f;

	public static float Centimeters(this float pixels)
	{
		float dpi = Screen.dpi > 0f ? Screen.dpi : 96f;
		return pixels * CentimetersPerInch / dpi;
	}
}
