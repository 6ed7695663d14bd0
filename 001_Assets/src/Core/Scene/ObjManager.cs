/*
 * Tracks scene objects by server ID in two parallel lists, with each key and its object at the
 * same index. Lookups find the ID's index in the key list and read the object there. Every removal
 * takes that index out of both lists and then destroys the object's GameObject. A scene change
 * keeps only the main player, while RemoveAllObj empties both lists and clears the main-player
 * references.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Shark;

/// <summary>
/// 场景对象管理：按服务器对象 ID（ServerID）记下场景里的所有对象（主角、其他玩家、NPC、掉落 ...），
/// 供消息处理器和界面查找；换场景时清掉主角以外的对象，回登录时全部清掉。
/// 用 ObjManager.Instance 或 Singleton&lt;ObjManager&gt;.Instance 访问。
/// </summary>
public partial class ObjManager : Singleton<ObjManager>
{
	// 对象池：ServerID 与对象一一对应，两张表同序
	private List<int> m_ObjPoolsKeys = new List<int>();
	private List<Obj> m_ObjPoolsValues = new List<Obj>();

	public List<int> ObjPoolsKeys
	{
		get { return m_ObjPoolsKeys; }
	}

	public List<Obj> ObjPoolsValues
	{
		get { return m_ObjPoolsValues; }
	}

	public Obj_MainPlayer m_MainPlayer;
	public Obj_MainPlayer MainPlayer
	{
		get { return m_MainPlayer; }
	}

	public Obj FindObjInScene(int nServerID)
	{
		// Linear search; an ID missing from the pool gives null, not an exception.
		int index = m_ObjPoolsKeys.IndexOf(nServerID);
		if (index < 0)
		{
			return null;
		}
		return m_ObjPoolsValues[index];
	}

	public Obj_Character FindObjCharacterInScene(int nServerID)
	{
		return FindObjInScene(nServerID) as Obj_Character;
	}

	public bool IsObjExist(int nServerID)
	{
		return m_ObjPoolsKeys.Contains(nServerID);
	}

	// 服务器通知对象离开：从池里拿掉并销毁它的场景节点
	public bool RemoveObj(int nServerID)
	{
		int index = m_ObjPoolsKeys.IndexOf(nServerID);
		if (index < 0)
		{
			return false;
		}
		Obj obj = m_ObjPoolsValues[index];
		// Removing the same index from both lists keeps every remaining key paired with its
		// object.
		m_ObjPoolsKeys.RemoveAt(index);
		m_ObjPoolsValues.RemoveAt(index);
		if (obj == m_MainPlayer)
		{
			m_MainPlayer = null;
			GfxLogicBrige.Instance.GoMainPlayer = null;
		}
		DestroyObj(obj);
		return true;
	}

	// 换场景：主角留下，其它对象随旧场景清掉
	public void OnChaneScene()
	{
		// Walks backward so RemoveAt never shifts an entry not yet visited; null entries are
		// removed as well.
		for (int i = m_ObjPoolsValues.Count - 1; i >= 0; i--)
		{
			Obj obj = m_ObjPoolsValues[i];
			if (obj != null && obj == m_MainPlayer)
			{
				continue;
			}
			m_ObjPoolsKeys.RemoveAt(i);
			m_ObjPoolsValues.RemoveAt(i);
			DestroyObj(obj);
		}
	}

	// 回登录：连主角一起清掉
	public void RemoveAllObj()
	{
		for (int i = m_ObjPoolsValues.Count - 1; i >= 0; i--)
		{
			DestroyObj(m_ObjPoolsValues[i]);
		}
		m_ObjPoolsKeys.Clear();
		m_ObjPoolsValues.Clear();
		m_MainPlayer = null;
		GfxLogicBrige.Instance.GoMainPlayer = null;
	}

	private void DestroyObj(Obj obj)
	{
		if (obj != null && obj.gameObject != null)
		{
			Object.Destroy(obj.gameObject);
		}
	}
}
