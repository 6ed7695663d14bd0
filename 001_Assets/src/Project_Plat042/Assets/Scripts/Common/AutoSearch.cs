/*
 * Drives the main player's automatic travel to a target point, which may be in another scene, by
 * walking, riding a mount, flying, taking a fly shoe, riding a fly bus or boarding a team ship.
 * BuildPath and its variants validate the request, pick a move mode and fill the path's waypoint
 * cache. When the target is in another scene, they send a scene-change request and store the
 * request in m_SceneCached. Update is called every frame. It resumes a stored request once the
 * scene matches, steps through the waypoints, handles take-off and landing, and re-issues moves
 * when the player stalls. Stop or a finished path ends the search, and m_PathSearchDelegate then
 * fires.
 */
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Scene;
using Shark;
using UnityEngine;
using UnityEngine.AI;

public class AutoSearch
{
	/// <summary>
	/// Returns false when there is no main player or the player is flying but cannot act yet. Below
	/// VIP level 1 the player must also hold at least one of the checked item, otherwise a tip is
	/// shown and false is returned.
	/// </summary>
	public bool CheckUseShoeCondition()
	{
		if (ObjManager.Instance.MainPlayer == null)
		{
			return false;
		}
		if (ObjManager.Instance.MainPlayer.IsFlying && !ObjManager.Instance.MainPlayer.IsCanFlyOperate)
		{
			return false;
		}
		if (GameManager.gameManager.PlayerDataPool.VipLvl < 1)
		{
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500011) <= 0)
			{
				MessageTipManager.ShowTips(8546, new object[0]);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Called when manual control ends. If the player is on the ground and the navmesh has no route
	/// to the cached end point, this arms the fly check so that Update retries take-off.
	/// </summary>
	public void LeaveTempManual()
	{
		if (ObjManager.Instance.MainPlayer != null && !ObjManager.Instance.MainPlayer.IsFlying)
		{
			if (!this.CheckCanFindPathOnLand(this.m_EndPointCache.Position))
			{
				this.m_bIsNeedFlyCheck = true;
			}
		}
	}

	public AutoSearchPath Path
	{
		get
		{
			return this.m_Path;
		}
	}

	/// <summary>
	/// Setting the range also pushes it into the current path's StopRangeCheck, so both always use
	/// the same value.
	/// </summary>
	public float StopRange
	{
		get
		{
			return this.m_fStopRange;
		}
		set
		{
			this.m_fStopRange = value;
			if (this.m_Path != null)
			{
				this.m_Path.StopRangeCheck = value;
			}
		}
	}

	public int SceneDelegateParam { get; set; }

	/// <summary>
	/// Setting a callback while the cached end point's scene is already running invokes it at once
	/// and drops it. BuildPath clears m_SceneDelegate, so callers must assign this after BuildPath,
	/// or the assignment is lost.
	/// </summary>
	public AutoSearch.SceneDelegate OnArriveScene
	{
		get
		{
			return this.m_SceneDelegate;
		}
		set
		{
			this.m_SceneDelegate = value;
			if (this.m_SceneDelegate != null && this.m_EndPointCache.SceneID == GameManager.gameManager.RunningScene)
			{
				this.m_SceneDelegate(this.SceneDelegateParam);
				this.m_SceneDelegate = null;
			}
		}
	}

	/// <summary>
	/// While true, Update returns early. It is cleared only by OnTakeOff, OnLand,
	/// ChangeFlyStateFailed, Stop or ClearData.
	/// </summary>
	private bool bTakeOffOrLand
	{
		get
		{
			return this.m_bIsTakeOffOrLand;
		}
		set
		{
			this.m_bIsTakeOffOrLand = value;
		}
	}

	/// <summary>
	/// SceneChangeCached is a struct, so this getter returns a copy. Changes must be written back
	/// through the setter to take effect.
	/// </summary>
	public AutoSearch.SceneChangeCached SceneCached
	{
		get
		{
			return this.m_SceneCached;
		}
		set
		{
			this.m_SceneCached = value;
		}
	}

	public AutoSearch.SceneChangeCached TeamShipCached
	{
		get
		{
			return this.m_TeamShipCached;
		}
		set
		{
			this.m_TeamShipCached = value;
		}
	}

	/// <summary>
	/// True when the player has moved less than 1 unit on the XZ plane since the last BeginWalkMove
	/// stored m_PositionCache. Update uses this to detect a stalled walk.
	/// </summary>
	private bool IsNoPosChange
	{
		get
		{
			Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
			return mainPlayer != null && MyUtility.GetDistance2D(mainPlayer.Position, this.m_PositionCache) < 1f;
		}
	}

	public void Update()
	{
		// Nothing advances while the camera is locked or network messages are held back. Waypoint
		// progress therefore pauses instead of being skipped.
		if (CameraLogic.Instance && CameraLogic.Instance.GetBIsLock())
		{
			return;
		}
		if (!Shark.NetworkSystem.Instance.CanProcessMsg)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
		if (mainPlayer != null && !mainPlayer.m_IsChangeScene)
		{
			if (mainPlayer.UpdatePickUp())
			{
				return;
			}
			if (mainPlayer.IsTempManualModel)
			{
				return;
			}
			// A non-null endPoint means a cross-scene request is waiting. It is rebuilt with its
			// original options once the running scene matches the target.
			if (this.m_SceneCached.endPoint != null)
			{
				if (this.m_SceneCached.endPoint.SceneID == GameManager.gameManager.RunningScene)
				{
					this.BuildPathInline(this.m_SceneCached.endPoint, this.m_SceneCached.IsUseMount, this.m_SceneCached.isUseFlyPath, this.m_SceneCached.stopRange, this.m_SceneCached.pathSearchDelegate, this.m_SceneCached.delParam);
					this.m_SceneCached.CleanUp();
					// The scene callback is fired only after the path has been rebuilt in the new
					// scene. Assigning null afterwards through the setter does not re-invoke it.
					if (this.OnArriveScene != null)
					{
						this.OnArriveScene(this.SceneDelegateParam);
						this.OnArriveScene = null;
					}
				}
				else
				{
					// This flag is set when BuildPath was called from inside a copy scene. The
					// change-scene request is sent only once the player is no longer in a copy
					// scene, and the flag is then cleared so the request goes out once.
					if (this.m_bIsReqChangeSceneAfterCopy)
					{
						if (ObjManager.Instance.MainPlayer.GetCurrentSceneType() != GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
						{
							CG_AutoSearchChangeScene cg_AutoSearchChangeScene = new CG_AutoSearchChangeScene();
							cg_AutoSearchChangeScene.SceneId = this.m_SceneCached.endPoint.SceneID;
							cg_AutoSearchChangeScene.ChangeType = this.m_SceneCached.endPoint.ChangeSenceType;
							cg_AutoSearchChangeScene.ChangeBindId = this.m_SceneCached.endPoint.ChangeBindId;
							cg_AutoSearchChangeScene.UseFlyShoe = this.m_SceneCached.endPoint.IsUseFlyShoe;
							ObjManager.Instance.MainPlayer.ChangeScene(cg_AutoSearchChangeScene);
							this.m_bIsReqChangeSceneAfterCopy = false;
						}
					}
					return;
				}
			}
		}
		else
		{
			return;
		}
		if (!this.m_bIsAutoSearching)
		{
			return;
		}
		if (this.bTakeOffOrLand)
		{
			return;
		}
		// The fly check is armed when a fly route was wanted but take-off failed or was not
		// possible. While on the ground and more than 40 units from the target, take-off is
		// retried every m_fCheckInterval. Within 40 units the check is dropped and walking
		// continues.
		if (this.m_bIsNeedFlyCheck)
		{
			if (this.m_EndPointCache.SceneID == GameManager.gameManager.RunningScene)
			{
				if (!mainPlayer.IsFlying)
				{
					if (MyUtility.GetDistance2D(mainPlayer.ObjTransform.position, this.m_EndPointCache.Position) > 40f && this.m_bIsNeedFlyCheck)
					{
						this.m_fDelay += Time.deltaTime;
						if (this.m_fDelay > this.m_fCheckInterval)
						{
							this.m_fDelay = 0f;
							this.CheckToTakeOff();
						}
					}
					else
					{
						this.m_bIsNeedFlyCheck = false;
					}
				}
			}
		}
		// Requests speed-up automatically once fly-moving with full wing power, unless a speed-up
		// is already on or requested, or a fancy flight is playing.
		if (mainPlayer.IsFlying && mainPlayer.IsFlyMoving && !mainPlayer.IsSpeedup && !mainPlayer.IsSpeedupRequest && mainPlayer.CurWingPower >= mainPlayer.MaxWingPower && !mainPlayer.bFancyFlying)
		{
			mainPlayer.SetSpeedUp(true);
		}
		// Has three outcomes. If waypoints remain, the next point is taken when the current one is
		// reached. If the path ended in the air but the target is a ground point, the player lands
		// first and OnLand builds the ground path. Otherwise the search ends through
		// OnPathSearchFinish.
		if (!this.m_Path.IsFinish(mainPlayer.ObjTransform.position))
		{
			if (this.m_Path.IsReachPoint(mainPlayer.ObjTransform.position))
			{
				this.GotoNextPoint();
			}
		}
		else if (mainPlayer.IsFlying && !this.m_EndPointCache.IsFlyPoint)
		{
			if (mainPlayer.IsCanLand)
			{
				this.bTakeOffOrLand = true;
				CameraLogic.Instance.StopAutoPathingCamera();
				mainPlayer.Land(new Obj_OtherPlayer.FlyDelegate(this.OnLand));
			}
			else
			{
				LogModule.WarningLog("can not land.", new object[0]);
			}
		}
		else
		{
			this.OnPathSearchFinish();
		}
		// This is the periodic retry. Each time the accumulated time passes 0.5 s (about 26 frames
		// at 0.02 s each), the fly move is re-issued if the player is not fly-moving. On the
		// ground, the walk move is re-issued if the player is idle or has stayed within 1 unit.
		this.m_fDelay += Time.deltaTime;
		if (this.m_fDelay != -1f)
		{
			if (this.m_fDelay > this.m_fCheckInterval)
			{
				this.m_fDelay = 0f;
				if (mainPlayer.IsFlying)
				{
					if (!mainPlayer.IsFlyMoving)
					{
						this.BeginFlyMove();
					}
				}
				else if (!mainPlayer.IsMoving || this.IsNoPosChange)
				{
					this.BeginWalkMove();
				}
			}
		}
		// The monster scan runs only on the ground, inside a copy scene, and only for end points
		// that listed monster ids.
		if (!ObjManager.Instance.MainPlayer.IsFlying)
		{
			if (this.m_bIsSearchMonster)
			{
				if (GameManager.Instance.IsInCopyScene)
				{
					this.SearchMonster();
				}
			}
		}
	}

	/// <summary>
	/// Each id is handled by its value. -1 ends the scan, 0 means any monster in the scene, and any
	/// other value is a role base id. The search stops and the callback fires only when the found
	/// character is an Obj_NPC. m_LstCareMonsters refers to the end point's own list, so Stop's
	/// Clear empties that list and the loop ends because Count drops to 0.
	/// </summary>
	private void SearchMonster()
	{
		if (this.m_LstCareMonsters != null)
		{
			if (this.m_LstCareMonsters.Count > 0)
			{
				for (int i = 0; i < this.m_LstCareMonsters.Count; i++)
				{
					int roleBaseId = this.m_LstCareMonsters[i];
					if (roleBaseId == -1)
					{
						break;
					}
					Obj_Character obj_Character = null;
					if (roleBaseId == 0)
					{
						obj_Character = ObjManager.Instance.FindMonsterInScene(true);
					}
					else
					{
						obj_Character = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(roleBaseId, true);
					}
					if (obj_Character != null)
					{
						if (obj_Character is Obj_NPC)
						{
							this.Stop();
							ObjManager.Instance.MainPlayer.OnSelectTarget(obj_Character, true);
							if (this.m_PathSearchDelegate != null)
							{
								this.m_PathSearchDelegate(this.m_delParam);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// A fly path is generated from the current XZ at take-off height before take-off is requested.
	/// Any failure leaves the ground path in place. On success, Update is paused until OnTakeOff or
	/// ChangeFlyStateFailed runs, and mounting is turned off.
	/// </summary>
	private bool CheckToTakeOff()
	{
		Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
		if (mainPlayer == null)
		{
			return false;
		}
		// Any BloodAwakenId of 0 or more blocks take-off.
		if (mainPlayer.BloodAwakenId >= 0)
		{
			return false;
		}
		if (mainPlayer.IsCanOperate_Move())
		{
			if (mainPlayer.IsCanTakeOff())
			{
				Vector3 startPosition = new Vector3(mainPlayer.ObjTransform.position.x, mainPlayer.GetTakeOffHeight(), mainPlayer.ObjTransform.position.z);
				if (this.m_Path.GenerateFlyDetailPath(startPosition, this.m_EndPointCache))
				{
					this.bTakeOffOrLand = true;
					CameraLogic.Instance.StopAutoPathingCamera();
					mainPlayer.TakeOff(new Obj_OtherPlayer.FlyDelegate(this.OnTakeOff));
					this.m_bIsNeedFlyCheck = false;
					this.m_bIsUseMount = false;
					return true;
				}
				LogModule.WarningLog("fly path finding failed.", new object[0]);
			}
		}
		return false;
	}

	/// <summary>
	/// Called when a take-off or landing request fails. It un-pauses Update and re-arms the fly
	/// check, so take-off is retried after the next interval.
	/// </summary>
	public void ChangeFlyStateFailed()
	{
		if (this.bTakeOffOrLand)
		{
			this.bTakeOffOrLand = false;
			this.m_bIsNeedFlyCheck = true;
		}
	}

	private void OnTakeOff()
	{
		this.bTakeOffOrLand = false;
		StartCoroutineManager.inst.StartCoroutine(this.StartBeginMove());
	}

	/// <summary>
	/// The waypoints cached in the air are discarded and a ground path to the same end point is
	/// generated. If that fails, a tip is shown and the search stays active without waypoints.
	/// </summary>
	private void OnLand()
	{
		this.bTakeOffOrLand = false;
		this.m_Path.AutoSearchPosCache.Clear();
		if (this.m_Path.GenerateDetailPath(this.m_EndPointCache))
		{
			StartCoroutineManager.inst.StartCoroutine(this.StartBeginMove());
		}
		else
		{
			LogModule.WarningLog("path finding failed.", new object[0]);
			MessageTipManager.ShowTips(11207, new object[0]);
		}
	}

	/// <summary>
	/// Rebuilds the air path from the current position at take-off height. If no air path exists,
	/// the player lands, and OnLand builds a ground path. If landing is also impossible, the search
	/// stops.
	/// </summary>
	public void OnFlyStateChange()
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			Vector3 startPosition = new Vector3(mainPlayer.ObjTransform.position.x, mainPlayer.GetTakeOffHeight(), mainPlayer.ObjTransform.position.z);
			if (!this.m_Path.GenerateFlyDetailPath(startPosition, this.m_EndPointCache))
			{
				if (mainPlayer.IsCanLand)
				{
					this.bTakeOffOrLand = true;
					mainPlayer.Land(new Obj_OtherPlayer.FlyDelegate(this.OnLand));
				}
				else
				{
					LogModule.WarningLog("cant land" + startPosition, new object[0]);
					this.Stop();
				}
			}
		}
	}

	/// <summary>
	/// While flying, the player is snapped to the first remaining waypoint before stopping. Stop
	/// does not clear m_PathSearchDelegate or m_delParam, so the completion callback still receives
	/// them.
	/// </summary>
	private void OnPathSearchFinish()
	{
		if (this.m_Path.AutoSearchPosCache.Count > 0)
		{
			if (ObjManager.Instance.MainPlayer.IsFlying)
			{
				ObjManager.Instance.MainPlayer.ObjTransform.position = this.m_Path.AutoSearchPosCache[0].Position;
			}
		}
		this.Stop();
		if (this.m_PathSearchDelegate != null)
		{
			this.m_PathSearchDelegate(this.m_delParam);
		}
	}

	/// <summary>
	/// Returns true only when a path in the current scene was built. Every cross-scene,
	/// fly-shoe-request or rejected case returns false, even when a scene change was sent.
	/// </summary>
	public bool BuildPath(AutoSearchPoint endPoint, bool isUseMount, bool isUseFlyPath, float stopRange = 0f, AutoSearch.PathSearchDelegate pathSearchDelegate = null, params object[] delParam)
	{
		Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
		bool result;
		if (mainPlayer == null)
		{
			result = false;
		}
		else if (mainPlayer.IsDie())
		{
			result = false;
		}
		else if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans)
		{
			result = false;
		}
		else if (mainPlayer.IsInTeamShipCanNotMove())
		{
			result = false;
		}
		else
		{
			// All pending state from earlier requests (path, scene callback, both caches,
			// copy-scene flag) is reset before the new target is handled.
			this.m_EndPointCache = endPoint;
			this.m_Path.ResetPath();
			this.m_SceneDelegate = null;
			this.SceneDelegateParam = 0;
			this.m_SceneCached.CleanUp();
			this.CleanTeamShipCache();
			this.m_bIsReqChangeSceneAfterCopy = false;
			if (endPoint.SceneID == GameManager.gameManager.RunningScene)
			{
				if (endPoint.IsUseFlyShoe)
				{
					// The walk-instead-of-shoe threshold is 3 for VIPs and 20 otherwise. Example:
					// a non-VIP 15 units away walks and sees a tip, while one 25 units away sends
					// a fly shoe request. If no complete land route exists, CalcSearchDistance
					// returns 40, which is above both thresholds, so the shoe is requested.
					bool flag = GameManager.gameManager.PlayerDataPool.VipLvl > 0;
					int num = (!flag) ? SHOE_PATHFIND_LIMIT : SHOE_PATHFIND_VIPLIMIT;
					if (this.CalcSearchDistance(endPoint.Position) < (float)num)
					{
						if (!flag)
						{
							MessageTipManager.ShowTips(8547, new object[0]);
						}
						result = this.BuildPathInline(endPoint, isUseMount, isUseFlyPath, stopRange, pathSearchDelegate, delParam);
					}
					else
					{
						CG_UseFlyShoe_Ask cg_UseFlyShoe_Ask = new CG_UseFlyShoe_Ask();
						cg_UseFlyShoe_Ask.Type = endPoint.FlyShoeType;
						cg_UseFlyShoe_Ask.BindId = endPoint.ChangeBindId;
						Shark.NetworkSystem.Instance.SendMessage(cg_UseFlyShoe_Ask);
						result = false;
					}
				}
				else
				{
					result = this.BuildPathInline(endPoint, isUseMount, isUseFlyPath, stopRange, pathSearchDelegate, delParam);
				}
			}
			else
			{
				// Inside a copy scene the request is only stored. Update sends the scene change
				// after the player leaves the copy scene, and rebuilds the path on arrival.
				if (ObjManager.Instance.MainPlayer.GetCurrentSceneType() == GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
				{
					this.m_bIsReqChangeSceneAfterCopy = true;
					this.m_SceneCached.endPoint = endPoint;
					this.m_SceneCached.isUseFlyPath = isUseFlyPath;
					this.m_SceneCached.IsUseMount = isUseMount;
					this.m_SceneCached.stopRange = stopRange;
					this.m_SceneCached.pathSearchDelegate = pathSearchDelegate;
					this.m_SceneCached.delParam = delParam;
					result = false;
				}
				else if (ObjManager.Instance.MainPlayer.IsCanTransmit(endPoint.SceneID))
				{
					CG_AutoSearchChangeScene cg_AutoSearchChangeScene = new CG_AutoSearchChangeScene();
					cg_AutoSearchChangeScene.SceneId = endPoint.SceneID;
					cg_AutoSearchChangeScene.ChangeType = endPoint.ChangeSenceType;
					cg_AutoSearchChangeScene.ChangeBindId = endPoint.ChangeBindId;
					cg_AutoSearchChangeScene.UseFlyShoe = endPoint.IsUseFlyShoe;
					cg_AutoSearchChangeScene.ShoeType = endPoint.FlyShoeType;
					cg_AutoSearchChangeScene.InstId = endPoint.InstId;
					ObjManager.Instance.MainPlayer.ChangeScene(cg_AutoSearchChangeScene);
					this.m_SceneCached.endPoint = endPoint;
					this.m_SceneCached.isUseFlyPath = isUseFlyPath;
					this.m_SceneCached.IsUseMount = isUseMount;
					this.m_SceneCached.stopRange = stopRange;
					this.m_SceneCached.pathSearchDelegate = pathSearchDelegate;
					this.m_SceneCached.delParam = delParam;
					result = false;
				}
				else
				{
					result = false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// A non-leader with bNeedFollowTeamLeader only requests to follow the leader and returns true.
	/// A leader stores the target in m_TeamShipCached (air route, no mount) and requests the ship.
	/// If already aboard, the leader continues travel at once through
	/// BoardTeamShipFinishAutpSearch. Every other outcome returns false.
	/// </summary>
	public bool BuildTeamShipPath(AutoSearchPoint endPoint, bool bNeedFollowTeamLeader, float stopRange = 0f, AutoSearch.PathSearchDelegate pathSearchDelegate = null, params object[] delParam)
	{
		this.CleanTeamShipCache();
		this.m_SceneCached.CleanUp();
		Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
		bool result;
		if (mainPlayer == null)
		{
			result = false;
		}
		else if (!mainPlayer.IsInTeam())
		{
			result = false;
		}
		else if (mainPlayer.IsDie())
		{
			result = false;
		}
		else if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans)
		{
			result = false;
		}
		else
		{
			this.m_EndPointCache = endPoint;
			this.m_Path.ResetPath();
			if (bNeedFollowTeamLeader)
			{
				if (!mainPlayer.IsTeamLeader())
				{
					if (mainPlayer.CanFollowLeader())
					{
						GameManager.gameManager.TeamManager.RequestTeamFollow();
					}
					result = true;
					return result;
				}
			}
			if (mainPlayer.IsTeamLeader())
			{
				this.m_TeamShipCached.endPoint = endPoint;
				this.m_TeamShipCached.isUseFlyPath = true;
				this.m_TeamShipCached.IsUseMount = false;
				this.m_TeamShipCached.stopRange = stopRange;
				this.m_TeamShipCached.pathSearchDelegate = pathSearchDelegate;
				this.m_TeamShipCached.delParam = delParam;
				this.m_fRequestTeamShip = Time.time;
				if (mainPlayer.IsInTeamShip())
				{
					this.StartTeamShip();
					this.BoardTeamShipFinishAutpSearch(this.m_TeamShipCached);
					this.CleanTeamShipCache();
				}
				else
				{
					this.StartTeamShip();
				}
			}
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Continues travel after boarding. For another scene it requests the change and copies the
	/// options into m_SceneCached, so Update finishes the path on arrival, and does nothing if
	/// transmission is not allowed. For the current scene the path is built directly.
	/// </summary>
	public void BoardTeamShipFinishAutpSearch(AutoSearch.SceneChangeCached vCached)
	{
		if (vCached.endPoint.SceneID != GameManager.gameManager.RunningScene)
		{
			if (ObjManager.Instance.MainPlayer.IsCanTransmit(vCached.endPoint.SceneID))
			{
				CG_AutoSearchChangeScene cg_AutoSearchChangeScene = new CG_AutoSearchChangeScene();
				cg_AutoSearchChangeScene.SceneId = vCached.endPoint.SceneID;
				cg_AutoSearchChangeScene.ChangeType = vCached.endPoint.ChangeSenceType;
				cg_AutoSearchChangeScene.ChangeBindId = vCached.endPoint.ChangeBindId;
				ObjManager.Instance.MainPlayer.ChangeScene(cg_AutoSearchChangeScene);
				this.m_SceneCached.endPoint = vCached.endPoint;
				this.m_SceneCached.isUseFlyPath = vCached.isUseFlyPath;
				this.m_SceneCached.IsUseMount = vCached.IsUseMount;
				this.m_SceneCached.stopRange = vCached.stopRange;
				this.m_SceneCached.pathSearchDelegate = vCached.pathSearchDelegate;
				this.m_SceneCached.delParam = vCached.delParam;
			}
		}
		else
		{
			this.BuildPathInline(vCached.endPoint, vCached.IsUseMount, vCached.isUseFlyPath, vCached.stopRange, vCached.pathSearchDelegate, vCached.delParam);
		}
	}

	/// <summary>
	/// This is the shared path builder, used when the target is in the running scene. Any other
	/// scene counts as a failure, which stops the search.
	/// </summary>
	public bool BuildPathInline(AutoSearchPoint endPoint, bool isUseMount, bool isUseFlyPath, float stopRange = 0f, AutoSearch.PathSearchDelegate pathSearchDelegate = null, object[] delParam = null)
	{
		Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
		bool isPathOk = true;
		this.m_bIsUseMount = false;
		// The delay is set to -1, and StartBeginMove later sets it to 0 before walking, so the
		// periodic retry in Update counts from the moment walking can begin.
		this.m_fDelay = -1f;
		if (endPoint.LstMonsterIds.Count > 0)
		{
			this.m_bIsSearchMonster = true;
			this.m_LstCareMonsters = endPoint.LstMonsterIds;
		}
		if (GameManager.gameManager.RunningScene == endPoint.SceneID)
		{
			if (mainPlayer.IsFlying)
			{
				isPathOk = this.m_Path.GenerateFlyDetailPath(mainPlayer.ObjTransform.position, endPoint);
			}
			else
			{
				isPathOk = this.ChoiceMoveMode(isUseFlyPath, isUseMount, endPoint);
			}
			if (isPathOk)
			{
				GfxLogicBrige.Instance.IsAutocombat = true;
				this.IsAutoSearching = true;
			}
		}
		else
		{
			isPathOk = false;
		}
		if (isPathOk)
		{
			this.m_PathSearchDelegate = pathSearchDelegate;
			this.m_delParam = delParam;
			this.StopRange = stopRange;
			// If the player is already on the ground within stopRange + 0.5 on XZ, the search
			// finishes at once. Example: stopRange 2 and distance 2.3 is below 2.5, so it
			// finishes. In the air this applies only to fly points and uses the full 3D distance.
			Vector3 a = new Vector3(mainPlayer.Position.x, 0f, mainPlayer.Position.z);
			if (!mainPlayer.IsFlying && MyUtility.GetDistance2D(a, new Vector3((float)endPoint.PosX, 0f, (float)endPoint.PosZ)) < this.m_fStopRange + 0.5f)
			{
				this.OnPathSearchFinish();
			}
			else if (mainPlayer.IsFlying && endPoint.IsFlyPoint && Vector3.Distance(mainPlayer.Position, endPoint.Position) < this.m_fStopRange + 0.5f)
			{
				this.m_Path.AutoSearchPosCache.Clear();
				this.OnPathSearchFinish();
			}
			else
			{
				Obj_MainPlayer instance = ObjManager.GetInstance().MainPlayer;
				if (instance != null)
				{
					// Before moving, pending auto-combat and current combat are interrupted and
					// temporary manual mode is left, so they do not compete with the path
					// movement.
					instance.BreakWillEnterAutoCombat();
					instance.OnPlayerOptMove();
					instance.BreakCombatToPathSearch();
					if (instance.IsTempManualModel)
					{
						instance.LeaveTempManualModel(true);
					}
					StartCoroutineManager.inst.StartCoroutine(this.StartBeginMove());
				}
			}
			return true;
		}
		LogModule.WarningLog("path finding failed.", new object[0]);
		this.Stop();
		if (ObjManager.Instance.MainPlayer.IsFlying)
		{
			MessageTipManager.ShowTips(11207, new object[0]);
		}
		return false;
	}

	/// <summary>
	/// The rules run in order and later ones override earlier ones. A short land route (below 40)
	/// turns flying off, then a fly-point target or a missing land route turns it on, then
	/// inability to fly or, on the ground, scene class 600 turns it off. Example: wanted flying,
	/// land distance 25, target is a fly point, player cannot fly, so the player walks. The
	/// distance checks read m_EndPointCache, while the land-route check and path generation use
	/// endPoint.
	/// </summary>
	private bool ChoiceMoveMode(bool isUseFlyPath, bool isUseMount, AutoSearchPoint endPoint)
	{
		bool result = true;
		if (isUseFlyPath)
		{
			if (this.CalcSearchDistanceOnLand(this.m_EndPointCache.Position) < 40f)
			{
				isUseFlyPath = false;
			}
		}
		if (this.m_EndPointCache.IsFlyPoint)
		{
			isUseFlyPath = true;
		}
		if (!this.CheckCanFindPathOnLand(endPoint.Position))
		{
			isUseFlyPath = true;
		}
		if (!ObjManager.Instance.MainPlayer.IsCanFly())
		{
			isUseFlyPath = false;
		}
		if (!ObjManager.Instance.MainPlayer.IsFlying)
		{
			if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
			{
				isUseFlyPath = false;
			}
		}
		if (!isUseFlyPath)
		{
			if (isUseMount)
			{
				if (!ObjManager.Instance.MainPlayer.IsCanMount())
				{
					isUseMount = false;
				}
				// Mounting is skipped when the player cannot mount or the land route is shorter
				// than 10 units.
				if (this.CalcSearchDistanceOnLand(this.m_EndPointCache.Position) < 10f)
				{
					isUseMount = false;
				}
			}
		}
		this.m_bIsUseMount = isUseMount;
		this.m_bIsNeedFlyCheck = false;
		if (isUseFlyPath)
		{
			// If take-off cannot start, the ground path is used instead. The fly check and mount
			// are enabled so Update keeps trying to take off while walking.
			if (!this.CheckToTakeOff())
			{
				result = this.m_Path.GenerateDetailPath(endPoint);
				this.m_bIsNeedFlyCheck = true;
				this.m_bIsUseMount = true;
				if (!result && ObjManager.Instance.MainPlayer.BloodAwakenId > 0)
				{
					MessageTipManager.ShowTips(3422, new object[0]);
				}
			}
		}
		else
		{
			result = this.m_Path.GenerateDetailPath(endPoint);
		}
		return result;
	}

	/// <summary>
	/// The fly bus uses a fixed stop range of 2 and a camera rotate value that StopFlyBus restores
	/// to 25. A grounded player takes off first, and OnTakeOff starts the move. The same
	/// already-arrived shortcut as BuildPathInline applies.
	/// </summary>
	public void BuildFlyBus(int nBusIndex, AutoSearchPoint endPoint, AutoSearch.PathSearchDelegate pathSearchDelegate = null, params object[] delParam)
	{
		Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
		if (mainPlayer != null)
		{
			this.m_fDelay = -1f;
			this.IsAutoSearching = true;
			GfxLogicBrige.Instance.IsAutocombat = true;
			this.m_nFlyBusId = nBusIndex;
			this.m_PathSearchDelegate = pathSearchDelegate;
			this.m_delParam = delParam;
			this.StopRange = 2f;
			CameraLogic.Instance.m_RotateOutValue = 0.1f;
			this.m_EndPointCache = endPoint;
			Vector3 a = new Vector3(mainPlayer.Position.x, 0f, mainPlayer.Position.z);
			if (!mainPlayer.IsFlying && MyUtility.GetDistance2D(a, new Vector3((float)endPoint.PosX, 0f, (float)endPoint.PosZ)) < this.m_fStopRange + 0.5f)
			{
				this.OnPathSearchFinish();
			}
			else if (mainPlayer.IsFlying && endPoint.IsFlyPoint && Vector3.Distance(mainPlayer.Position, endPoint.Position) < this.m_fStopRange + 0.5f)
			{
				this.m_Path.AutoSearchPosCache.Clear();
				this.OnPathSearchFinish();
			}
			else
			{
				UIManager.Instance().OnChangeScene();
				this.m_Path.GenerateFlyBusPath(nBusIndex, mainPlayer.Position);
				ObjManager.GetInstance().MainPlayer.BreakWillEnterAutoCombat();
				ObjManager.Instance.MainPlayer.OnPlayerOptMove();
				if (mainPlayer.IsFlying)
				{
					StartCoroutineManager.inst.StartCoroutine(this.StartBeginMove());
				}
				else
				{
					mainPlayer.TakeOff(new Obj_OtherPlayer.FlyDelegate(this.OnTakeOff));
				}
			}
		}
	}

	/// <summary>
	/// Setting the bus id to -1 makes IsInBus false, so GotoNextPoint snaps in flight again and
	/// BeginFlyMove uses the delayed camera again.
	/// </summary>
	public void StopFlyBus()
	{
		UIManager.ShowMainUI();
		CameraLogic.Instance.m_RotateOutValue = 25f;
		this.m_nFlyBusId = -1;
	}

	/// <summary>
	/// Gives the straight XZ distance while flying, the navmesh route length on the ground, and 0
	/// without a main player.
	/// </summary>
	private float CalcSearchDistance(Vector3 destPos)
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		float result;
		if (mainPlayer != null)
		{
			if (mainPlayer.IsFlying)
			{
				result = MyUtility.GetDistance2D(mainPlayer.Position, destPos);
			}
			else
			{
				result = this.CalcSearchDistanceOnLand(destPos);
			}
		}
		else
		{
			result = 0f;
		}
		return result;
	}

	/// <summary>
	/// The route length is the sum of XZ distances between consecutive corners. Example: corners
	/// (0,0), (3,4) and (3,10) give 5 + 6 = 11. The agent is enabled only for the calculation and
	/// then restored. An incomplete or empty route returns 40.
	/// </summary>
	private float CalcSearchDistanceOnLand(Vector3 destPos)
	{
		NavMeshPath navMeshPath = new NavMeshPath();
		NavMeshAgent navAgent = ObjManager.Instance.MainPlayer.NavAgent;
		navAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
		float distance = 0f;
		float result;
		if (navAgent)
		{
			bool enabled = navAgent.enabled;
			if (!navAgent.enabled)
			{
				navAgent.enabled = true;
			}
			navAgent.CalculatePath(ActiveScene.GetTerrainPosition(destPos), navMeshPath);
			if (navMeshPath.status == NavMeshPathStatus.PathComplete)
			{
				if (navMeshPath.corners.Length != 0)
				{
					for (int i = 0; i < navMeshPath.corners.Length - 1; i++)
					{
						distance += MyUtility.GetDistance2D(navMeshPath.corners[i], navMeshPath.corners[i + 1]);
					}
					navAgent.enabled = enabled;
					return distance;
				}
			}
			navAgent.enabled = enabled;
			result = 40f;
		}
		else
		{
			result = 0f;
		}
		return result;
	}

	/// <summary>
	/// Uses the same temporary enable as above. True only for a complete navmesh route with at
	/// least one corner.
	/// </summary>
	private bool CheckCanFindPathOnLand(Vector3 destPos)
	{
		NavMeshPath navMeshPath = new NavMeshPath();
		NavMeshAgent navAgent = ObjManager.Instance.MainPlayer.NavAgent;
		navAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
		bool result;
		if (navAgent)
		{
			bool enabled = navAgent.enabled;
			if (!navAgent.enabled)
			{
				navAgent.enabled = true;
				LogModule.ErrorLog("nav mesdwh enable false", new object[0]);
			}
			navAgent.CalculatePath(ActiveScene.GetTerrainPosition(destPos), navMeshPath);
			navAgent.enabled = enabled;
			result = (navMeshPath.status == NavMeshPathStatus.PathComplete && navMeshPath.corners.Length != 0);
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// In flight, outside a bus, the player is snapped onto the reached waypoint, so errors cannot
	/// build up between legs. The head of the cache is then removed and the next leg is started.
	/// </summary>
	private void GotoNextPoint()
	{
		if (ObjManager.Instance.MainPlayer.IsFlying && !this.IsInBus)
		{
			ObjManager.Instance.MainPlayer.ObjTransform.position = this.m_Path.AutoSearchPosCache[0].Position;
		}
		this.m_Path.AutoSearchPosCache.RemoveAt(0);
		StartCoroutineManager.inst.StartCoroutine(this.StartBeginMove());
	}

	public bool IsInBus
	{
		get
		{
			return this.m_nFlyBusId != -1;
		}
	}

	/// <summary>
	/// Waits, one frame at a time, until the player can act in the current move state before
	/// issuing the move. In flight it also checks after the wait that the search was not stopped
	/// meanwhile.
	/// </summary>
	private IEnumerator StartBeginMove()
	{
		if (ObjManager.Instance.MainPlayer == null)
		{
			yield break;
		}
		if (ObjManager.Instance.MainPlayer.IsFlying)
		{
			while (!ObjManager.Instance.MainPlayer.IsCanFlyOperate)
			{
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
			if (!this.IsAutoSearching)
			{
				yield break;
			}
			this.BeginFlyMove();
		}
		else
		{
			while (!ObjManager.Instance.MainPlayer.IsCanOperate_Move())
			{
				yield return new WaitForEndOfFrame();
			}
			// Resets the retry timer, so the periodic re-issue in Update starts counting from now.
			this.m_fDelay = 0f;
			if (this.IsAutoSearching)
			{
				this.BeginWalkMove();
			}
		}
		yield break;
	}

	/// <summary>
	/// Waits until riding is possible, then asks to mount only if the search is still active.
	/// </summary>
	private IEnumerator StartRide()
	{
		yield return new WaitForEndOfFrame();
		while (!ObjManager.Instance.MainPlayer.CanRideMount(false))
		{
			yield return new WaitForEndOfFrame();
		}
		if (this.IsAutoSearching)
		{
			ObjManager.Instance.MainPlayer.AskRideMount(true);
		}
		yield break;
	}

	/// <summary>
	/// Sends a board request with auto-accept only when a ship is selected (id above 0) and the
	/// player is not combat-limited.
	/// </summary>
	private bool StartTeamShip()
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		bool result;
		if (mainPlayer == null)
		{
			result = false;
		}
		else if (GameManager.gameManager.PlayerDataPool.TeamShipData.SelectedId <= 0)
		{
			result = false;
		}
		else if (mainPlayer.IsCombatLimit)
		{
			result = false;
		}
		else
		{
			CG_RequestTeamShip_Ask cg_RequestTeamShip_Ask = new CG_RequestTeamShip_Ask();
			cg_RequestTeamShip_Ask.IsBoard = true;
			cg_RequestTeamShip_Ask.IsAutoAccept = true;
			Shark.NetworkSystem.Instance.SendMessage(cg_RequestTeamShip_Ask);
			this.m_fRequestTeamShip = Time.time + 1f;
			result = true;
		}
		return result;
	}

	public void CleanTeamShipCache()
	{
		this.m_TeamShipCached.CleanUp();
		this.m_fRequestTeamShip = -1f;
	}

	/// <summary>
	/// Flies toward the first remaining waypoint and passes the last waypoint as the final
	/// destination.
	/// </summary>
	private void BeginFlyMove()
	{
		if (this.IsCanBeginMove())
		{
			if (ObjManager.GetInstance().MainPlayer.IsFlying)
			{
				if (ObjManager.GetInstance().MainPlayer.IsCanFlyOperate)
				{
					Vector3 hitPos = this.m_Path.AutoSearchPosCache[this.m_Path.AutoSearchPosCache.Count - 1].Position;
					ObjManager.GetInstance().MainPlayer.FlyToDest(this.m_Path.AutoSearchPosCache[0].Position, hitPos);
					if (this.IsInBus)
					{
						CameraLogic.Instance.StartAutoPathingCamera();
					}
					else
					{
						StartCoroutineManager.inst.StartCoroutine(this.AutoCamera());
					}
				}
			}
		}
	}

	private void BeginWalkMove()
	{
		if (this.IsCanBeginMove())
		{
			Obj_MainPlayer instance = ObjManager.GetInstance().MainPlayer;
			if (instance == null)
			{
				return;
			}
			instance.BreakWillEnterAutoCombat();
			// If a mount is wanted, riding starts in a coroutine while the walk move is issued in
			// the same call.
			if (this.m_bIsUseMount && !instance.IsOnMount())
			{
				if (instance.IsCanMount())
				{
					StartCoroutineManager.inst.StartCoroutine(this.StartRide());
				}
			}
			this.m_PositionCache = instance.ObjTransform.position;
			if (instance.IsCanOperate_Move())
			{
				// The waypoint is projected onto the terrain. The stop range applies only when one
				// waypoint is left, so intermediate points are reached exactly. Example: with 3
				// points left the range is 0, and with 1 left it is m_fStopRange.
				Vector3 targetPos = new Vector3((float)this.m_Path.AutoSearchPosCache[0].PosX, 0f, (float)this.m_Path.AutoSearchPosCache[0].PosZ);
				targetPos = ActiveScene.GetTerrainPosition(targetPos);
				float stopRange = 0f;
				if (this.m_Path.AutoSearchPosCache.Count == 1)
				{
					stopRange = this.m_fStopRange;
				}
				if (instance.RequestMoveTo(targetPos, stopRange, true, false, null))
				{
					this.Path.GenerateMiniMapLandCache(this.m_Path.AutoSearchPosCache[0]);
				}
				StartCoroutineManager.inst.StartCoroutine(this.AutoCamera());
			}
		}
	}

	/// <summary>
	/// A move can begin only when the cache is not empty and its first waypoint belongs to the
	/// running scene.
	/// </summary>
	private bool IsCanBeginMove()
	{
		bool result;
		if (this.m_Path.AutoSearchPosCache.Count <= 0)
		{
			result = false;
		}
		else if (GameManager.gameManager.RunningScene != this.m_Path.AutoSearchPosCache[0].SceneID)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	private IEnumerator AutoCamera()
	{
		yield return new WaitForEndOfFrame();
		if (this.IsAutoSearching)
		{
			CameraLogic.Instance.StartAutoPathingCamera();
		}
		yield break;
	}

	/// <summary>
	/// Every assignment, even of an unchanged value, refreshes the auto-find-way UI and fires the
	/// status events.
	/// </summary>
	public bool IsAutoSearching
	{
		get
		{
			return this.m_bIsAutoSearching;
		}
		set
		{
			this.m_bIsAutoSearching = value;
			this.OnAutoSearchChange(value);
		}
	}

	/// <summary>
	/// Resets all search state and halts the player: fly-moving players return to fly idle, others
	/// stop walking. The completion delegate and its parameters are left in place.
	/// </summary>
	public void Stop()
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.ClearTempManualTime();
		}
		this.m_SceneDelegate = null;
		this.m_fDelay = -1f;
		this.StopRange = 0f;
		this.m_Path.ResetPath();
		this.IsAutoSearching = false;
		this.m_EndPointCache.Clean();
		this.m_SceneCached.CleanUp();
		this.CleanTeamShipCache();
		CameraLogic.Instance.StopAutoPathingCamera();
		this.m_bIsNeedFlyCheck = false;
		this.bTakeOffOrLand = false;
		this.m_bIsSearchMonster = false;
		this.m_LstCareMonsters.Clear();
		Obj_MainPlayer mainPlayer2 = ObjManager.Instance.MainPlayer;
		if (mainPlayer2 != null)
		{
			if (mainPlayer2.IsFlyMoving)
			{
				ObjManager.Instance.MainPlayer.ResetToFlyIdle(false);
			}
			else
			{
				ObjManager.Instance.MainPlayer.RequestStopMove(false);
			}
		}
		if (this.IsInBus)
		{
			this.StopFlyBus();
		}
	}

	/// <summary>
	/// Resets the same state as Stop but does not halt the player's current movement.
	/// </summary>
	public void ClearData()
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.ClearTempManualTime();
		}
		this.m_SceneDelegate = null;
		this.m_fDelay = -1f;
		this.StopRange = 0f;
		this.m_Path.ResetPath();
		this.IsAutoSearching = false;
		this.m_EndPointCache.Clean();
		this.m_SceneCached.CleanUp();
		this.CleanTeamShipCache();
		CameraLogic.Instance.StopAutoPathingCamera();
		this.m_bIsNeedFlyCheck = false;
		this.bTakeOffOrLand = false;
		this.m_bIsSearchMonster = false;
		this.m_LstCareMonsters.Clear();
		if (this.IsInBus)
		{
			this.StopFlyBus();
		}
	}

	public void InitMapConnectPath()
	{
	}

	private void OnAutoSearchChange(bool bIsAutoSearching)
	{
		UIManager.Instance().CloseOrOpenAutoFindWayUI(bIsAutoSearching);
		CEventManager.Instance.FireEvent(EEventType.Event_AutoCombatStatus, null);
		if (!bIsAutoSearching)
		{
			CEventManager.Instance.FireEvent<bool, int>(EEventType.Event_ShowWorldBossSelectEffect, false, -1, null);
		}
	}

	/// <summary>
	/// Its signature fits PathSearchDelegate, so it can serve as a completion callback. vParams[0]
	/// must be a boxed int role base id.
	/// </summary>
	public void OnSelectNPC(object[] vParams)
	{
		int roleId = (int)vParams[0];
		Obj_Character obj_Character = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(roleId, true);
		if (obj_Character != null)
		{
			ObjManager.Instance.MainPlayer.OnSelectTarget(obj_Character, true);
		}
	}

	private const int FLY_PATHFIND_LIMIT = 40;

	private const int MOUNT_PATHFIND_LIMIT = 10;

	/// <summary>
	/// These are the fly-shoe distance thresholds in BuildPath: 20 without VIP and 3 with VIP.
	/// Targets closer than the threshold are reached on foot instead of by shoe.
	/// </summary>
	private const int SHOE_PATHFIND_LIMIT = 20;

	private const int SHOE_PATHFIND_VIPLIMIT = 3;

	private AutoSearchPoint m_EndPointCache = new AutoSearchPoint();

	private AutoSearchPath m_Path = new AutoSearchPath();

	private bool m_bIsAutoSearching;

	private AutoSearch.SceneDelegate m_SceneDelegate;

	private AutoSearch.PathSearchDelegate m_PathSearchDelegate;

	private object[] m_delParam;

	/// <summary>
	/// -1 means no fly bus is active, and IsInBus depends on this.
	/// </summary>
	private int m_nFlyBusId = -1;

	private float m_fStopRange;

	private bool m_bIsNeedFlyCheck;

	private bool m_bIsTakeOffOrLand;

	private bool m_bIsUseMount;

	private bool m_bIsReqChangeSceneAfterCopy;

	/// <summary>
	/// Holds -1 after Stop and BuildPathInline. Otherwise it accumulates deltaTime and is compared
	/// with m_fCheckInterval (0.5 s) for retries.
	/// </summary>
	private float m_fDelay;

	private bool m_bIsSearchMonster;

	/// <summary>
	/// A pending cross-scene request. Update treats a non-null endPoint as waiting for the scene
	/// change.
	/// </summary>
	private AutoSearch.SceneChangeCached m_SceneCached;

	private float m_fRequestTeamShip = -1f;

	private AutoSearch.SceneChangeCached m_TeamShipCached;

	/// <summary>
	/// Player position at the last walk command. IsNoPosChange compares against it to detect
	/// stalling.
	/// </summary>
	private Vector3 m_PositionCache;

	private float m_fCheckInterval = 0.5f;

	private List<int> m_LstCareMonsters = new List<int>();

	public delegate void PathSearchDelegate(params object[] param);

	public delegate void SceneDelegate(int nParam);

	/// <summary>
	/// Holds every BuildPathInline argument so that a request can be replayed after a scene change
	/// or after boarding. A null endPoint means empty.
	/// </summary>
	public struct SceneChangeCached
	{
		public void CleanUp()
		{
			this.endPoint = null;
			this.isUseFlyPath = false;
			this.IsUseMount = false;
			this.stopRange = 0f;
			this.pathSearchDelegate = null;
			this.delParam = null;
		}

		public bool IsEmpty()
		{
			return this.endPoint == null;
		}

		public AutoSearchPoint endPoint;

		public bool isUseFlyPath;

		public bool IsUseMount;

		public float stopRange;

		public AutoSearch.PathSearchDelegate pathSearchDelegate;

		public object[] delParam;
	}
}
