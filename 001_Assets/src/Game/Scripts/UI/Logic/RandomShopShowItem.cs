/*
 * Fills one showcase row. InitShowItem stores the shop entry and shows its price and item icon.
 * RefreshItemNum shows the limit minus the quantity already bought, found by matching m_ShopId in
 * PlayerDataPool.PurchaseInfo.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// 随机商店展示区内容
/// </summary>
public class RandomShopShowItem : ComponentBase
{
	#region Prefab绑定
	private UIItemCtrl m_ShowItem;
	private UILabel	 m_Cost;
	private UILabel	 m_Remain;
	private UISprite	 m_ItemIcon;
	#endregion

	private SMDRandomShopData m_Info;

	private int m_BitNum;
	
	private void InitInspector()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);

		var vAtt = this.transform.GetComponent<AttributeList>();
		List<GameObject> lstGo = vAtt.m_lstGameObj;
		m_ShowItem = CheckAndAddComp<UIItemCtrl>(lstGo[0]);

		List<UILabel> lstLabel = vAtt.m_lstLabel;
		m_Cost = lstLabel[0];
		m_Remain = lstLabel[1];

		List<UISprite> lstSprite = vAtt.m_lstSprite;
		m_ItemIcon = lstSprite[0];
	}

	public override void Awake()
	{
		InitInspector();
	}
	
	/// <summary>
	/// 同步随机商店展示区的所有信息
	/// </summary>
	public void InitShowItem(SMDRandomShopData vData)
	{
		m_Info = vData;
        // An item id missing from the item table leaves the labels and icon untouched, but m_Info
        // is already stored for later RefreshItemNum calls.
        if (FB_CommonItemProvider.Instance.GetDataById(m_Info.m_ItemId) == null)
        {
            return;
        }
        m_Cost.text = m_Info.m_ConsumNum.ToString();
		RefreshItemNum();

		CItem item = new CItem();
		item.ItemId = m_Info.m_ItemId;
		m_ShowItem.ChangeItem(item, m_BitNum);
		m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
	}

	public void RefreshItemNum()
	{
		StringBuilder strLimit = MyStrBuilder.Get();
		// Needs m_Info set by InitShowItem first. The color tag depends on whether any remain:
		// limit 3 with 1 bought shows 2 in the first color, and limit 3 with 3 bought shows 0 in
		// the second.
		strLimit.Append(m_Info.m_CountLimit - GetRemainNum(m_Info) > 0 ? "[5FFFB9FF]" : "[ff5d6bFF]");
		strLimit.Append(StrDictionary.GetClientDictionaryString(1671037));
		strLimit.Append("：");
		strLimit.Append((int)(m_Info.m_CountLimit - GetRemainNum(m_Info)));
		string tLimit = strLimit.ToString();
		MyStrBuilder.Recycle(strLimit);
		m_Remain.text = tLimit;
	}

	/// <summary>
	/// Returns the bought quantity for the entry's shop id, or 0 when no purchase record matches.
	/// </summary>
	public int GetRemainNum(SMDRandomShopData vData)
	{
		List<SMDRandomShopData> tData = GameManager.gameManager.PlayerDataPool.PurchaseInfo;
		for (int i = 0; i < tData.Count; i++)
		{
			if (tData[i].m_ShopId == vData.m_ShopId)
			{
				return tData[i].m_ItemCount;
			}
		}
		return 0;
	}
}
