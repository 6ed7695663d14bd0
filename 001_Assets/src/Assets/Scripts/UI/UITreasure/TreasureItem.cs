/*
 * Wraps one item control in a list cell. Shen-zhuang equipment is shown with its own show-type
 * bits, other items with the default ones. The cell also stores its index and click handler; Reset
 * clears both.
 */
using Common;
using Games.Item;
using System.Collections.Generic;
using UnityEngine;

public class TreasureItem : ComponentBase
{
	public UIItemCtrl m_ItemCtrl;

	public GameObject MySelf;

	public int Index;

	private int m_BitNum;

	private int m_ShenZhuangBitNum;

	/// <summary>
	/// Starts the control empty with the default bits, so an unused cell shows nothing.
	/// </summary>
	public override void Awake()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(6303);
		m_ShenZhuangBitNum = Utils.GetBitNumOfItemShowTypeList(6310);
		List<GameObject> lstGameObj = GetAttrList().m_lstGameObj;
		m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[0]);
		m_ItemCtrl.ChangeItem(null, m_BitNum);
	}

	public void Init(Games.Item.CItem vItem, int nIndex, UIEventListener.VoidDelegate del)
	{
		if (vItem.IsShenZhuangEquipMent())
		{
			m_ItemCtrl.ChangeItem(vItem, m_ShenZhuangBitNum);
		}
		else
		{
			m_ItemCtrl.ChangeItem(vItem, m_BitNum);
		}
		Index = nIndex;
		m_ItemCtrl.SetButtonClick(del);
	}

	public void Reset()
	{
		m_ItemCtrl.ChangeItem(null, m_BitNum);
		m_ItemCtrl.SetButtonClick((UIEventListener.VoidDelegate)null);
	}
}
