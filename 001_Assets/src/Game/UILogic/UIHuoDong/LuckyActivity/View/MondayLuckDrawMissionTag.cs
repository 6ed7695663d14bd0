/*
 * Shows one task row of the Monday lucky-draw activity: a ticket item with its reward count, a
 * description label and at most one of three buttons (received, receive, go to). Init must follow
 * Awake, which binds the widgets. Init hides all three buttons and picks one from the row ID, the
 * stored claim flag and a progress value read from mission data. The stage passed to Init gates
 * the clicks: receive sends a claim request only in Type_CanOpen, and go-to opens the row's UI
 * only in Type_NoOpen.
 */
using System;
using System.Text;
using GameMain;
using Games.GlobeDefine;
using Games.Item;
using Games.Mission;
using Shark;
using UnityEngine;

internal class MondayLuckDrawMissionTag : ComponentBase
{
	/// <summary>
	/// Values follow declaration order (0, 1, 2); Init casts its int stage argument straight to
	/// this enum.
	/// </summary>
	private enum EStageType
	{
		Type_Opened,
		Type_CanOpen,
		Type_NoOpen
	}

	private GameObject m_missionCanReceiveBtn;

	private GameObject m_missionReceivedBtn;

	private GameObject m_missionGoToBtn;

	private GameObject m_ticketItem;

	private UILabel m_Label;

	private UILabel m_CountLabel;

	private int m_BitNum;

	private int m_index = -1;

	/// <summary>
	/// Item shown as the reward icon in every row; only its count changes.
	/// </summary>
	private int ticketId = 160000067;

	private EStageType m_Stage;

	public override void Awake()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
		AttributeList attrList = GetAttrList();
		m_missionCanReceiveBtn = attrList.m_lstGameObj[0];
		m_missionReceivedBtn = attrList.m_lstGameObj[1];
		m_missionGoToBtn = attrList.m_lstGameObj[2];
		m_ticketItem = attrList.m_lstGameObj[3];
		m_Label = attrList.m_lstLabel[0];
		m_CountLabel = attrList.m_lstLabel[1];
		m_missionCanReceiveBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickReceive, m_missionCanReceiveBtn));
		m_missionGoToBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickGoTo, m_missionGoToBtn));
	}

	public void Init(FB_MondayLuckDrawMissions vTab, int vStage)
	{
		// ToString is taken before Recycle hands the pooled builder back.
		StringBuilder stringBuilder = MyStrBuilder.Get();
		stringBuilder.Append("x");
		stringBuilder.Append(vTab.RewardCount);
		string countText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		m_CountLabel.text = countText;
		m_Stage = (EStageType)vStage;
		// All three buttons are hidden first, so a row ID outside 0 to 2 shows none and keeps its
		// previous label text.
		m_missionReceivedBtn.SetActive(value: false);
		m_missionCanReceiveBtn.SetActive(value: false);
		m_missionGoToBtn.SetActive(value: false);
		CItem cItem = new CItem();
		cItem.ItemId = ticketId;
		cItem.ItemCount = vTab.RewardCount;
		CheckAndAddComp<UIItemCtrl>(m_ticketItem).ChangeItem(cItem, m_BitNum);
		CheckAndAddComp<UIItemCtrl>(m_ticketItem).SetBtnOnClickNoneBtnAndNoneGetPath();
		m_index = vTab.ID;
		// The claim flag id is offset from MISSION_DATA_ID_MonadyLuckDrawMission1 by the row ID,
		// so ID 2 reads the third consecutive enum value; any value above 0 means already
		// received.
		EMissionDataId rewardMissionDataId = EMissionDataId.MISSION_DATA_ID_MonadyLuckDrawMission1 + vTab.ID;
		switch (vTab.ID)
		{
		case 0:
		{
			int activityVitatly = GetActivityVitatly();
			string colorTag = "[5FFFB9]";
			// Progress equal to TypeParam counts as reached, so with TypeParam 100 and 100 points
			// the receive button shows.
			if (activityVitatly < vTab.TypeParam)
			{
				colorTag = "[FF5D6B]";
			}
			m_Label.text = StrDictionary.GetClientDictionaryString(vTab.StrId, colorTag + activityVitatly + "[-]");
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(rewardMissionDataId) > 0)
			{
				m_missionReceivedBtn.SetActive(value: true);
			}
			else if (activityVitatly >= vTab.TypeParam)
			{
				m_missionCanReceiveBtn.SetActive(value: true);
			}
			else
			{
				m_missionGoToBtn.SetActive(value: true);
			}
			break;
		}
		case 1:
		{
			int dailyRechargeMoney = GetDailyRechargeMoney();
			m_Label.text = StrDictionary.GetClientDictionaryString(vTab.StrId);
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(rewardMissionDataId) > 0)
			{
				m_missionReceivedBtn.SetActive(value: true);
			}
			else if (dailyRechargeMoney > vTab.TypeParam)
			{
				m_missionCanReceiveBtn.SetActive(value: true);
			}
			else
			{
				m_missionGoToBtn.SetActive(value: true);
			}
			break;
		}
		case 2:
			// Row 2 has no progress check; unless it is claimed, it always offers receive.
			m_Label.text = StrDictionary.GetClientDictionaryString(vTab.StrId);
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(rewardMissionDataId) > 0)
			{
				m_missionReceivedBtn.SetActive(value: true);
			}
			else
			{
				m_missionCanReceiveBtn.SetActive(value: true);
			}
			break;
		}
	}

	private int GetActivityVitatly()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_ActivityVitality);
		_ = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		// value / 1000 is the day key and value % 1000 the points. A stale non-zero day returns 0,
		// while day key 0 keeps value % 1000.
		int savedDay = missionDataById / 1000;
		if (TimeCheckHelp.CheckRefreshTime(savedDay) != savedDay && savedDay != 0)
		{
			return 0;
		}
		return missionDataById % 1000;
	}

	private int GetDailyRechargeMoney()
	{
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_DailyRechargeDay);
		// The recharge amount counts only when the stored day equals today's daily refresh key;
		// otherwise 0 is returned without reading the amount.
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.E_REFRESH_DAILY);
		if (missionDataById != today)
		{
			return 0;
		}
		return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_DailyRechargeMoney);
	}

	private void OnClickReceive(GameObject Go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_Stage == EStageType.Type_CanOpen)
		{
			// The row is looked up again by m_index, the ID saved in Init.
			FB_MondayLuckDrawMissions missionTab = FB_MondayLuckDrawMissionsProvider.Instance.GetDataById(m_index);
			if (missionTab != null)
			{
				CG_MondayLuckDrawReceive_Ask cG_MondayLuckDrawReceive_Ask = new CG_MondayLuckDrawReceive_Ask();
				cG_MondayLuckDrawReceive_Ask.index = missionTab.ID;
				NetworkSystem.Instance.SendMessage(cG_MondayLuckDrawReceive_Ask);
			}
		}
	}

	private void OnClickGoTo(GameObject Go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_Stage != EStageType.Type_NoOpen)
		{
			return;
		}
		FB_MondayLuckDrawMissions missionTab = FB_MondayLuckDrawMissionsProvider.Instance.GetDataById(m_index);
		if (missionTab == null)
		{
			return;
		}
		// FunctionId -1 means no unlock requirement; otherwise the matching bit in FunctionOpen
		// must be set, or tip 3339 is shown.
		if (missionTab.FunctionId == -1 || (missionTab.FunctionId != -1 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, missionTab.FunctionId)))
		{
			// UIInfoId -1 leaves the click with only its sound.
			if (missionTab.UIInfoId != -1)
			{
				// Row 1, the recharge task, stops here while Utils.IsInOtherWorld reports true,
				// and that call is asked to show its own message.
				if (missionTab.ID == 1 && Utils.IsInOtherWorld(isShowMsg: true))
				{
					return;
				}
				UIManager.ShowUI(missionTab.UIInfoId, delegate(bool bSync, object[] vParam)
				{
					// After the UI opens, a row whose Param is not -1 also registers cache UI info
					// 1.
					if (missionTab.Param != -1)
					{
						UIManager.AddCacheUIInfo(1);
					}
				});
			}
		}
		else
		{
			MessageTipManager.ShowTips(3339);
		}
	}
}
