// Stand-in for FingerGestures' FingerGestures class: only its Finger type (there is no touch input here).
public class FingerGestures
{
	public class Finger
	{
		public int Index { get; internal set; }
	}
}
