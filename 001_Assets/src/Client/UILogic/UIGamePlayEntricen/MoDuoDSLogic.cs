/*
 * Drives the entry panel for copy scene 957. It fills a reward preview grid and info labels from
 * table rows, shows how many reward runs are left, and turns the two buttons into team actions.
 * Awake picks the activity row, binds widgets through InitAttr, fills the panel through
 * InitCopySceneInfo and then registers the team-navigation events. InitAttr must run first because
 * the fill step uses the widgets it binds. Both buttons branch on whether the player is in a team
 * and leads it, then send the enter request, open team UI 125 and close this UI 301, or ask to
 * build or leave a team.
 */
using GameMain;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Mission;
using Games.Team;
using Shark;
using UnityEngine;
using Games.Item;

public class MoDuoDSLogic : ComponentBase
{
	private UIGrid m_GiftGrid;

	private UIScrollView m_GiftScrollView;

	private GameObject m_GiftTypeObj;

	private UILabel m_CountLabel;

	private UILabel m_TypeLabel;

	private UILabel m_TimeLabel;

	private UILabel m_LevelLabel;

	private UILabel m_InfoLabel;

	private GameObject itemRoot01;

	public const int MoDuoCopySceneId = 957;

	private int m_BitNum;

	public int ActivityId = 47;

	public override void Awake()
	{
		// Activity row 80 is used when ActivityUtils.SeverOpenedThreeDay returns true, otherwise
		// row 47; both out values are discarded.
		if (ActivityUtils.SeverOpenedThreeDay(out var _, out var _))
		{
			ActivityId = 80;
		}
		else
		{
			ActivityId = 47;
		}
		// Computed once here and passed to every UIItemCtrl.ChangeItem call for the reward icons.
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(3902);
		// itemRoot01 is a separate empty node handed to NGUITools.HideChildren and GetChild
		// together with the grid whenever the reward entries are rebuilt.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		InitAttr();
		InitCopySceneInfo();
		OnEnable();
	}

	private void InitAttr()
	{
		AttributeList attrList = GetAttrList();
		// Attribute slots are fixed: objects 0 to 3 are the grid, scroll view, entry template and
		// title root, and labels 0 to 4 are count, type, time, level and info.
		m_GiftGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_GiftScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
		m_GiftTypeObj = attrList.m_lstGameObj[2];
		m_CountLabel = attrList.m_lstLabel[0];
		m_TypeLabel = attrList.m_lstLabel[1];
		m_TimeLabel = attrList.m_lstLabel[2];
		m_LevelLabel = attrList.m_lstLabel[3];
		m_InfoLabel = attrList.m_lstLabel[4];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(AutoBtnOnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(TeamBtnOnClick));
		CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[3]).Init(301, true, false, MONEYTYPE.MONEY_JINDOU, MONEYTYPE.MONEY_YINDOU, MONEYTYPE.MONEY_BINDJINDOU);
	}

	public override void OnEnable()
	{
		// Registered here and removed in OnDisable; both handlers open team UI 125 and close this
		// panel, UI 301.
		CEventManager.Instance.RegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
		CEventManager.Instance.RegisterEvent(EEventType.Event_GotoTeamPlatform, ShowTeamPlatform);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoTeamPlatform, ShowTeamPlatform);
	}

	public void SignTypeBtnOnClick(GameObject nObj)
	{
	}

	public void ShowTeamPlatform()
	{
		UIManager.ShowUI(125, TeamRootUILogic.ShowPlatformUI);
		UIManager.CloseUI(301);
	}

	public void ShowTeamInfo()
	{
		UIManager.ShowUI(125);
		UIManager.CloseUI(301);
	}

	private void InitCopySceneInfo()
	{
		// Old reward entries are hidden first, so an early return below leaves an empty grid and
		// labels that keep their earlier text.
		NGUITools.HideChildren(m_GiftGrid, itemRoot01, 0);
		m_GiftScrollView.ResetPosition();
		FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(ActivityId);
		FB_CSEvalueReward evalueReward = FB_CSEvalueRewardProvider.Instance.GetDataById(957);
		FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(957);
		if (copySceneLimit == null)
		{
			return;
		}
		if (activityBase == null)
		{
			return;
		}
		// A missing reward row only skips the preview; the labels are still filled.
		if (evalueReward != null)
		{
			for (int i = 0; i < evalueReward.ItemIDListLength; i++)
			{
				GameObject giftObj = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
				UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(giftObj);
				CItem cItem = new CItem();
				cItem.ItemId = evalueReward.GetItemIDList(i);
				uIItemCtrl.ChangeItem(cItem, m_BitNum);
				uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
				m_GiftGrid.Reposition();
			}
		}
		m_TimeLabel.text = activityBase.TxtTips;
		m_LevelLabel.text = copySceneLimit.MinLvl.ToString();
		m_TypeLabel.text = activityBase.ActivityTxtType;
		m_InfoLabel.text = StrDictionary.GetClientDictionaryString(copySceneLimit.IntroduceId);
		// The mission value packs a day key and a count: value / 1000 is the day and value % 1000
		// the runs used, so 12003 means day key 12 with 3 runs.
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_DATA_ID_MoDuoCopySceneCount);
		int savedDay = missionDataById / 1000;
		int usedCount;
		// When CheckRefreshTime no longer returns the saved day, the count belongs to an earlier
		// refresh period and is treated as 0.
		if (TimeCheckHelp.CheckRefreshTime(savedDay) == savedDay)
		{
			usedCount = missionDataById % 1000;
		}
		else
		{
			usedCount = 0;
		}
		// Clamped at 0, so with CSBonusTimes 1 and 2 stored runs the label reads 0/1 rather than
		// -1/1.
		int leftCount = copySceneLimit.CSBonusTimes - usedCount;
		if (leftCount < 0)
		{
			leftCount = 0;
		}
		m_CountLabel.text = leftCount + "/1";
		m_GiftGrid.Reposition();
		m_GiftScrollView.ResetPosition();
	}

	public void TeamBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(957);
		if (copySceneLimit == null)
		{
			return;
		}
		int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		// Below MinLvl only a tip is shown and nothing is sent.
		if (copySceneLimit.MinLvl > level)
		{
			MessageTipManager.ShowTips(1671018);
			return;
		}
		// Only a team leader sends CG_RequestGoToCopyScene. A member gets a tip and the panel
		// closes, and a player with no team is offered BuildTeam through a confirm box.
		if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
		{
			if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
			{
				CG_RequestGoToCopyScene request = new CG_RequestGoToCopyScene
				{
					CopySceneId = 957
				};
				UIManager.CloseUI(301);
				NetworkSystem.Instance.SendMessage(request);
			}
			else
			{
				MessageTipManager.ShowTips(1662069);
				UIManager.CloseUI(301);
			}
		}
		else
		{
			MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24023), null, BuildTeam);
		}
	}

	public void AutoBtnOnClick()
	{
		FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(957);
		if (copySceneLimit == null)
		{
			return;
		}
		if (!Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
		{
			// With no team, UI 125 opens with TeamPlatformId as the extra argument; the callback
			// reads an int platform id from vParams[0], starts auto matching on it and closes this
			// panel.
			UIManager.ShowUI(125, delegate(bool bSyncc, object[] vParams)
			{
				int vPlatFormId = (int)vParams[0];
				TeamRootUILogic.AutoMatch(bSyncc, vPlatFormId);
				UIManager.CloseUI(301);
			}, copySceneLimit.TeamPlatformId);
		}
		else if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
		{
			// A leader gets the target panel of UI 125 for the same platform instead of matching.
			UIManager.ShowUI(125, MyTeamUILogic.ShowTargetPanel, copySceneLimit.TeamPlatformId);
			UIManager.CloseUI(301);
		}
		else
		{
			// A team member is asked to confirm LeaveTeam instead of matching.
			MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24009), null, LeaveTeam);
		}
	}

	public void LeaveTeam()
	{
		GameManager.gameManager.TeamManager.RequestQuitTeam(Singleton<ObjManager>.Instance.MainPlayer.GUID);
	}

	public void BuildTeam()
	{
		// Requests a team for the platform of scene 957, and does nothing if the limit row is
		// missing.
		FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(957);
		if (copySceneLimit != null)
		{
			GameManager.gameManager.TeamManager.RequestBuildTeam(copySceneLimit.TeamPlatformId);
		}
	}
}
