/*
 * Extension wrapper: the position goes unchanged to ActiveScene.GetTerrainPosition, whose result
 * is returned as is.
 */
using UnityEngine;
using Games.Scene;

/// <summary>
/// 位置落到地面上（pos.GetTerrainPosition()），同 ActiveScene.GetTerrainPosition。
/// </summary>
public static class TerrainPositionExtension
{
	public static Vector3 GetTerrainPosition(this Vector3 pos)
	{
		return ActiveScene.GetTerrainPosition(pos);
	}
}
