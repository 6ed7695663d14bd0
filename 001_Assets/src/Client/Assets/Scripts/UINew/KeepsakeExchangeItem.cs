/*
 * Drives one exchange-shop row: it shows the reward item, a cost icon and a have/need label, and
 * enables the buy button only while purchases remain and the player holds enough of the cost.
 * InitItem binds the widgets, stores the FestivalShopItemInfo in vInfo and refreshes the row
 * through OnEcharge. EchargeBtn, hooked to CanBtn, reads vInfo again when it sends the purchase
 * request.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class KeepsakeExchangeItem : ComponentBase
{
	public UILabel m_ItemName;

        public UILabel m_Cost;

        public UIItemCtrl m_CostItem;

        public UIItemCtrl m_ShowItem;

        public const int ShopMoneyId = 150000009;

        public FestivalShopItemInfo vInfo;

        public GameObject CanBtn;

        public GameObject NoBtn;

        private GameObject m_effectRoot;

        private int m_BitNum;

        /// <summary>
        /// This runs on every InitItem. The onClick handler is assigned rather than added, so
        /// repeated calls keep a single handler. The effect is only created while m_effectRoot has
        /// no children, so effects are not stacked.
        /// </summary>
        private void SetAttributeList()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(9003);
		AttributeList attrList = GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		m_CostItem = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[0]);
		m_ShowItem = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[1]);
		CanBtn = lstGameObj[2];
		NoBtn = lstGameObj[3];
		m_effectRoot = lstGameObj[4];
		List<UILabel> lstLabel = attrList.m_lstLabel;
		m_ItemName = lstLabel[0];
		m_Cost = lstLabel[1];
		UIEventListener.Get(CanBtn).onClick = EchargeBtn;
		if (m_effectRoot.transform.childCount == 0)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_smaller", m_effectRoot, 0, "WS_UI_anniutishi_01_smaller");
		}
	}

	public void EchargeBtn(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// The mission counter id comes from ItemIndex: ItemIndex 1 reads id 612 and ItemIndex 3
		// reads 614. OnEcharge uses the same formula.
		if (vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + vInfo.ItemIndex - 1)) >= 10)
		{
			return;
		}
		// A negative ConsumMoney takes the item-cost path. Money is not checked here; OnEcharge
		// already hides CanBtn when money is short.
		if (vInfo.ConsumMoney < 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) < vInfo.ConsumNum)
		{
			FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(vInfo.ConsumItemId);
			MessageTipManager.ShowTips(2713, dataById.Name);
		}
		else if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
		{
			CG_TimeLimitActivity_Ask cG_TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
			cG_TimeLimitActivity_Ask.TimeLimitActivityId = 8;
			cG_TimeLimitActivity_Ask.SelectIndex = vInfo.ShopId;
			cG_TimeLimitActivity_Ask.BuyNum = 1;
			NetworkSystem.Instance.SendMessage(cG_TimeLimitActivity_Ask);
		}
		else
		{
			MessageTipManager.ShowTips(13050);
		}
	}

	public void OnEcharge()
	{
		int haveCount = default(int);
		int leftBuyCount = default(int);
		int needCount;
		if (vInfo.ConsumMoney < 0)
		{
			haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId);
			// Remaining purchases are CanBuyNum minus the counter, clamped to zero. For example, 5
			// allowed with 7 recorded gives 0 and shows NoBtn.
			leftBuyCount = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + vInfo.ItemIndex - 1));
			if (leftBuyCount < 0)
			{
				leftBuyCount = 0;
			}
			if (leftBuyCount <= 0 || vInfo.ConsumNum > haveCount)
			{
				CanBtn.SetActive(value: false);
				NoBtn.SetActive(value: true);
			}
			else
			{
				CanBtn.SetActive(value: true);
				NoBtn.SetActive(value: false);
			}
			// The label uses NGUI color tags and turns red when the player is short. Holding 3 of
			// a needed 5 gives "[FF5D6B]3/5", and holding 6 gives "[FBFFFF]6/5".
			if (vInfo.ConsumNum > haveCount)
			{
				UILabel cost = m_Cost;
				string colorTag = "[FF5D6B]";
				string haveText = haveCount.ToString();
				string separator = "/";
				needCount = vInfo.ConsumNum;
				cost.text = colorTag + haveText + separator + needCount.ToString();
			}
			else
			{
				UILabel cost2 = m_Cost;
				string colorTag = "[FBFFFF]";
				string haveText = haveCount.ToString();
				string separator = "/";
				needCount = vInfo.ConsumNum;
				cost2.text = colorTag + haveText + separator + needCount.ToString();
			}
		}
		else
		{
			// Here ConsumMoney is passed as the money type, and the balance is compared against
			// ConsumNum as a long.
			long moneyByType = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vInfo.ConsumMoney);
			leftBuyCount = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + vInfo.ItemIndex - 1));
			if (leftBuyCount < 0)
			{
				leftBuyCount = 0;
			}
			if (leftBuyCount <= 0 || (long)vInfo.ConsumNum > moneyByType)
			{
				CanBtn.SetActive(value: false);
				NoBtn.SetActive(value: true);
			}
			else
			{
				CanBtn.SetActive(value: true);
				NoBtn.SetActive(value: false);
			}
			if ((long)vInfo.ConsumNum > moneyByType)
			{
				UILabel cost3 = m_Cost;
				string colorTag = "[FF5D6B]";
				string haveText = moneyByType.ToString();
				string separator = "/";
				needCount = vInfo.ConsumNum;
				cost3.text = colorTag + haveText + separator + needCount.ToString();
			}
			else
			{
				UILabel cost4 = m_Cost;
				string colorTag = "[FBFFFF]";
				string haveText = moneyByType.ToString();
				string separator = "/";
				needCount = vInfo.ConsumNum;
				cost4.text = colorTag + haveText + separator + needCount.ToString();
			}
		}
	}

	public void InitItem(FestivalShopItemInfo Info)
	{
		SetAttributeList();
		vInfo = Info;
		FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(Info.ItemId);
		// If the item is missing from the table, vInfo is still stored, but the labels and icons
		// keep their previous contents.
		if (dataById == null)
		{
			return;
		}
		m_ItemName.text = dataById.Name;
		OnEcharge();
		CItem cItem = new CItem();
		cItem.ItemId = vInfo.ItemId;
		m_ShowItem.ChangeItem(cItem, m_BitNum);
		m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
		// A positive ConsumMoney shows the fixed ShopMoneyId item as the cost icon. Otherwise the
		// consumed item is shown with its get path enabled.
		if (vInfo.ConsumMoney > 0)
		{
			CItem cItem2 = new CItem();
			cItem2.ItemId = 150000009;
			m_CostItem.ChangeItem(cItem2, m_BitNum);
			m_CostItem.SetBtnOnClickNoneBtnAndNoneGetPath();
		}
		else
		{
			CItem cItem3 = new CItem();
			cItem3.ItemShowGetPath = true;
			cItem3.ItemId = vInfo.ConsumItemId;
			m_CostItem.ChangeItem(cItem3, m_BitNum);
			m_CostItem.m_ShowGetPath = true;
			m_CostItem.SetBtnOnClickNoneBtn();
		}
	}
}
