/*
 * Hands out Vector3.zero through an instance method and holds no state.
 */
using UnityEngine;

/// <summary>
/// 寻路用的向量（GameManager.NavHelper）。
/// </summary>
public class NavHelper
{
	public Vector3 GetVector3Zero()
	{
		return Vector3.zero;
	}
}
