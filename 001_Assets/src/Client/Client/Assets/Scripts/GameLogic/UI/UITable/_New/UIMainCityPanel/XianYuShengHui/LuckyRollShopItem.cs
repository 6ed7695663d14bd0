using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// One good of the star grain (星糧) shop: the item it sells, its price in star grain (mission data
/// EMDI_LuckyRollGrainCount, which the shop shows as the player's money) and how many are left to buy
/// (CanBuyNum less the bought count kept in mission data 1401 + ItemIndex - 1, as the red point counts it).
/// The buy button asks the XianYuShengHui activity for one of it. The prefab's AttributeList: m_lstLabel[0] name,
/// [1] price, [2] left count; m_lstGameObj[0] the buy button, [1] the sold-out mark.
/// </summary>
public class LuckyRollShopItem : ComponentBase
{
	// the mission data that holds the bought count of the first good
	private const int FirstBoughtCountDataId = 1401;

	private const string StarGrainName = "星糧";

	public FestivalShopItemInfo vInfo;

	private UILabel m_ItemName;
	private UILabel m_Cost;
	private UILabel m_LeftNum;
	private GameObject m_BuyBtn;
	private GameObject m_SoldOut;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		List<UILabel> labels = attrList.m_lstLabel;
		if (labels.Count > 0) m_ItemName = labels[0];
		if (labels.Count > 1) m_Cost = labels[1];
		if (labels.Count > 2) m_LeftNum = labels[2];
		if (attrList.m_lstGameObj.Count > 0)
		{
			m_BuyBtn = attrList.m_lstGameObj[0];
			UIEventListener.Get(m_BuyBtn).onClick = OnClickBuy;
		}
		if (attrList.m_lstGameObj.Count > 1)
		{
			m_SoldOut = attrList.m_lstGameObj[1];
		}
	}

	private int GetLeftNum()
	{
		if (vInfo == null)
		{
			return 0;
		}
		int nBought = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(FirstBoughtCountDataId + vInfo.ItemIndex - 1));
		int nLeft = vInfo.CanBuyNum - nBought;
		return nLeft < 0 ? 0 : nLeft;
	}

	private int GetGrainCount()
	{
		return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LuckyRollGrainCount);
	}

	public void InitItem(FestivalShopItemInfo info)
	{
		vInfo = info;
		FB_CommonItem item = info != null ? FB_CommonItemProvider.Instance.GetDataById(info.ItemId) : null;
		if (m_ItemName != null)
		{
			m_ItemName.text = item != null ? item.Name : string.Empty;
		}
		OnEcharge();
	}

	// refresh the price colour, the left count and the buy button after a purchase or a money change
	public void OnEcharge()
	{
		if (vInfo == null)
		{
			return;
		}
		int nLeft = GetLeftNum();
		bool bEnough = GetGrainCount() >= vInfo.ConsumNum;
		if (m_Cost != null)
		{
			m_Cost.text = (bEnough ? "[FBFFFF]" : "[FF5D6B]") + vInfo.ConsumNum;
		}
		if (m_LeftNum != null)
		{
			m_LeftNum.text = nLeft.ToString();
		}
		if (m_BuyBtn != null)
		{
			m_BuyBtn.SetActive(nLeft > 0);
		}
		if (m_SoldOut != null)
		{
			m_SoldOut.SetActive(nLeft <= 0);
		}
	}

	private void OnClickBuy(GameObject go)
	{
		if (vInfo == null || GetLeftNum() <= 0)
		{
			return;
		}
		if (GetGrainCount() < vInfo.ConsumNum)
		{
			MessageTipManager.ShowTips(EStringTableDefs.emPartner_RandomCard_ItemEnough, StarGrainName);
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
		{
			MessageTipManager.ShowTips(EStringTableDefs.emCountLimit_SillBackpackSellItemNum);
			return;
		}
		CG_TimeLimitActivity_Ask ask = new CG_TimeLimitActivity_Ask();
		ask.TimeLimitActivityId = (int)ETriggerActivityype.ETA_XianYuShengHui;
		ask.SelectIndex = vInfo.ShopId;
		ask.BuyNum = 1;
		NetworkSystem.Instance.SendMessage(ask);
	}
}
