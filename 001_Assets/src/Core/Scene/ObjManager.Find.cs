/*
 * Linear scans over the object pool. The character searches share FindCharacter, which takes a
 * predicate and returns either the first match in pool order or, with bNearest, the match closest
 * to the main player. FindCharacter and FindOtherPlayerInScene never return the main player.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Shark;

/// <summary>
/// ObjManager 的查找：按角色表 ID、GUID、类型找场景里的对象；bNearest 为真时取离主角最近的那个。
/// </summary>
public partial class ObjManager
{
	// 场景里角色表 ID 为 nRoleBaseId 的角色（主角除外）
	public Obj_Character FindObjCharacterInSceneByRoleBaseId(int nRoleBaseId, bool bNearest = false)
	{
		return FindCharacter(bNearest, delegate (Obj_Character obj)
		{
			// Unlike the monster searches, this matches any character with this ID, alive or dead,
			// of any force.
			return obj.BaseAttr != null && obj.BaseAttr.RoleBaseID == nRoleBaseId;
		});
	}

	// 场景里活着的怪物，角色表 ID 为 nRoleBaseId
	public Obj_Character FindMonsterInSceneByRoleBaseId(int nRoleBaseId, bool bNearest = false)
	{
		return FindCharacter(bNearest, delegate (Obj_Character obj)
		{
			return IsMonster(obj) && obj.BaseAttr.RoleBaseID == nRoleBaseId;
		});
	}

	// 场景里任意一个活着的怪物
	public Obj_Character FindMonsterInScene(bool bNearest = false)
	{
		return FindCharacter(bNearest, IsMonster);
	}

	// 怪物：活着的、与主角阵营不同的 NPC
	public bool IsMonster(Obj_Character obj)
	{
		// With no main player, every living NPC counts as a monster.
		if (!(obj is Obj_NPC) || obj.IsDie())
		{
			return false;
		}
		return m_MainPlayer == null || obj.BaseAttr.Force != m_MainPlayer.BaseAttr.Force;
	}

	// 按 GUID 找别的玩家
	public Obj_OtherPlayer FindOtherPlayerInScene(long guid)
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_OtherPlayer player = m_ObjPoolsValues[i] as Obj_OtherPlayer;
			if (player != null && player != m_MainPlayer && player.GUID == guid)
			{
				return player;
			}
		}
		return null;
	}

	public Obj_GroupPoint FindObjGroupPointInScene(int nServerID)
	{
		// Returns null when the ID is unknown or belongs to another object type.
		return FindObjInScene(nServerID) as Obj_GroupPoint;
	}

	public List<Obj_NPC> FindNpcLstInSceneByRoleBaseId(int nRoleBaseId)
	{
		List<Obj_NPC> result = new List<Obj_NPC>();
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_NPC npc = m_ObjPoolsValues[i] as Obj_NPC;
			if (npc != null && npc.RoleBaseId == nRoleBaseId)
			{
				result.Add(npc);
			}
		}
		return result;
	}

	public List<Obj_NPC> FindNpcLstByType(NPCType eType)
	{
		List<Obj_NPC> result = new List<Obj_NPC>();
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_NPC npc = m_ObjPoolsValues[i] as Obj_NPC;
			if (npc != null && npc.NPCType == eType)
			{
				result.Add(npc);
			}
		}
		return result;
	}

	/// <summary>
	/// The main player's position is read once, and every candidate is measured from it.
	/// </summary>
	private Obj_Character FindCharacter(bool bNearest, System.Predicate<Obj_Character> match)
	{
		Obj_Character found = null;
		float fMinDist = float.MaxValue;
		Vector3 center = m_MainPlayer != null ? m_MainPlayer.Position : Vector3.zero;
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_Character obj = m_ObjPoolsValues[i] as Obj_Character;
			if (obj == null || obj == m_MainPlayer || !match(obj))
			{
				continue;
			}
			// Without bNearest, or with no main player to measure from, the first match wins.
			if (!bNearest || m_MainPlayer == null)
			{
				return obj;
			}
			float fDist = Vector3.Distance(center, obj.Position);
			// The strict less-than keeps the earlier of two equally distant matches. For example,
			// matches at 8 m, 3 m and 3 m return the first one found at 3 m.
			if (fDist < fMinDist)
			{
				fMinDist = fDist;
				found = obj;
			}
		}
		return found;
	}
}
