/*
 * Lists every FB_DestinyBloodBase entry with its level from DestinyManager in one label. The label
 * is refreshed when Event_DestinyBloodRedPoint fires while the page is enabled. Enabling asks the
 * manager to load the blood part and shows its TaiZi object once loaded; disabling hides it. The
 * static IsMeetCondition finds the next blood that can be mixed.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

/// <summary>
/// 天命界面（DestinyUI）的血脉页：显示各血脉（FB_DestinyBloodBase）的等级，血脉数据由 DestinyManager 保存，
/// 服务器回包（GC_UnlockNewBlood_Ret / GC_LevelUpBlood_Ret）更新后发 Event_DestinyBloodRedPoint，本页随之刷新。
/// IsMeetCondition 给红点与跳转用：有可以融合（解锁）的下一条血脉时返回它的编号。
/// </summary>
public class DestinyUI_Blood : ComponentBase
{
	/// <summary>血脉融合（解锁下一条血脉），对应 EUpAndRedPointType.Type_Destiny_BloodMix</summary>
	public const int K_Mix = 1;

	private UILabel m_BloodLabel;

	private static DestinyManager Manager
	{
		get { return GameManager.gameManager.TheDestinyManager; }
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstLabel.Count > 0)
		{
			m_BloodLabel = attrList.m_lstLabel[0];
		}
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyBloodRedPoint, Refresh);
		// The label is first filled in OnBloodLoaded, once the manager has finished loading, not
		// here.
		Manager.LoadPart_Blood(OnBloodLoaded);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyBloodRedPoint, Refresh);
		Manager.SetBloodTaiZiObjActive(false);
	}

	private void OnBloodLoaded()
	{
		Manager.SetBloodTaiZiObjActive(true);
		Refresh();
	}

	/// <summary>各血脉的名字与等级，一行一条</summary>
	public void Refresh()
	{
		if (m_BloodLabel == null)
		{
			return;
		}
		StringBuilder sb = new StringBuilder();
		List<FB_DestinyBloodBase> bloodList = FB_DestinyBloodBaseProvider.Instance.ListData;
		for (int i = 0; i < bloodList.Count; i++)
		{
			if (sb.Length > 0)
			{
				sb.Append('\n');
			}
			// Lines follow ListData order; two entries give "Name Lv.2" and "Name Lv.0" separated
			// by a newline, with no trailing newline.
			sb.Append(bloodList[i].Name).Append(" Lv.").Append(Manager.GetBloodData(bloodList[i].ID).Level);
		}
		UIManager.SetLabel(m_BloodLabel, sb.ToString());
	}

	public static bool IsMeetCondition()
	{
		int subType;
		// True only for a positive returned id; -1 means there is nothing to mix.
		return IsMeetCondition(out subType) > 0;
	}

	/// <summary>天命已开放、有一条还没融合而前一条已融合（或它是第一条）的血脉时返回它的编号，subType 为 K_Mix；否则返回 -1</summary>
	public static int IsMeetCondition(out int subType)
	{
		subType = -1;
		int func = (int)BitFunctionOpenType.BFO_FishingDestinyOpen;
		// While the destiny function bit is off, nothing is scanned and -1 is returned.
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, func))
		{
			return -1;
		}
		List<FB_DestinyBloodBase> bloodList = FB_DestinyBloodBaseProvider.Instance.ListData;
		// Scanning stops at the first entry with level 0. With levels 2, 1, 0, 0 it returns the
		// third entry's id with subType K_Mix. With every level above 0 it returns -1.
		for (int i = 0; i < bloodList.Count; i++)
		{
			if (Manager.GetBloodData(bloodList[i].ID).Level > 0)
			{
				continue;
			}
			if (i == 0 || Manager.GetBloodData(bloodList[i - 1].ID).Level > 0)
			{
				subType = K_Mix;
				return bloodList[i].ID;
			}
			break;
		}
		return -1;
	}
}
