/*
 * Builds and holds the points an auto path visits in order, and entry 0 is the current target.
 * Each Generate method clears both lists before filling the point list for one kind of travel.
 * IsReachPoint tests only entry 0, and IsFinish only checks that the list is empty. For that
 * reason, reached points must be removed from AutoSearchPosCache by its user.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Games.LogicObj;

/// <summary>
/// 自动寻路（AutoSearch）当前走的路：依次要到的点（AutoSearchPosCache，第一个是正在去的点）。
/// 地面走导航网格的拐点，没有导航数据时直线走向终点；飞行直线飞向终点；飞行公交按固定航线（BusConst.BusPos）。
/// 小地图画的地面路线记在 MiniMapLandCache。
/// </summary>
public class AutoSearchPath
{
	// 到了中间点的距离
	private const float ReachRange = 0.5f;

	private List<AutoSearchPoint> m_AutoSearchPosCache = new List<AutoSearchPoint>();
	public List<AutoSearchPoint> AutoSearchPosCache
	{
		get { return m_AutoSearchPosCache; }
	}

	// 小地图上画的地面路线
	private List<Vector3> m_MiniMapLandCache = new List<Vector3>();
	public List<Vector3> MiniMapLandCache
	{
		get { return m_MiniMapLandCache; }
	}

	// 到了终点的距离
	public float StopRangeCheck { get; set; }

	public void ResetPath()
	{
		m_AutoSearchPosCache.Clear();
		m_MiniMapLandCache.Clear();
	}

	// 地面寻路：同一场景沿导航网格的拐点走，别的场景先把终点记下（切场景后再寻路）
	public bool GenerateDetailPath(AutoSearchPoint endPoint)
	{
		// The old path is cleared even when endPoint is null, so a failed call leaves no path.
		ResetPath();
		if (endPoint == null)
		{
			return false;
		}
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		// If the end point is in another scene or there is no main player, only the end point is
		// queued, and the call still returns true.
		if (endPoint.SceneID != GameManager.gameManager.RunningScene || mainPlayer == null)
		{
			m_AutoSearchPosCache.Add(endPoint);
			return true;
		}
		NavMeshPath navPath = new NavMeshPath();
		// corners[0] is the start and the last corner is replaced by endPoint itself, so only the
		// middle corners are added. Example: 4 corners queue corners 1 and 2, then endPoint. A
		// failed calculation still queues endPoint, so the player heads straight for it.
		if (NavMesh.CalculatePath(mainPlayer.Position, endPoint.Position, NavMesh.AllAreas, navPath) && navPath.corners.Length > 0)
		{
			// 第一个拐点是起点本身
			for (int i = 1; i < navPath.corners.Length - 1; i++)
			{
				Vector3 corner = navPath.corners[i];
				// Corners keep only x and z; scene and instance come from endPoint.
				m_AutoSearchPosCache.Add(new AutoSearchPoint(endPoint.SceneID, corner.x, corner.z, endPoint.InstId));
			}
		}
		m_AutoSearchPosCache.Add(endPoint);
		return true;
	}

	// 飞行寻路：从起飞点直线飞向终点上空
	public bool GenerateFlyDetailPath(Vector3 startPosition, AutoSearchPoint endPoint)
	{
		ResetPath();
		if (endPoint == null || endPoint.SceneID != GameManager.gameManager.RunningScene)
		{
			return false;
		}
		// Example: starting at y 30 toward a ground point keeps y 30, while a fly point uses its
		// own PosY.
		float fHeight = endPoint.IsFlyPoint ? endPoint.PosY : startPosition.y;
		AutoSearchPoint flyPoint = new AutoSearchPoint(endPoint.SceneID, endPoint.PosX, endPoint.PosZ, endPoint.InstId, endPoint.MissionId, fHeight);
		flyPoint.IsFlyPoint = true;
		m_AutoSearchPosCache.Add(flyPoint);
		return true;
	}

	// 飞行公交：按航线上的点依次飞，从离起点最近的点开始
	public void GenerateFlyBusPath(int nBusIndex, Vector3 startPosition)
	{
		ResetPath();
		// A bad index leaves an empty path, so IsFinish is true at once.
		if (nBusIndex < 0 || nBusIndex >= BusConst.BusPos.Length)
		{
			return;
		}
		Vector3[] route = BusConst.BusPos[nBusIndex];
		int nStart = 0;
		float fMinDist = float.MaxValue;
		for (int i = 0; i < route.Length; i++)
		{
			// Uses 3D distance, so height counts. On a tie, the earlier point is kept.
			float fDist = Vector3.Distance(startPosition, route[i]);
			if (fDist < fMinDist)
			{
				fMinDist = fDist;
				nStart = i;
			}
		}
		int nSceneId = GameManager.gameManager.RunningScene;
		// Points before the nearest one are skipped. Example: nearest index 2 in a 5-point route
		// queues points 2, 3 and 4.
		for (int i = nStart; i < route.Length; i++)
		{
			// Bus points carry instance -1 and mission -1, and their y comes from the route.
			AutoSearchPoint busPoint = new AutoSearchPoint(nSceneId, route[i].x, route[i].z, -1, -1, route[i].y);
			busPoint.IsFlyPoint = true;
			m_AutoSearchPosCache.Add(busPoint);
		}
	}

	// 小地图路线：从正在去的点到终点
	public void GenerateMiniMapLandCache(AutoSearchPoint nextPoint)
	{
		m_MiniMapLandCache.Clear();
		if (nextPoint == null)
		{
			return;
		}
		// Starts with nextPoint, then adds every other ground point in list order, so fly points
		// never appear on the minimap.
		m_MiniMapLandCache.Add(nextPoint.Position);
		for (int i = 0; i < m_AutoSearchPosCache.Count; i++)
		{
			// This is a reference comparison, so only the same object as nextPoint is skipped.
			if (m_AutoSearchPosCache[i] != nextPoint && !m_AutoSearchPosCache[i].IsFlyPoint)
			{
				m_MiniMapLandCache.Add(m_AutoSearchPosCache[i].Position);
			}
		}
	}

	public bool IsFinish(Vector3 curPosition)
	{
		// The path counts as done only when every point has been removed.
		return m_AutoSearchPosCache.Count == 0;
	}

	// 到了正在去的点：最后一个点按停止距离，中间的点按平面距离
	public bool IsReachPoint(Vector3 curPosition)
	{
		if (m_AutoSearchPosCache.Count == 0)
		{
			return false;
		}
		AutoSearchPoint point = m_AutoSearchPosCache[0];
		// The final point uses the larger of StopRangeCheck and 0.5. Example: StopRangeCheck 3
		// gives 3, and 0 gives 0.5.
		float fRange = m_AutoSearchPosCache.Count == 1 ? Mathf.Max(StopRangeCheck, ReachRange) : ReachRange;
		if (point.IsFlyPoint)
		{
			return Vector3.Distance(curPosition, point.Position) <= fRange;
		}
		float dx = curPosition.x - point.PosX;
		float dz = curPosition.z - point.PosZ;
		// Ground points use squared x/z distance, so height is ignored. Example: dx 0.3 and dz 0.4
		// give 0.25, which is not above 0.25, so the point counts as reached.
		return dx * dx + dz * dz <= fRange * fRange;
	}
}
