/*
 * Keeps the owned accessories and the ids of the head frame and chat bubble in use. This state
 * changes only in the fill and On* handlers, never when a request is sent. Each request method
 * builds one CG_Peishi_Ask through SendAsk. An accessory's kind is found by looking its id up in
 * FB_PeiShiCompoundBase. Bulk fill, add and discharge refresh both panels through FireChanged,
 * while a change fires only the event for the kind that changed.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 配饰（头像框、聊天气泡）：已拥有的配饰和正在用的两件。GC_SyncPeiShiData 整体下发，GC_PeiShi_Ret 逐件增、换、卸；
/// 界面的操作发 CG_Peishi_Ask（OptType 0 添加，1 替换，2 卸下），等服务器回复后再改这里的数据。
/// 配饰表 FB_PeiShiCompoundBase 的 Type / 100：1 聊天气泡，2 头像框。
/// </summary>
public class PeiShiData
{
	/// <summary>
	/// These values are written into CG_Peishi_Ask.OptType by the three request methods.
	/// </summary>
	public const int OptAdd = 0;
	public const int OptChange = 1;
	public const int OptDischarge = 2;

	private const int TypeChat = 1;
	private const int TypeHead = 2;

	private List<SMDPeiShiUnitData> m_PeiShiList = new List<SMDPeiShiUnitData>();

	/// <summary>
	/// -1 means nothing of that kind is in use; OnDischargePeiShiUnit sets the field back to -1.
	/// </summary>
	public int CurHeadPeiShiID = -1;
	public int CurChatPeiShiID = -1;

	public void FillPeiShiData(int nCurHeadId, int nCurChatId, List<SMDPeiShiUnitData> lstPeiShi)
	{
		CurHeadPeiShiID = nCurHeadId;
		CurChatPeiShiID = nCurChatId;
		m_PeiShiList.Clear();
		if (lstPeiShi != null)
		{
			m_PeiShiList.AddRange(lstPeiShi);
		}
		FireChanged();
	}

	public bool IsContains(int nId)
	{
		return GetPeiShiUnit(nId) != null;
	}

	public SMDPeiShiUnitData GetPeiShiUnit(int nId)
	{
		for (int i = 0; i < m_PeiShiList.Count; i++)
		{
			if (m_PeiShiList[i] != null && m_PeiShiList[i].Id == nId)
			{
				return m_PeiShiList[i];
			}
		}
		return null;
	}

	// 已拥有的头像框（新列表，调用者可以清空）
	public List<SMDPeiShiUnitData> GetHeadList()
	{
		return GetListByType(TypeHead);
	}

	// 已拥有的聊天气泡（新列表，调用者可以清空）
	public List<SMDPeiShiUnitData> GetChatList()
	{
		return GetListByType(TypeChat);
	}

	private List<SMDPeiShiUnitData> GetListByType(int nType)
	{
		List<SMDPeiShiUnitData> result = new List<SMDPeiShiUnitData>();
		for (int i = 0; i < m_PeiShiList.Count; i++)
		{
			SMDPeiShiUnitData unit = m_PeiShiList[i];
			if (unit == null)
			{
				continue;
			}
			FB_PeiShiCompoundBase tab = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(unit.Id);
			// Ids missing from the table are left out. For example, a Type of 205 gives 205 / 100
			// = 2, a head frame, and a Type of 150 gives 1, a chat bubble.
			if (tab != null && tab.Type / 100 == nType)
			{
				result.Add(unit);
			}
		}
		return result;
	}

	// 用背包里的配饰道具激活一件配饰
	public void AddNewPeiShiUnit(int nItemId, long lItemGuid)
	{
		SendAsk(OptAdd, nItemId, lItemGuid);
	}

	// 换上一件已拥有的配饰
	public void ChangePeiShiUnit(int nId)
	{
		// Changing and discharging act on an accessory already owned, so there is no bag item guid
		// to send, and -1 goes in its place.
		SendAsk(OptChange, nId, -1);
	}

	// 卸下正在用的配饰
	public void DischargePeiShiUnit(int nId)
	{
		SendAsk(OptDischarge, nId, -1);
	}

	private void SendAsk(int nOptType, int nId, long lItemGuid)
	{
		CG_Peishi_Ask ask = new CG_Peishi_Ask();
		ask.OptType = nOptType;
		ask.ID = nId;
		ask.ItemGuid = lItemGuid;
		NetworkSystem.Instance.SendMessage(ask);
	}

	public void OnAddPeiShiUnit(int nId, SMDPeiShiUnitData unit)
	{
		SMDPeiShiUnitData old = GetPeiShiUnit(nId);
		if (old != null)
		{
			// Any entry with the same id is removed first, so the list never holds that id twice.
			// A null unit only removes the old entry.
			m_PeiShiList.Remove(old);
		}
		if (unit != null)
		{
			m_PeiShiList.Add(unit);
		}
		FireChanged();
	}

	public void OnChangePeiShiUnit(int nId)
	{
		FB_PeiShiCompoundBase tab = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(nId);
		if (tab == null)
		{
			return;
		}
		// An id not in the table, or whose type is neither 1 nor 2, changes nothing and fires no
		// event.
		if (tab.Type / 100 == TypeHead)
		{
			CurHeadPeiShiID = nId;
			CEventManager.Instance.FireEvent(EEventType.Event_OnPeiShiHeadChange);
		}
		else if (tab.Type / 100 == TypeChat)
		{
			CurChatPeiShiID = nId;
			CEventManager.Instance.FireEvent(EEventType.Event_OnPeiShiChatChange);
		}
	}

	public void OnDischargePeiShiUnit(int nId)
	{
		if (CurHeadPeiShiID == nId)
		{
			CurHeadPeiShiID = -1;
		}
		if (CurChatPeiShiID == nId)
		{
			CurChatPeiShiID = -1;
		}
		FireChanged();
	}

	// 头像框、聊天气泡的界面都刷新
	private void FireChanged()
	{
		CEventManager.Instance.FireEvent(EEventType.Event_OnPeiShiHeadChange);
		CEventManager.Instance.FireEvent(EEventType.Event_OnPeiShiChatChange);
	}
}
