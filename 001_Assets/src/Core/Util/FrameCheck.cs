/// <summary>
/// The frame-rate check that offers to hide other players and effects: when the player last turned the offer down (Time.time).
/// </summary>
public static class FrameCheck
{
	public static float RefuseTime;
}
