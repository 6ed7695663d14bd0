/*
 * Shows one card bond reward tier. On Awake it reads its widgets from the attribute list, spawns
 * four item slots from a shared prefab and hooks up the claim button. The owner then fills the row
 * through InitUIItemCtrl, SetConditionLabel and SetGetRewardState. SetConditionLabel must run
 * before SetGetRewardState, because the effect check reads the counts it stores. A click on claim
 * checks the activity window, the counts and bag space before asking the server for the stored
 * tab's reward.
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;

public class CardRankJiBanRewardItem : ComponentBase
{
	private int m_BitNum;

	private int m_HaveCount;

	private int m_NeedCount;

	private int m_TabId;

	private GameObject[] m_ItemObjArr = new GameObject[4];

	private UIItemCtrl[] m_UIItemCtrlArr = new UIItemCtrl[4];

	private GameObject m_SquareItemSmallPrefab;

	private GameObject m_ItemRoot1;

	private GameObject m_ItemRoot2;

	private GameObject m_ItemRoot3;

	private GameObject m_ItemRoot4;

	private GameObject m_BtnEffectRoot;

	private UILabel m_ConditionLabel;

	private UIButton m_GetBtn;

	private UISprite m_AlreadyGetBtn;

	public override void Awake()
	{
		// The bit number is computed once here and passed to every ChangeItem call.
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(5402);
		InitAttr();
		Init();
	}

	private void InitAttr()
	{
		AttributeList attrList = GetAttrList();
		// The attribute list order is fixed: index 0 is the prefab, 1 to 4 are the slot roots and
		// 5 is the button effect root.
		m_SquareItemSmallPrefab = attrList.m_lstGameObj[0];
		m_ItemRoot1 = attrList.m_lstGameObj[1];
		m_ItemRoot2 = attrList.m_lstGameObj[2];
		m_ItemRoot3 = attrList.m_lstGameObj[3];
		m_ItemRoot4 = attrList.m_lstGameObj[4];
		m_BtnEffectRoot = attrList.m_lstGameObj[5];
		m_ConditionLabel = attrList.m_lstLabel[0];
		m_AlreadyGetBtn = attrList.m_lstSprite[0];
		m_GetBtn = attrList.m_lstUIButton[0];
		m_GetBtn.onClick.Add(new EventDelegate(GetBtnClick));
	}

	public override void OnEnable()
	{
	}

	public override void OnDisable()
	{
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		OnDisable();
	}

	private void Init()
	{
		// The slots are created in Awake so that they already exist when InitUIItemCtrl fills them
		// in reward-list order.
		m_ItemObjArr[0] = NGUITools.AddChild(m_ItemRoot1.gameObject, m_SquareItemSmallPrefab, false);
		m_ItemObjArr[1] = NGUITools.AddChild(m_ItemRoot2.gameObject, m_SquareItemSmallPrefab, false);
		m_ItemObjArr[2] = NGUITools.AddChild(m_ItemRoot3.gameObject, m_SquareItemSmallPrefab, false);
		m_ItemObjArr[3] = NGUITools.AddChild(m_ItemRoot4.gameObject, m_SquareItemSmallPrefab, false);
	}

	public void InitUIItemCtrl(FB_CardJiBanActivateReward data)
	{
		m_TabId = data.Id;
		for (int i = 0; i < data.RewardItemIdListLength; i++)
		{
			CItem item = new CItem();
			item.ItemId = data.GetRewardItemIdList(i);
			m_UIItemCtrlArr[i] = this.CheckAndAddComp<UIItemCtrl>(m_ItemObjArr[i], true, null);
			m_UIItemCtrlArr[i].ChangeItem(item, m_BitNum);
			m_UIItemCtrlArr[i].SetCountLabel(data.GetRewardItemNumList(i));
			m_UIItemCtrlArr[i].SetBtnOnClickNoneBtnAndNoneGetPath();
		}
	}

	public void SetConditionLabel(int haveCount, int needCount)
	{
		m_HaveCount = haveCount;
		m_NeedCount = needCount;
		// For example, 3 of 5 picks string 171027, while 5 of 5 picks 171039.
		if (haveCount < needCount)
		{
			UIManager.SetLabel(m_ConditionLabel, StrDictionary.GetClientDictionaryString(171027, haveCount, needCount));
		}
		else
		{
			UIManager.SetLabel(m_ConditionLabel, StrDictionary.GetClientDictionaryString(171039, haveCount, needCount));
		}
	}

	public void SetGetRewardState(bool isReadyGet)
	{
		m_GetBtn.gameObject.SetActive(isReadyGet);
		m_AlreadyGetBtn.gameObject.SetActive(!isReadyGet);
		// The effect shows only when the reward is claimable and the count is met, so ready with 2
		// of 3 shows the button without the effect.
		m_BtnEffectRoot.SetActive(isReadyGet && !(m_HaveCount < m_NeedCount));
	}

	private void GetBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Multiplying by 10000 turns the value into 100ns ticks, so the server time is read as
		// milliseconds from year 1.
		DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// The start time counts as inside the window and the end time does not.
		if (serverTime >= GameManager.gameManager.ServerCfg.CardJiBanActivityStartTime && serverTime < GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
		{
			if (m_HaveCount < m_NeedCount)
			{
				MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(171028));
				return;
			}
			// At least four free bag slots are needed, one per reward slot.
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 4)
			{
				MessageTipManager.ShowTips(1512);
				return;
			}
			CG_CardGetRward_Ask rewardAsk = new CG_CardGetRward_Ask();
			rewardAsk.Type = 2;
			rewardAsk.TabId = m_TabId;
			NetworkSystem.Instance.SendMessage(rewardAsk);
		}
		else
		{
			MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2003127));
		}
	}
}
