/*
 * Shows one row of a score-gated reward: InitReward stores the table row, fills the description
 * and the item grid from the bonus row picked by mission data 1054, then SetLingQu chooses which
 * of the claim button, the not-enough-score state and the claimed state is visible. The claim
 * button sends an exchange request with the stored row's ID. Pooled item controls are handed back
 * to the pool before destruction.
 */
using Games.Item;
using Shark;
using System;
using UnityEngine;

public class TreasureRewardLogic : ComponentBase
{
	private UIGrid m_RewardGrid;

	private UILabel m_Dic;

	//领取道具
	private string m_Str1;

	//兑换领取
	private string m_Str2;

	//已经领取
	private string m_Str3;

	private UILabel m_LingQuLabel;

	private UILabel m_NoLingQuLabel;

	private GameObject m_LingQuBtn;

	private GameObject m_YiLingQu;

	//没领取  按钮上label显示 外传积分不足
	private GameObject m_NoLingQu;

	private GameObject m_LingQuEff;

	private FB_EternalTreasureReward vInfo;

	/// <summary>
	/// Item display bit mask passed to ChangeItem; Awake replaces this initial value with the one
	/// computed for show type 1201.
	/// </summary>
	private int m_treasureRewardItemBitNum = 1048575;

	public override void Awake()
	{
		InitAttr();
		m_Str1 = StrDictionary.GetClientDictionaryString(2040468);
		m_Str2 = StrDictionary.GetClientDictionaryString(2040469);
		m_Str3 = StrDictionary.GetClientDictionaryString(1990003);
		m_treasureRewardItemBitNum = Utils.GetBitNumOfItemShowTypeList(1201);
		OnEnable();
	}

	private void InitAttr()
	{
		AttributeList attrList = GetAttrList();
		m_RewardGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_Dic = attrList.m_lstGameObj[1].GetComponent<UILabel>();
		m_LingQuBtn = attrList.m_lstGameObj[2];
		m_YiLingQu = attrList.m_lstGameObj[3];
		m_NoLingQu = attrList.m_lstGameObj[4];
		m_LingQuEff = attrList.m_lstGameObj[5];
		m_LingQuLabel = attrList.m_lstLabel[0];
		m_NoLingQuLabel = attrList.m_lstLabel[1];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickEchange));
	}

	/// <summary>
	/// Reads raw mission data for the given id; callers pass the row's FlagId and read it as a
	/// claim state of 0, 1 or 2.
	/// </summary>
	public int GetTreasureRecord(int Index)
	{
		return GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Index);
	}

	//按钮 兑换奖励
	public void OnClickEchange()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		CG_ExchangeTreasure_Ask cG_ExchangeTreasure_Ask = new CG_ExchangeTreasure_Ask();
		// Uses the row stored by InitReward, so InitReward must run before the button is clicked.
		cG_ExchangeTreasure_Ask.ExchangeIndex = vInfo.ID;
		NetworkSystem.Instance.SendMessage(cG_ExchangeTreasure_Ask);
	}

	//设置 领取/兑换 
	public void SetLingQu()
	{
		// States by record: 2 means claimed; record 1 with flag 802 clear also means claimed;
		// otherwise a score below ScoreLimit shows m_NoLingQu and enough score shows the button
		// with its effect. Any other record leaves the objects unchanged. Example: record 0, score
		// 80, ScoreLimit 100 shows m_NoLingQu.
		bool missionFlagById = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)802); //1：兑换领取   0：已经领取
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)134); //当前积分
		int treasureRecord = GetTreasureRecord(vInfo.FlagId);  //领取计数

		string lingQuText = string.Empty;
		if (missionFlagById)
		{
			lingQuText = ((treasureRecord == 1) ? m_Str1 : m_Str2);
		}
		else
		{
			lingQuText = m_Str3;
		}
		m_LingQuLabel.text = lingQuText;
		m_NoLingQuLabel.text = lingQuText;
		if (treasureRecord == 0 || treasureRecord == 1)
		{
			if (!missionFlagById && treasureRecord == 1)
			{
				m_YiLingQu.SetActive(value: true);
				m_LingQuBtn.SetActive(value: false);
				m_NoLingQu.SetActive(value: false);
				m_LingQuEff.SetActive(value: false);
			}
			else if (missionDataById < vInfo.ScoreLimit)
			{
				m_LingQuBtn.SetActive(value: false);
				m_NoLingQu.SetActive(value: true);
				m_YiLingQu.SetActive(value: false);
				m_LingQuEff.SetActive(value: false);
			}
			else
			{
				m_LingQuBtn.SetActive(value: true);
				m_LingQuEff.SetActive(value: true);
				// The effect is created only once; later calls just toggle m_LingQuEff.
				if (m_LingQuEff.transform.childCount == 0)
					EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", m_LingQuEff, 0, "BG_FirstEffect");

				m_YiLingQu.SetActive(value: false);
				m_NoLingQu.SetActive(value: false);
			}
		}
		else if (treasureRecord == 2)
		{
			m_YiLingQu.SetActive(value: true);
			m_LingQuBtn.SetActive(value: false);
			m_NoLingQu.SetActive(value: false);
			m_LingQuEff.SetActive(value: false);
		}
	}

	public void InitReward(FB_EternalTreasureReward vReward)
	{
		if (vReward == null)
		{
			return;
		}
		vInfo = vReward;
		m_Dic.text = StrDictionary.GetClientDictionaryString(vReward.DicId);
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1054); //当前关卡
		// Mission data 1054 is the index into the reward's bonus list; a missing bonus row leaves
		// the grid and buttons unchanged.
		FB_SYHBonusByStage dataById = FB_SYHBonusByStageProvider.Instance.GetDataById(vInfo.GetBonusIndexList(missionDataById));
		if (dataById != null)
		{
			GameObject commonItemByCommonItemType = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Small);
			// Old children are destroyed before pooled items are added, and item ids of 0 or less
			// are skipped.
			NGUITools.DestroyChildren(m_RewardGrid.transform);
			for (int i = 0; i < dataById.ItemIDListLength; i++)
			{
				if (dataById.GetItemIDList(i) > 0)
				{
					UIItemCtrl uIItemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemSmall", m_RewardGrid.transform, objPrefab: commonItemByCommonItemType);
					CItem vItem = new CItem();
					vItem.ItemShowGetPath = false;
					vItem.ItemId = dataById.GetItemIDList(i);
					vItem.ItemCount = dataById.GetItemNumList(i);
					uIItemCtrl.ChangeItem(vItem, m_treasureRewardItemBitNum);
					uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
					uIItemCtrl.m_ShowGetPath = false;
				}
				m_RewardGrid.Reposition();
			}
			SetLingQu();
		}
	}

	public override void OnPreDestroy()
	{
		base.OnPreDestroy();
		// Hands the controls back to GameObjPool under the same SquareItemSmall key used in
		// InitReward.
		Singleton<GameObjPool>.Instance.PutAllChild<UIItemCtrl>("SquareItemSmall", m_RewardGrid?.transform);
	}
}
