using UnityEngine;

/// <summary>
/// The fly buses (飛行公交) that carry the main player along a mission's auto path: the missions that have one
/// (MissionIds[i]) and the stops of bus i (BusPos[i]). The game's bus routes are not in the tree: no mission has
/// a bus, so the missions' auto path walks.
/// </summary>
public static class BusConst
{
	public static readonly int[] MissionIds = new int[0];

	public static readonly Vector3[][] BusPos = new Vector3[0][];
}
