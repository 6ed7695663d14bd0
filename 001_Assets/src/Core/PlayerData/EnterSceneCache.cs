/*
 * Holds the main player's state as sent on scene entry, which scene loading reads to build the
 * player: position, ids, appearance, followers, binding and levels. Fields start at -1 or 0 to
 * mean unset.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 进入场景时服务器下发的主角信息（GC_ENTER_SCENE 等），场景加载完后据此创建主角。
/// </summary>
public class EnterSceneCache
{
	public Vector3 EnterScenePos = Vector3.zero;
	public int EnterSceneServerID = -1;
	public int EnterSceneSceneID = -1;
	public int EnterSceneRoleBaseID = -1;
	public int EnterSceneCharModelID = -1;
	public int PkModelId = 0;
	public bool IsFlying = false;
	public bool Die = false;
	public float FaceDir = 0f;
	public long Guid = -1;
	public int Level = 0;
	// 旧写法里的 PK 模式
	public int m_PkModelId
	{
		// Both property names read and write the one PkModelId field, so setting either one
		// changes the other.
		get { return PkModelId; }
		set { PkModelId = value; }
	}

	// 外观
	public int WeaponModelID = -1;
	public int HairModelID = -1;
	public List<AvatarColorInfo> AvatarColorList = new List<AvatarColorInfo>();

	// 跟随的星魂、灵幅星魂、战宠、星魂（XingHun）、守护
	public int ShowStarSoul = -1;
	public List<int> MaiDianShowStarSoul = new List<int>();
	public long ShowWarPet = -1;
	public int XingHunId = -1;
	public int ShouHuId = -1;

	// 灵罡
	public int LingGangStepLevel = 0;
	public bool IsLingGangValueCD = true;

	// 绑定（双人坐骑等）
	public EObjBindType MainBindType;
	public int MainBindParent = -1;
	public List<int> MainBindChildren = new List<int>();

	public int ActiveBloodAwakeId = -1;
	public int ChangeJobLevel = 0;
	public int ExtraTitleID = -1;
}
