/*
 * Runs a seven-day investment panel. The player picks a plan type and opens it through a
 * CG_Level2PwdShow request, then sees one reward row per plan day with its claim state, both
 * currency balances and a countdown. Plan type, open date and claimed-day bits all come from
 * mission data. ResetOpenTouZiTime turns the packed open date into OpenTouZiTime, which GetStage
 * and UpdateCoolDown read, so it must run before InitGift. Awake binds widgets, restores the saved
 * plan and calls OnEnable for events and the timer, then builds the list; Event_SelectYuanBao and
 * Event_UpdateYueKaPanel rebuild it later.
 */
using System;
using System.Collections.Generic;
using GameMain;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Mission;
using Shark;
using UnityEngine;

public class MergeYuanBaoTouZi : ComponentBase
{
	public UIGrid m_GiftGrid;

	public UIScrollView m_GiftScrollView;

	public GameObject m_GiftTypeObj;

	public UILabel m_BindYuanBao;

	public UILabel m_YuanBao;

	public GameObject m_Type1;

	public GameObject m_Type3;

	public GameObject m_SelectPanel;

	public UIGrid m_SelectGrid;

	public GameObject m_SelectTypeObj;

	public UILabel m_SelectLable;

	private UILabel m_TimeLabel;

	public GameObject m_SelectBg;

	public GameObject m_OnClickBg;

	private GameObject itemRoot01;

	private GameObject itemRoot02;

	/// <summary>
	/// Plan type shown by default; Awake replaces it with the stored plan type when that is
	/// non-zero.
	/// </summary>
	public int SelectIndex = 3;

	/// <summary>
	/// -1 means no countdown timer exists; OnEnable creates one only in that state, and the ended
	/// branch of UpdateCoolDown resets it to -1.
	/// </summary>
	private int timerID = -1;

	private DateTime OpenTouZiTime;

	/// <summary>
	/// Packed open date from mission data; 0 or less means the plan is not opened, and
	/// OpenTouZiTime is then not refreshed.
	/// </summary>
	private int nOpenTouZiTime = -1;

	/// <summary>
	/// Last whole-day count of the countdown; starting at -1 makes the first UpdateCoolDown call
	/// rebuild the list.
	/// </summary>
	private int nCurDay = -1;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		m_GiftGrid = lstGameObj[0].GetComponent<UIGrid>();
		m_GiftScrollView = lstGameObj[1].GetComponent<UIScrollView>();
		m_GiftTypeObj = lstGameObj[2];
		m_BindYuanBao = lstGameObj[3].GetComponent<UILabel>();
		m_YuanBao = lstGameObj[4].GetComponent<UILabel>();
		m_Type1 = lstGameObj[5];
		m_Type3 = lstGameObj[6];
		m_SelectPanel = lstGameObj[7];
		m_SelectGrid = lstGameObj[8].GetComponent<UIGrid>();
		m_SelectTypeObj = lstGameObj[9];
		m_SelectLable = lstGameObj[10].GetComponent<UILabel>();
		m_SelectBg = lstGameObj[11];
		m_TimeLabel = attrList.m_lstLabel[0];
		m_OnClickBg = lstGameObj[12];
		// The open handler sits on the child named Sprite under m_Type1, and the close handler on
		// the Mask sibling of m_SelectBg.
		UIEventListener.Get(m_Type1.transform.Find("Sprite").gameObject).onClick = OnClickKaiTong;
		UIEventListener.Get(m_OnClickBg).onClick = SelectBtnOnClick;
		UIEventListener.Get(m_SelectBg.transform.parent.Find("Mask").gameObject).onClick = OnCloseSelect;
		// Two separate empty nodes, one paired with the reward grid and one with the select grid,
		// for NGUITools.HideChildren and GetChild.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(gameObject);
		}
		EffectManager.Instance.CreateEffect(6005, lstGameObj[13]);
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiType);
		if (missionDataById != 0)
		{
			SelectIndex = missionDataById;
		}
		// OnEnable runs before InitGift so the open date is loaded when GetStage computes the
		// stages.
		OnEnable();
		InitGift(SelectIndex);
		InitTipPanel();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SelectYuanBao, SelectUpdateInfo);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYueKaPanel, UpdateReqInfo);
		ResetOpenTouZiTime();
		m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
		m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
		if (timerID < 0)
		{
			timerID = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, UpdateCoolDown, null);
		}
		// Called once directly so the label is filled at once rather than on the first timer tick.
		UpdateCoolDown(null);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SelectYuanBao, SelectUpdateInfo);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYueKaPanel, UpdateReqInfo);
	}

	public void UpdateReqInfo()
	{
		ResetOpenTouZiTime();
		m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
		m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiType);
		InitTipPanel();
		// The stored plan type is passed directly; SelectIndex is not updated here.
		InitGift(missionDataById);
	}

	private void ResetOpenTouZiTime()
	{
		nOpenTouZiTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiOpenTime);
		if (nOpenTouZiTime > 0)
		{
			// The value is packed as (year - 2000) * 10000 + month * 100 + day and is decoded here
			// into a DateTime at midnight.
			OpenTouZiTime = new DateTime(nOpenTouZiTime / 10000 + 2000, nOpenTouZiTime / 100 % 100, nOpenTouZiTime % 100);
		}
	}

	public void SelectUpdateInfo(int Index)
	{
		SelectIndex = Index;
		InitGift(Index);
		OnCloseSelect(null);
	}

	public void UpdateCoolDown(object o)
	{
		ServerConfig sConfig = GameManager.gameManager.ServerCfg;
		TimeSpan timeSpan = TimeSpan.Zero;
		if (nOpenTouZiTime > 0)
		{
			// DateTime(long) takes 100-ns ticks, so multiplying by 10000 treats CurServerTime as
			// milliseconds. An opened plan ends seven days after its open date; otherwise the
			// server-wide end time is used.
			timeSpan = OpenTouZiTime.AddDays(7.0) - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		}
		else
		{
			timeSpan = sConfig.MergeTouZiEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		}
		// Stages depend on elapsed whole days, so the list is rebuilt whenever the day part of the
		// remaining time changes, for example from 3 to 2.
		if (nCurDay != timeSpan.Days)
		{
			nCurDay = timeSpan.Days;
			InitGift(SelectIndex);
		}
		if (timeSpan.Days > 0)
		{
			// Leading zero units are dropped: 0 days, 2 h, 5 min and 9 s prints only hours,
			// minutes and seconds.
			m_TimeLabel.text = timeSpan.Days + Utils.Day + timeSpan.Hours + Utils.Hour + timeSpan.Minutes + Utils.Minute + timeSpan.Seconds + Utils.Second;
		}
		else if (timeSpan.Hours > 0)
		{
			m_TimeLabel.text = timeSpan.Hours + Utils.Hour + timeSpan.Minutes + Utils.Minute + timeSpan.Seconds + Utils.Second;
		}
		else if (timeSpan.Minutes > 0)
		{
			m_TimeLabel.text = timeSpan.Minutes + Utils.Minute + timeSpan.Seconds + Utils.Second;
		}
		else if (timeSpan.Seconds >= 0)
		{
			m_TimeLabel.text = timeSpan.Seconds + Utils.Second;
		}
		else if (timeSpan.Seconds < 0)
		{
			m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1667049);
			TimerManager.Inst.RemoveTimer(timerID);
			timerID = -1;
			CEventManager.Instance.FireEvent(EEventType.Event_CheckXianYuTag);
		}
	}

	public void InitGift(int OpenIndex)
	{
		FB_MergeTouZiType dataById = FB_MergeTouZiTypeProvider.Instance.GetDataById(OpenIndex);
		if (dataById == null)
		{
			return;
		}
		// The cost label is set before the grid check, so it updates even without a grid.
		m_SelectLable.text = dataById.MoneyConsum.ToString();
		if (m_GiftGrid == null)
		{
			return;
		}
		NGUITools.HideChildren(m_GiftGrid, itemRoot01, 0);
		List<FB_MergeTouZi> listData = FB_MergeTouZiProvider.Instance.ListData;
		List<FB_MergeTouZi> pageTouZiList = new List<FB_MergeTouZi>();
		for (int i = 0; i < listData.Count; i++)
		{
			// Rows belong to a plan by ID / 100, so ID 305 is a row of plan type 3.
			if (listData[i].ID / 100 == OpenIndex)
			{
				pageTouZiList.Add(listData[i]);
			}
		}
		// Three passes set the order: claimable (2) first, then not yet reachable (3), then
		// claimed and missed (1 and 4), each in table order.
		for (int j = 0; j < pageTouZiList.Count; j++)
		{
			FB_MergeTouZi fB_MergeTouZi = pageTouZiList[j];
			if (fB_MergeTouZi != null && GetStage(fB_MergeTouZi) == 2)
			{
				GameObject giftObj = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
				MergeTouZiItem mergeTouZiItem = CheckAndAddComp<MergeTouZiItem>(giftObj);
				mergeTouZiItem.Init(fB_MergeTouZi);
			}
		}
		for (int k = 0; k < pageTouZiList.Count; k++)
		{
			FB_MergeTouZi fB_MergeTouZi2 = pageTouZiList[k];
			if (fB_MergeTouZi2 != null && GetStage(fB_MergeTouZi2) == 3)
			{
				GameObject giftObj = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
				MergeTouZiItem mergeTouZiItem2 = CheckAndAddComp<MergeTouZiItem>(giftObj);
				mergeTouZiItem2.Init(fB_MergeTouZi2);
			}
		}
		for (int l = 0; l < pageTouZiList.Count; l++)
		{
			FB_MergeTouZi fB_MergeTouZi3 = pageTouZiList[l];
			if (fB_MergeTouZi3 != null)
			{
				int stage = GetStage(fB_MergeTouZi3);
				if (stage != 3 && stage != 2)
				{
					GameObject giftObj = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
					MergeTouZiItem mergeTouZiItem3 = CheckAndAddComp<MergeTouZiItem>(giftObj);
					mergeTouZiItem3.Init(fB_MergeTouZi3);
				}
			}
		}
		m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
		m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
		m_GiftGrid.Reposition();
		m_GiftScrollView.ResetPosition();
	}

	public void InitTipPanel()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiOpenTime);
		int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiType);
		// A stored open date or a stored plan type switches from the open view, m_Type1, to
		// m_Type3.
		if (missionDataById > 0 || missionDataById2 > 0)
		{
			m_Type3.SetActive(true);
			m_Type1.SetActive(false);
		}
		else
		{
			m_Type3.SetActive(false);
			m_Type1.SetActive(true);
		}
	}

	public void OnClickKaiTong(GameObject vObj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		CG_Level2PwdShow cG_Level2PwdShow = new CG_Level2PwdShow();
		cG_Level2PwdShow.type = 22;
		NetworkSystem.Instance.SendMessage(cG_Level2PwdShow);
	}

	public void OnCloseSelect(GameObject vObj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		m_SelectPanel.SetActive(false);
		NGUITools.HideChildren(m_SelectGrid, itemRoot02, 0);
		m_SelectGrid.Reposition();
	}

	public void SelectBtnOnClick(GameObject vnObj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// The background height is set even when the method returns early below.
		m_SelectBg.gameObject.GetComponent<UIWidget>().height = 156;
		// Once a plan has an open date the list of plan types is not shown, so the type cannot be
		// changed.
		if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiOpenTime) > 0)
		{
			return;
		}
		NGUITools.HideChildren(m_SelectGrid, itemRoot02, 0);
		m_SelectGrid.Reposition();
		List<FB_MergeTouZiType> listData = FB_MergeTouZiTypeProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			GameObject tagObj = NGUITools.GetChild(m_SelectGrid.gameObject, itemRoot02, m_SelectTypeObj);
			MergeYuanBaoSelectTag mergeYuanBaoSelectTag = CheckAndAddComp<MergeYuanBaoSelectTag>(tagObj);
			// Every plan type in the table gets one tag, built from its row and ID.
			mergeYuanBaoSelectTag.InitItem(listData[i], listData[i].ID);
			m_SelectGrid.Reposition();
		}
		m_SelectPanel.SetActive(true);
	}

	public int GetStage(FB_MergeTouZi vCurTab)
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MergeTouZiRewardFlag);
		DateTime d = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		int rewardDay = vCurTab.RewardDay;
		// Elapsed days are truncated toward zero. With no open date, or more than seven elapsed
		// days, every row reports 3.
		if (nOpenTouZiTime > 0 && (int)(d - OpenTouZiTime).TotalDays <= 7)
		{
			// If bit rewardDay of the flag is set, the day is claimed and 1 is returned.
			if (BitOperator.GetBitFlag(missionDataById, rewardDay))
			{
				return 1;
			}
			// A row for day d is claimable only on elapsed day d - 1, and day 0 on any day in
			// range; after d - 1 it is missed (4). With 2 days elapsed, day 3 gives 2, day 2 gives
			// 4, and day 5 falls through to 3.
			if ((int)(d - OpenTouZiTime).TotalDays >= rewardDay - 1 && (int)(d - OpenTouZiTime).TotalDays <= 7)
			{
				if (rewardDay == 0 && !BitOperator.GetBitFlag(missionDataById, rewardDay))
				{
					return 2;
				}
				if (rewardDay != 0 && !BitOperator.GetBitFlag(missionDataById, rewardDay) && (int)(d - OpenTouZiTime).TotalDays == rewardDay - 1)
				{
					return 2;
				}
				return 4;
			}
		}
		return 3;
	}

	/// <summary>
	/// Names the values GetStage returns; InitGift compares the raw ints.
	/// </summary>
	private enum EStageType
	{
		Type_Opened = 1,
		Type_CanOpen = 2,
		Type_NoOpen = 3,
		Type_Miss = 4
	}
}
