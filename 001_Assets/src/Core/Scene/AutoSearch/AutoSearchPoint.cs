/*
 * Holds one auto-path target: the scene and line, a position, and what the trip needs on the way
 * (scene-change mode, bind ID, fly shoe) and on arrival (monster IDs). The constructors build on
 * each other: the full one first sets scene, x, z and line, then the rest. Clean puts every field
 * back to the value its initialiser gives, so one instance can be reused.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.Scene;

/// <summary>
/// 自动寻路的一个点：哪个场景（和分线 InstId）、平面坐标，飞行点还带高度。
/// 目标在别的场景时，切场景请求带上 ChangeSenceType / ChangeBindId，用飞鞋时带上 IsUseFlyShoe / FlyShoeType；
/// 打怪、采集任务用 InitMonsterSearch 记下到了之后要找的怪。
/// </summary>
public class AutoSearchPoint
{
	public int SceneID = -1;
	public int InstId = -1;
	public float PosX;
	public float PosY;
	public float PosZ;
	// 空中的点（飞行寻路、飞行公交）
	public bool IsFlyPoint;
	// 发起寻路的任务（或小地图点），没有为 -1
	public int MissionId = -1;

	// 切场景的方式（EChangeSenceType / E_SceneChangeType），0 普通
	public int ChangeSenceType;
	// 切去的场景绑定的 ID（帮会场景等）
	public int ChangeBindId = -1;

	// 用飞鞋直接传送
	public bool IsUseFlyShoe;
	public int FlyShoeType;

	// 到了之后要找的怪（角色表 ID）
	public List<int> LstMonsterIds = new List<int>();

	public AutoSearchPoint()
	{
	}

	/// <summary>
	/// This form leaves PosY at 0 and IsFlyPoint false, so Position sends the point to the terrain.
	/// </summary>
	public AutoSearchPoint(int nSceneId, float fPosX, float fPosZ, int nInstId = -1)
	{
		SceneID = nSceneId;
		PosX = fPosX;
		PosZ = fPosZ;
		InstId = nInstId;
	}

	/// <summary>
	/// pos.y is kept in PosY, but IsFlyPoint stays false, so the height only feeds the terrain
	/// lookup in Position.
	/// </summary>
	public AutoSearchPoint(int nSceneId, Vector3 pos, int nInstId = -1)
		: this(nSceneId, pos.x, pos.z, nInstId)
	{
		PosY = pos.y;
	}

	// 完整的点：nTargetId 为发起寻路的任务（或小地图点）；fPosY 大于 0 时是空中的点（飞行寻路到这个高度）；
	// 用飞鞋时带上飞鞋类型，切去帮会等绑定场景时带上绑定 ID
	public AutoSearchPoint(int nSceneId, float fPosX, float fPosZ, int nInstId, int nTargetId, float fPosY, bool bUseFlyShoe = false, int nFlyShoeType = 0, int nChangeBindId = -1)
		: this(nSceneId, fPosX, fPosZ, nInstId)
	{
		MissionId = nTargetId;
		PosY = fPosY;
		// Any positive height makes a fly point. For example, fPosY 12.5 gives IsFlyPoint true,
		// while 0 or a negative value keeps it a ground point.
		IsFlyPoint = fPosY > 0f;
		IsUseFlyShoe = bUseFlyShoe;
		FlyShoeType = nFlyShoeType;
		ChangeBindId = nChangeBindId;
	}

	// 空中的点按给出的高度，地面的点落到地面上
	public Vector3 Position
	{
		get
		{
			if (IsFlyPoint)
			{
				return new Vector3(PosX, PosY, PosZ);
			}
			return ActiveScene.GetTerrainPosition(new Vector3(PosX, PosY, PosZ));
		}
	}

	/// <summary>
	/// Replaces the list rather than appending to it; an ID of 0 or below leaves the list empty.
	/// </summary>
	public void InitMonsterSearch(int nMonsterId)
	{
		LstMonsterIds.Clear();
		if (nMonsterId > 0)
		{
			LstMonsterIds.Add(nMonsterId);
		}
	}

	/// <summary>
	/// Copies the given IDs and drops any of 0 or below; duplicates are kept, and null leaves the
	/// list empty.
	/// </summary>
	public void InitMonsterSearch(List<int> lstMonsterIds)
	{
		LstMonsterIds.Clear();
		if (lstMonsterIds == null)
		{
			return;
		}
		for (int i = 0; i < lstMonsterIds.Count; i++)
		{
			if (lstMonsterIds[i] > 0)
			{
				LstMonsterIds.Add(lstMonsterIds[i]);
			}
		}
	}

	public void Clean()
	{
		SceneID = -1;
		InstId = -1;
		PosX = 0f;
		PosY = 0f;
		PosZ = 0f;
		IsFlyPoint = false;
		MissionId = -1;
		ChangeSenceType = 0;
		ChangeBindId = -1;
		IsUseFlyShoe = false;
		FlyShoeType = 0;
		LstMonsterIds.Clear();
	}
}
