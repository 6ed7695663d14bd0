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
		if (vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + vInfo.ItemIndex - 1)) >= 10)
		{
			return;
		}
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
		int num = default(int);
		int num2 = default(int);
		int num3;
		if (vInfo.ConsumMoney < 0)
		{
			num = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId);
			num2 = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + vInfo.ItemIndex - 1));
			if (num2 < 0)
			{
				num2 = 0;
			}
			if (num2 <= 0 || vInfo.ConsumNum > num)
			{
				CanBtn.SetActive(value: false);
				NoBtn.SetActive(value: true);
			}
			else
			{
				CanBtn.SetActive(value: true);
				NoBtn.SetActive(value: false);
			}
			if (vInfo.ConsumNum > num)
			{
				UILabel cost = m_Cost;
				string text = "[FF5D6B]";
				string text2 = num.ToString();
				string text3 = "/";
				num3 = vInfo.ConsumNum;
				cost.text = text + text2 + text3 + num3.ToString();
			}
			else
			{
				UILabel cost2 = m_Cost;
				string text4 = "[FBFFFF]";
				string text5 = num.ToString();
				string text6 = "/";
				num3 = vInfo.ConsumNum;
				cost2.text = text4 + text5 + text6 + num3.ToString();
			}
		}
		else
		{
			long moneyByType = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vInfo.ConsumMoney);
			num2 = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(612 + vInfo.ItemIndex - 1));
			if (num2 < 0)
			{
				num2 = 0;
			}
			if (num2 <= 0 || (long)vInfo.ConsumNum > moneyByType)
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
				string text7 = "[FF5D6B]";
				string text8 = moneyByType.ToString();
				string text9 = "/";
				num3 = vInfo.ConsumNum;
				cost3.text = text7 + text8 + text9 + num3.ToString();
			}
			else
			{
				UILabel cost4 = m_Cost;
				string text10 = "[FBFFFF]";
				string text11 = moneyByType.ToString();
				string text12 = "/";
				num3 = vInfo.ConsumNum;
				cost4.text = text10 + text11 + text12 + num3.ToString();
			}
		}
	}

	public void InitItem(FestivalShopItemInfo Info)
	{
		SetAttributeList();
		vInfo = Info;
		FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(Info.ItemId);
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
