using Shark;

/// <summary>
/// What one reward column of DrawSelectItemLogic holds: its reward kind and the two items chosen in it (-1: none).
/// A value type: the panel keeps them in an array made without constructors and copies them around.
/// </summary>
public struct ItemState
{
	public RewardState CurState;
	public int ItemID1;
	public int ItemID2;
}
