/*
 * Builds scene objects from init data and enters them into the object pool. Most builders follow
 * one order: remove any pooled object with the same server ID, create a fresh GameObject named
 * after the type and ID, add the logic component, and run its Init. If Init fails, the GameObject
 * is destroyed; otherwise the object is pooled. NPCs wait in ShowingList and are built by Update a
 * few per frame, unless ShowingNpcByMissionComplete has opened their role base ID; those are built
 * at once. The main player is built from the enter-scene cache and is also published to
 * GfxLogicBrige.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.Scene;
using Shark;

/// <summary>
/// ObjManager 的创建：主角按进入场景时记下的数据（EnterSceneCache）创建，其他玩家、NPC、掉落、陷阱、采集点按服务器消息创建。
/// NPC 的创建数据先排进显示队列（ShowingList），每帧创建几个，免得一进场景卡住；
/// 还在队列里的 NPC 收到属性、删除消息时直接改队列里的数据（GetInitDataFromShowingNpc / RemoveObjInShowingList）。
/// </summary>
public partial class ObjManager
{
	// 每帧最多创建的排队 NPC 数
	private const int ShowingCountPerFrame = 3;

	/// <summary>
	/// Queue of NPC init data waiting to be built, oldest first. It holds at most one entry per
	/// server ID, because NewCharacterObj removes the old entry before adding.
	/// </summary>
	private List<Obj_Init_Data> m_ShowingList = new List<Obj_Init_Data>();
	public List<Obj_Init_Data> ShowingList
	{
		get { return m_ShowingList; }
	}

	// 任务标记打开后才显示的 NPC（角色表 ID）
	private List<int> m_ShowingByMissionRoleBaseIds = new List<int>();

	// 进入场景：清掉上一个场景剩下的排队数据
	public void OnEnterScene()
	{
		// Only the queue is cleared; the role base IDs opened by missions stay across scenes.
		m_ShowingList.Clear();
	}

	// 每帧（GameManager.ObjUpdate）：创建排队的 NPC
	public void Update()
	{
		int nCount = 0;
		// First in, first out, at most three per call: ten queued NPCs are built over four frames
		// as 3, 3, 3 and 1.
		while (m_ShowingList.Count > 0 && nCount < ShowingCountPerFrame)
		{
			Obj_Init_Data initData = m_ShowingList[0];
			// The entry is removed before building, so a failed Init is not retried on the next
			// frame.
			m_ShowingList.RemoveAt(0);
			CreateCharacterObj(GameDefine_Globe.OBJ_TYPE.OBJ_NPC, initData);
			nCount++;
		}
	}

	/// <summary>
	/// Returns the queued object itself, so a caller that changes it changes what Update will later
	/// build. Returns null when the NPC is not queued.
	/// </summary>
	public Obj_Init_Data GetInitDataFromShowingNpc(int nServerID)
	{
		for (int i = 0; i < m_ShowingList.Count; i++)
		{
			if (m_ShowingList[i].m_ServerID == nServerID)
			{
				return m_ShowingList[i];
			}
		}
		return null;
	}

	public void RemoveObjInShowingList(int nServerID)
	{
		// Walks backwards so that RemoveAt does not shift entries still to be checked; every match
		// is removed.
		for (int i = m_ShowingList.Count - 1; i >= 0; i--)
		{
			if (m_ShowingList[i].m_ServerID == nServerID)
			{
				m_ShowingList.RemoveAt(i);
			}
		}
	}

	// 任务标记打开：这个角色表 ID 的 NPC 立刻显示（已在场景里的显示出来，排队的马上创建）
	public void ShowingNpcByMissionComplete(int nRoleBaseId)
	{
		// Recorded first, so NPCs with this role base ID that arrive later skip the queue.
		if (!m_ShowingByMissionRoleBaseIds.Contains(nRoleBaseId))
		{
			m_ShowingByMissionRoleBaseIds.Add(nRoleBaseId);
		}
		// The backward walk keeps removal safe, so matching queued NPCs are built in reverse queue
		// order.
		for (int i = m_ShowingList.Count - 1; i >= 0; i--)
		{
			Obj_Init_Data initData = m_ShowingList[i];
			if (initData.m_RoleBaseID == nRoleBaseId)
			{
				m_ShowingList.RemoveAt(i);
				CreateCharacterObj(GameDefine_Globe.OBJ_TYPE.OBJ_NPC, initData);
			}
		}
		// NPCs that are already built are shown again through SetVisible(true, true).
		List<Obj_NPC> npcs = FindNpcLstInSceneByRoleBaseId(nRoleBaseId);
		for (int i = 0; i < npcs.Count; i++)
		{
			npcs[i].SetVisible(true, true);
		}
	}

	// 服务器通知创建其他玩家或 NPC；NPC 排队创建
	public Obj_Character NewCharacterObj(GameDefine_Globe.OBJ_TYPE eType, Obj_Init_Data initData)
	{
		if (initData == null)
		{
			return null;
		}
		if (eType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC && !m_ShowingByMissionRoleBaseIds.Contains(initData.m_RoleBaseID))
		{
			// A repeated message for a queued NPC replaces its old entry and moves it to the back
			// of the queue. Every queued NPC makes this method return null.
			RemoveObjInShowingList(initData.m_ServerID);
			m_ShowingList.Add(initData);
			return null;
		}
		return CreateCharacterObj(eType, initData);
	}

	private Obj_Character CreateCharacterObj(GameDefine_Globe.OBJ_TYPE eType, Obj_Init_Data initData)
	{
		// If the same server ID is already pooled, the old object is removed first, so the pool
		// keeps one object per ID.
		if (IsObjExist(initData.m_ServerID))
		{
			RemoveObj(initData.m_ServerID);
		}
		GameObject go = new GameObject(string.Format("{0}_{1}", eType, initData.m_ServerID));
		// 主角的 Awake 会打开主界面，主界面读 MainPlayer：主角先不激活，登记好了再激活（Awake 在激活时才跑）
		bool bMainPlayer = eType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER;
		if (bMainPlayer)
		{
			go.SetActive(false);
		}
		Obj_Character obj;
		switch (eType)
		{
			case GameDefine_Globe.OBJ_TYPE.OBJ_NPC:
				obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_NPC>(go);
				break;
			case GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER:
				obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_MainPlayer>(go, false);
				break;
			default:
				obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_OtherPlayer>(go);
				break;
		}
		obj.ObjType = eType;
		// If Init fails, the new GameObject is destroyed and nothing is pooled.
		if (!obj.Init(initData))
		{
			Object.Destroy(go);
			return null;
		}
		// 角色的模型（模型表 ResPath），加载完交给它（OnReloadModelOver：ModelNode）
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(initData.m_CharModelID);
		if (charModel != null)
		{
			ReloadModel(go, charModel.ResPath, obj, null, charModel.Id, (name, resObj, p1, p2, p3) => obj.OnReloadModelOver(resObj, charModel.Id));
		}
		// 主角的 Init 不设 ServerID（它的 ProcessInit 才设）：按服务器给的 ID 登记，服务器消息的 ObjId 才找得到主角
		obj.ServerID = initData.m_ServerID;
		// Pooled before m_MainPlayer is set and ProcessInit runs, so both happen with the object
		// already registered.
		AddPoolObj(obj);
		if (bMainPlayer)
		{
			m_MainPlayer = obj as Obj_MainPlayer;
			// 表现层（主相机、输入）从 GfxLogicBrige 取主角
			GfxLogicBrige.Instance.GoMainPlayer = go;
			obj.ProcessInit();
		}
		return obj;
	}

	// 进入场景后创建主角
	public Obj_MainPlayer CreateMainPlayer()
	{
		// Every field comes from the cache saved on scene entry or from the player data pool, not
		// from a server object message.
		PlayerData dataPool = GameManager.gameManager.PlayerDataPool;
		EnterSceneCache cache = dataPool.EnterSceneCache;
		Obj_Init_Data initData = new Obj_Init_Data();
		initData.m_ServerID = cache.EnterSceneServerID;
		initData.m_RoleBaseID = cache.EnterSceneRoleBaseID;
		initData.m_Guid = cache.Guid;
		initData.m_fX = cache.EnterScenePos.x;
		initData.m_fY = cache.EnterScenePos.y;
		initData.m_fZ = cache.EnterScenePos.z;
		initData.m_fDir = cache.FaceDir;
		initData.m_IsDie = cache.Die;
		initData.m_nLevel = cache.Level;
		initData.m_nMenPai = dataPool.AttrData.MenPai;
		initData.m_Sex = dataPool.AttrData.Sex;
		initData.m_StrName = dataPool.MainPlayerBaseAttr.RoleName;
		initData.m_Force = dataPool.MainPlayerBaseAttr.Force;
		initData.m_MoveSpeed = dataPool.MainPlayerBaseAttr.MoveSpeed;
		initData.m_CharModelID = cache.EnterSceneCharModelID;
		initData.m_WeaponModelID = cache.WeaponModelID;
		initData.m_HairModelID = cache.HairModelID;
		initData.m_AvatarColorList = cache.AvatarColorList;
		initData.m_nShowStarSoul = cache.ShowStarSoul;
		initData.m_nMaiDianShowStarSoul = cache.MaiDianShowStarSoul;
		initData.m_nShowWarPet = cache.ShowWarPet;
		initData.m_nXingHunId = cache.XingHunId;
		initData.m_nShouHuId = cache.ShouHuId;
		initData.m_nLingGangStepLevel = cache.LingGangStepLevel;
		initData.m_bIsLingGangValueCD = cache.IsLingGangValueCD;
		initData.m_BindType = cache.MainBindType;
		initData.m_BindParent = cache.MainBindParent;
		// Copies the cache's list, so later changes to the init data's children do not reach the
		// cache. The cache list must not be null, or the copy throws.
		initData.m_BindChildren = new List<int>(cache.MainBindChildren);
		initData.ActiveBloodAwakenId = cache.ActiveBloodAwakeId;
		initData.m_ChangeJobLevel = cache.ChangeJobLevel;
		initData.m_ExtraTitleID = cache.ExtraTitleID;
		initData.m_PkModel = cache.PkModelId;
		// CreateCharacterObj sets m_MainPlayer too. Assigning the return value here means a failed
		// Init leaves m_MainPlayer null.
		m_MainPlayer = CreateCharacterObj(GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER, initData) as Obj_MainPlayer;
		if (m_MainPlayer != null)
		{
			// 放到进场景的位置，相机跟上主角
			m_MainPlayer.OnPlayerEnterScene();
		}
		return m_MainPlayer;
	}

	// 服务器通知的掉落
	public Obj_DropItem NewDropObj(GameDefine_Globe.OBJ_TYPE eType, Obj_DropItemData initData, bool bNeedAnim)
	{
		if (initData == null)
		{
			return null;
		}
		// Replaces any pooled object with the same server ID, as for characters.
		if (IsObjExist(initData.m_nServerID))
		{
			RemoveObj(initData.m_nServerID);
		}
		GameObject go = new GameObject(string.Format("{0}_{1}", eType, initData.m_nServerID));
		Obj_DropItem obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_DropItem>(go);
		obj.ObjType = eType;
		// bNeedAnim is passed through to the drop's Init.
		if (!obj.Init(initData, bNeedAnim))
		{
			Object.Destroy(go);
			return null;
		}
		AddPoolObj(obj);
		return obj;
	}

	// 服务器通知的陷阱
	public Obj_Trap CreateTrapObj(Obj_Trap_Init_Data initData)
	{
		if (initData == null)
		{
			return null;
		}
		// Replaces any pooled object with the same server ID.
		if (IsObjExist(initData.m_ServerID))
		{
			RemoveObj(initData.m_ServerID);
		}
		GameObject go = new GameObject(string.Format("Trap_{0}", initData.m_ServerID));
		Obj_Trap obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_Trap>(go);
		if (!obj.Init(initData))
		{
			Object.Destroy(go);
			return null;
		}
		AddPoolObj(obj);
		return obj;
	}

	// 采集点：挂在场景的采集点根节点下，服务器的采集点进对象池，客户端自己的只返回物体
	public GameObject CreateGroupPointObj(Obj_Group_InitData initData)
	{
		if (initData == null)
		{
			return null;
		}
		GameObject go = new GameObject(string.Format("GroupPoint_{0}", initData.m_nServerId));
		ActiveScene activeScene = GameManager.gameManager.ActiveScene;
		if (activeScene != null && activeScene.GroupPoints != null)
		{
			// With no active scene, or no group-point root, the point stays at the top level of
			// the hierarchy.
			go.transform.parent = activeScene.GroupPoints.transform;
		}
		Obj_GroupPoint obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_GroupPoint>(go);
		obj.ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_GROUPPOINT;
		if (!obj.Init(initData))
		{
			Object.Destroy(go);
			return null;
		}
		// Unlike the other builders, Init runs before an old object with the same ID is removed.
		// Client-only points are never pooled, so pool lookups by server ID never find them.
		if (!initData.IsClient)
		{
			if (IsObjExist(initData.m_nServerId))
			{
				RemoveObj(initData.m_nServerId);
			}
			AddPoolObj(obj);
		}
		// Returns the GameObject, not the component.
		return go;
	}

	// 任务场景特效（客户端自己创建，不进对象池）
	public GameObject CreateMissionSceneEffectObj(int nMissionSceneEffectId)
	{
		// Not pooled, so removal by server ID never reaches it.
		GameObject go = new GameObject(string.Format("MissionSceneEffect_{0}", nMissionSceneEffectId));
		Obj_MissionSceneEffectClient obj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_MissionSceneEffectClient>(go);
		if (!obj.Init(nMissionSceneEffectId))
		{
			Object.Destroy(go);
			return null;
		}
		return go;
	}

	/// <summary>
	/// Keys and values are parallel lists: index i of one matches index i of the other, so both
	/// adds must stay together. There is no duplicate check here, which is why callers remove an
	/// existing ID first.
	/// </summary>
	private void AddPoolObj(Obj obj)
	{
		m_ObjPoolsKeys.Add(obj.ServerID);
		m_ObjPoolsValues.Add(obj);
	}
}
