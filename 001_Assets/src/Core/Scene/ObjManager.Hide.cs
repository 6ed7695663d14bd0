/*
 * Decides which characters may be shown, using one bit per hide option in m_nHideMask plus a list
 * of other players beyond the on-screen count. CanShowObj reads both. SetHideMask and
 * UpdateHidePlayers change them and then call ResetVisibal on the affected objects. The remaining
 * methods are broadcasts over the pool for NPC mission boards, shadows, animation pausing, NPCs
 * turning to face the main player, and occupation icons.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;

/// <summary>
/// ObjManager 的显示控制：系统设置里的屏蔽（主角、名字板、NPC、其他玩家、守护、星魂、战宠，每种一位），
/// 同屏显示的其他玩家人数（离主角最近的那几个显示），NPC 的任务标记、阴影、占领图标。
/// </summary>
public partial class ObjManager
{
	// 每种屏蔽一位（GameDefine_Globe.HideMask）
	private int m_nHideMask = 0;

	// 超出同屏人数而不显示的其他玩家（ServerID）
	private List<int> m_HidePlayers = new List<int>();

	// 离主角多远以内的 NPC 算在身边
	private const float NpcNearDistance = 5f;
	/// <summary>
	/// Server IDs of non-monster NPCs that were within NpcNearDistance of the main player at the
	/// last CheckNPCDestance.
	/// </summary>
	private List<int> m_NearNpcs = new List<int>();

	public bool GetHideMask(GameDefine_Globe.HideMask eMask)
	{
		// Enum value n uses bit n, so a mask value of 2 tests 1 << 2 = 4.
		return (m_nHideMask & (1 << (int)eMask)) != 0;
	}

	// bRefreshNow 为假时只记下，等下一次刷新显示时生效
	public void SetHideMask(GameDefine_Globe.HideMask eMask, bool bHide, bool bRefreshNow = true)
	{
		if (bHide)
		{
			m_nHideMask |= 1 << (int)eMask;
		}
		else
		{
			// Clears only that bit and leaves the other hide options as they were.
			m_nHideMask &= ~(1 << (int)eMask);
		}
		if (bRefreshNow)
		{
			RefreshAllVisible();
		}
	}

	// 按屏蔽设置和同屏人数决定这个对象能不能显示
	public bool CanShowObj(Obj_Character obj)
	{
		if (obj == null)
		{
			return false;
		}
		switch (obj.ObjType)
		{
			case GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER:
				return !GetHideMask(GameDefine_Globe.HideMask.MainPlayer);
			case GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER:
				// An other player is hidden either by the option or by being past the on-screen
				// count.
				return !GetHideMask(GameDefine_Globe.HideMask.OtherPlayer) && !m_HidePlayers.Contains(obj.ServerID);
			case GameDefine_Globe.OBJ_TYPE.OBJ_NPC:
				return !GetHideMask(GameDefine_Globe.HideMask.NPC);
			default:
				// All other object types are always allowed.
				return true;
		}
	}

	// 同屏人数：离主角最近的 SystemShowOtherPlayerCount 个其他玩家显示；nServerId 为刚变化的玩家，-1 表示全部重算
	public void UpdateHidePlayers(int nServerId)
	{
		List<Obj_OtherPlayer> players = new List<Obj_OtherPlayer>();
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_OtherPlayer player = m_ObjPoolsValues[i] as Obj_OtherPlayer;
			if (player != null && player != m_MainPlayer)
			{
				players.Add(player);
			}
		}
		Vector3 center = m_MainPlayer != null ? m_MainPlayer.Position : Vector3.zero;
		// Sorted nearest first; the distances are recomputed on every comparison.
		players.Sort(delegate (Obj_OtherPlayer a, Obj_OtherPlayer b)
		{
			return Vector3.Distance(center, a.Position).CompareTo(Vector3.Distance(center, b.Position));
		});
		int nMaxShow = PlayerPreferenceData.SystemShowOtherPlayerCount;
		m_HidePlayers.Clear();
		for (int i = 0; i < players.Count; i++)
		{
			// Everyone from index nMaxShow onward is hidden. With 5 players and a count of 3, the
			// two farthest go into the list; a count of 0 or below hides all of them.
			if (i >= nMaxShow)
			{
				m_HidePlayers.Add(players[i].ServerID);
			}
		}
		for (int i = 0; i < players.Count; i++)
		{
			// The hidden list is rebuilt for everyone, but only the named player (or all players,
			// with -1) gets ResetVisibal now. The others keep their current visibility until
			// ResetVisibal runs for them.
			if (nServerId == -1 || players[i].ServerID == nServerId)
			{
				players[i].ResetVisibal();
			}
		}
	}

	private void RefreshAllVisible()
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_Character obj = m_ObjPoolsValues[i] as Obj_Character;
			if (obj != null)
			{
				obj.ResetVisibal();
				obj.ResetNameBoard();
			}
		}
	}

	public void UpdateNpcMissionBoard()
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_NPC npc = m_ObjPoolsValues[i] as Obj_NPC;
			if (npc != null)
			{
				npc.UpdateNpcMissionBoard();
			}
		}
	}

	// 阴影设置改变
	public void UpdateCharactorShadowEffect()
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_Character obj = m_ObjPoolsValues[i] as Obj_Character;
			if (obj != null)
			{
				obj.UpdateShoadowEffect();
			}
		}
	}

	// 暂停或恢复场景里所有角色的动画
	public void PauseAllObjAnim(bool bPause)
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_Character obj = m_ObjPoolsValues[i] as Obj_Character;
			if (obj != null && obj.AnimLogic != null)
			{
				// Disabling the component stops its Unity Update calls, and re-enabling it resumes
				// them.
				obj.AnimLogic.enabled = !bPause;
			}
		}
	}

	// 每秒（主角 Update）：主角刚走近的 NPC 转向主角，走远的从身边名单里去掉
	public void CheckNPCDestance()
	{
		if (m_MainPlayer == null)
		{
			return;
		}
		Vector3 center = m_MainPlayer.Position;
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_NPC npc = m_ObjPoolsValues[i] as Obj_NPC;
			// Monsters are skipped, so they never turn to face the player.
			if (npc == null || IsMonster(npc))
			{
				continue;
			}
			// For example, an NPC 4 m away enters the list and faces the player once. At 6 m it
			// leaves the list, and coming back within 5 m turns it again.
			bool bNear = Vector3.Distance(center, npc.Position) <= NpcNearDistance;
			bool bWasNear = m_NearNpcs.Contains(npc.ServerID);
			if (bNear && !bWasNear)
			{
				m_NearNpcs.Add(npc.ServerID);
				npc.FaceTo(center);
			}
			else if (!bNear && bWasNear)
			{
				m_NearNpcs.Remove(npc.ServerID);
			}
		}
	}

	// 玩家占领着场景里的某个采集点（图腾）时头顶显示占领图标
	public bool CanShowZhanLingIcon(int nServerId)
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_GroupPoint point = m_ObjPoolsValues[i] as Obj_GroupPoint;
			// Owner is a collection of server IDs; any point held by this ID is enough.
			if (point != null && point.Owner != null && point.Owner.Contains(nServerId))
			{
				return true;
			}
		}
		return false;
	}

	// 采集点的占领者变了：刷新所有玩家的占领图标
	public void CheckPlayerZhanLingIcon()
	{
		for (int i = 0; i < m_ObjPoolsValues.Count; i++)
		{
			Obj_OtherPlayer player = m_ObjPoolsValues[i] as Obj_OtherPlayer;
			if (player != null)
			{
				// Each player rescans every point, so the cost grows with the number of players
				// times the number of points.
				player.SetHeadZhanLingIcon(CanShowZhanLingIcon(player.ServerID));
			}
		}
	}
}
