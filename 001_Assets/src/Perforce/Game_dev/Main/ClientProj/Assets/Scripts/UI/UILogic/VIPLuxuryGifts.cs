/*
 * Drives a seven-stage VIP reward panel. Enabling it registers three event handlers and sends an
 * Action 0 request to the server. The receive event then renders the player's current stage
 * through ShowPage. ShowPage picks the table row for the page and the player's MenPai and Sex,
 * then fills the reward items, combat power, task list or claim button, and model or icon from
 * that row and from the player's VipHaoliData. The claim button sends Action 1 with the shown
 * stage. The reward events redraw the panel, and the arrows page between stages 1 and 7.
 */
using System;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class VIPLuxuryGifts : ComponentBase
{
	private GameObject[] m_Title = new GameObject[7];

	private GameObject[] m_RewardItems = new GameObject[6];

	private VIPTaskItem[] m_TaskItems = new VIPTaskItem[4];

	private UITexture FakeTexture;

	private UITexture IconTexture;

	private Games.FakeObject.FakeObject FakeObj;

	private GameObject m_LeftTitle_V6;

	private GameObject m_LeftTitle_Other;

	private UIScrollView m_RewardsScrollView;

	private UIGrid m_RewardsGrid;

	private GameObject m_RightBg1;

	private GameObject m_RightBg2;

	private UIScrollView m_TaskScrollView;

	private UIGrid m_TaskGrid;

	private GameObject m_LeftArrow;

	private GameObject m_RightArrow;

	private GameObject m_CurPageTag;

	private GameObject m_PageGroup;

	private GameObject m_BtnTake;

	private GameObject m_btnTakeRedPoint;

	private GameObject m_combatPowerRoot;

	private GameObject m_combatPowerGo;

	private CombatShow m_combatShow;

	private UILabel m_BtnLabel;

	private UILabel m_V6TaskInfo;

	private UILabel m_OtherTaskInfo;

	private FB_VipHaoLi m_TabVipHaoLiData;

	/// <summary>
	/// Page (stage) currently shown, 1 to 7; the claim button and the arrows read it.
	/// </summary>
	private int m_StageIndex;

	/// <summary>
	/// Pulls widgets out of the AttributeList by fixed slot index, so these indices must match the
	/// prefab's list order.
	/// </summary>
	private void InitInspector()
	{
		AttributeList getAttrList = GetAttrList();
		for (int i = 1; i < 8; i++)
		{
			// Title slots 1..7 map to m_Title[0..6], one title per stage.
			m_Title[i - 1] = getAttrList.m_lstGameObj[i];
		}
		m_LeftTitle_V6 = getAttrList.m_lstGameObj[10];
		m_LeftTitle_Other = getAttrList.m_lstGameObj[9];
		m_RewardsScrollView = getAttrList.m_lstGameObj[11].GetComponent<UIScrollView>();
		m_RewardsGrid = getAttrList.m_lstGameObj[12].GetComponent<UIGrid>();
		m_RightBg1 = getAttrList.m_lstGameObj[13];
		m_RightBg2 = getAttrList.m_lstGameObj[15];
		m_TaskScrollView = getAttrList.m_lstGameObj[17].GetComponent<UIScrollView>();
		m_TaskGrid = getAttrList.m_lstGameObj[18].GetComponent<UIGrid>();
		m_LeftArrow = getAttrList.m_lstGameObj[19];
		m_RightArrow = getAttrList.m_lstGameObj[20];
		m_CurPageTag = getAttrList.m_lstGameObj[21];
		for (int j = 22; j < 28; j++)
		{
			m_RewardItems[j - 22] = getAttrList.m_lstGameObj[j];
		}
		m_PageGroup = getAttrList.m_lstGameObj[28];
		for (int k = 29; k < 33; k++)
		{
			// Slots 29..32 fill the four task rows, each given a VIPTaskItem component.
			m_TaskItems[k - 29] = CheckAndAddComp<VIPTaskItem>(getAttrList.m_lstGameObj[k]);
		}
		m_btnTakeRedPoint = getAttrList.m_lstGameObj[33];
		m_combatPowerRoot = getAttrList.m_lstGameObj[34];
		m_combatPowerGo = getAttrList.m_lstGameObj[35];
		FakeTexture = getAttrList.m_lstTexture[0];
		IconTexture = getAttrList.m_lstTexture[1];
		m_BtnLabel = getAttrList.m_lstLabel[0];
		m_V6TaskInfo = getAttrList.m_lstLabel[1];
		m_OtherTaskInfo = getAttrList.m_lstLabel[2];
		// The take button is the label's parent, so this must come after m_BtnLabel is assigned.
		m_BtnTake = m_BtnLabel.transform.parent.gameObject;
		getAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
		UIEventListener.Get(m_BtnTake).onClick = OnClickTake;
		UIEventListener.Get(m_LeftArrow).onClick = OnClickLeft;
		UIEventListener.Get(m_RightArrow).onClick = OnClickRight;
		// Clones the combat power prefab under its root and drives the copy through a CombatShow
		// component.
		GameObject child = NGUITools.AddChild(m_combatPowerRoot, m_combatPowerGo, false);
		m_combatShow = CheckAndAddComp<CombatShow>(child);
	}

	public override void Awake()
	{
		InitInspector();
		// Calls OnEnable itself once the widgets are wired, so event registration and the data
		// request happen after InitInspector.
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_RecvVipHaoliData, OnEvent_RecvVipHaoliData);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_TakeVipHaoliTaskRewards, OnEvent_TakeVipHaoliTaskRewards);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_TakeVipHaoliStageRewards, OnEvent_TakeVipHaoliStageRewards);
		CG_VipHaoli_Ask cG_VipHaoli_Ask = new CG_VipHaoli_Ask();
		// Action 0 requests the data; the reply arrives through Event_RecvVipHaoliData, which
		// renders the first page.
		cG_VipHaoli_Ask.Action = 0;
		NetworkSystem.Instance.SendMessage(cG_VipHaoli_Ask);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_RecvVipHaoliData, OnEvent_RecvVipHaoliData);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_TakeVipHaoliTaskRewards, OnEvent_TakeVipHaoliTaskRewards);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_TakeVipHaoliStageRewards, OnEvent_TakeVipHaoliStageRewards);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		OnDisable();
		// Clears both textures and destroys the preview model so the panel holds no render texture
		// or model after it closes.
		FakeTexture.mainTexture = null;
		IconTexture.mainTexture = null;
		if (FakeObj != null)
		{
			FakeObj.Destroy();
			FakeObj = null;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
	}

	/// <summary>
	/// Table keys pack page*10000 + MenPai*10 + Sex; e.g. key 30121 gives page 3, MenPai
	/// (30121-30000)/10 = 12, Sex 1. Returns the first row matching the page and the main player,
	/// or null if none matches.
	/// </summary>
	private FB_VipHaoLi GetTableItem(int page)
	{
		Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		foreach (System.Collections.Generic.KeyValuePair<int, FB_VipHaoLi> item in FB_VipHaoLiProvider.Instance.GetData())
		{
			int keyPage = item.Key / 10000;
			int keyMenPai = (item.Key - keyPage * 10000) / 10;
			int keySex = item.Key % 10;
			if (keyPage == page && mainPlayer.MenPai == keyMenPai && mainPlayer.Sex == keySex)
			{
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Counts task slots whose entry is not the "Nil" marker, i.e. the tasks this row really
	/// defines.
	/// </summary>
	private int GetTaskItemCount(FB_VipHaoLi vData)
	{
		int taskCount = 0;
		for (int i = 0; i < vData.TaskListLength; i++)
		{
			if (vData.GetTaskList(i) != "Nil")
			{
				taskCount++;
			}
		}
		return taskCount;
	}

	private void ShowPage(int page)
	{
		// Compared before m_StageIndex is overwritten, so a redraw of the same page keeps the
		// scroll position and the existing preview model.
		bool isPageChanged = page != m_StageIndex;
		m_StageIndex = page;
		for (int i = 1; i < 8; i++)
		{
			m_Title[i - 1].SetActive(page == i);
		}
		m_LeftTitle_V6.SetActive(page == 1);
		m_LeftTitle_Other.SetActive(page != 1);
		m_TabVipHaoLiData = GetTableItem(page);
		for (int j = 0; j < m_RewardItems.Length; j++)
		{
			Games.Item.CItem cItem = new Games.Item.CItem();
			cItem.ItemId = m_TabVipHaoLiData.GetItemIdList(j);
			cItem.ItemCount = m_TabVipHaoLiData.GetNumberList(j);
			UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(m_RewardItems[j]);
			uIItemCtrl.ChangeItem(cItem, Utils.GetBitNumOfItemShowTypeList(17003));
			uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		}
		m_RewardsGrid.Reposition();
		m_RewardsScrollView.ResetPosition();
		if (m_TabVipHaoLiData.Power < 0)
		{
			m_combatPowerRoot.SetActive(false);
		}
		else
		{
			m_combatPowerRoot.SetActive(true);
			m_combatShow.SetCombat(m_TabVipHaoLiData.Power);
		}
		SMDVipHaoliData vipHaoliData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
		int taskItemCount = GetTaskItemCount(m_TabVipHaoLiData);
		int doneTaskCount = 0;
		// Counts tasks with Status 2 as done, bounded by both the table's task count and the
		// server's list for this stage (Data is zero-based, hence page - 1).
		for (int k = 0; k < taskItemCount && k < vipHaoliData.Data[page - 1].TaskList.Count; k++)
		{
			if (vipHaoliData.Data[page - 1].TaskList[k].Status == 2)
			{
				doneTaskCount++;
			}
		}
		// The task list shows only on pages above 1 that are the current stage and still have
		// undone tasks; e.g. page 3, CurrentStage 3, 4 tasks, 2 done shows tasks, otherwise the
		// plain background.
		m_RightBg2.SetActive(page > 1 && doneTaskCount < taskItemCount && page == vipHaoliData.CurrentStage);
		m_RightBg1.SetActive(!m_RightBg2.activeSelf);
		m_LeftArrow.SetActive(page > 1);
		// Allows paging one step beyond the current stage; with CurrentStage 2 the right arrow
		// still shows on page 2, so page 3 can be viewed.
		m_RightArrow.SetActive(page < 7 && page <= vipHaoliData.CurrentStage);
		// Moves the page marker under the page group's child for this page.
		m_CurPageTag.transform.SetParent(m_PageGroup.transform.GetChild(page - 1), false);
		if (m_RightBg2.activeSelf)
		{
			bool hasHiddenTask = false;
			for (int l = 0; l < m_TabVipHaoLiData.TaskListLength; l++)
			{
				if (m_TabVipHaoLiData.GetTaskList(l) != "Nil")
				{
					m_TaskItems[l].gameObject.SetActive(true);
					m_TaskItems[l].Init(m_TabVipHaoLiData, page, l);
					continue;
				}
				m_TaskItems[l].gameObject.SetActive(false);
				hasHiddenTask = true;
			}
			// The task scroll view is turned off when any slot is hidden.
			m_TaskScrollView.enabled = !hasHiddenTask;
			if (isPageChanged)
			{
				m_TaskGrid.Reposition();
				m_TaskScrollView.ResetPosition();
			}
			// While tasks are listed, the claim button stays hidden.
			m_BtnLabel.transform.parent.gameObject.SetActive(false);
		}
		else if (m_StageIndex == 1)
		{
			// On page 1 the button shows the claim text only at VIP level 6 or higher and before
			// Data[0] is claimed; below level 6 it shows a different text and the click opens UI
			// 833 instead of claiming.
			if (GameManager.gameManager.PlayerDataPool.VipLvl >= 6)
			{
				if (vipHaoliData.Data[0].Reward)
				{
					m_BtnLabel.transform.parent.gameObject.SetActive(false);
				}
				else
				{
					m_BtnLabel.transform.parent.gameObject.SetActive(true);
					m_BtnLabel.text = StrDictionary.GetClientDictionaryString(60000014);
				}
				m_OtherTaskInfo.text = StrDictionary.GetClientDictionaryString(60000015);
				m_OtherTaskInfo.gameObject.SetActive(true);
				m_V6TaskInfo.gameObject.SetActive(false);
			}
			else
			{
				m_BtnLabel.transform.parent.gameObject.SetActive(true);
				m_BtnLabel.text = StrDictionary.GetClientDictionaryString(60000016);
				m_V6TaskInfo.gameObject.SetActive(true);
				m_OtherTaskInfo.gameObject.SetActive(false);
			}
		}
		else
		{
			m_V6TaskInfo.gameObject.SetActive(false);
			m_OtherTaskInfo.gameObject.SetActive(true);
			if (vipHaoliData.Data[page - 1].Reward)
			{
				m_OtherTaskInfo.text = StrDictionary.GetClientDictionaryString(60000015);
				m_BtnLabel.transform.parent.gameObject.SetActive(false);
			}
			else if (!vipHaoliData.Data[page - 2].Reward)
			{
				m_OtherTaskInfo.text = StrDictionary.GetClientDictionaryString(60000016);
				m_BtnLabel.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				m_BtnLabel.transform.parent.gameObject.SetActive(true);
				m_BtnLabel.text = StrDictionary.GetClientDictionaryString(60000014);
			}
		}
		// A resource id of -1 means no 3D model, so the static icon is shown instead.
		bool hasFakeModel = m_TabVipHaoLiData.GetResPathList(0) != -1;
		UIChecker.SetActive(FakeTexture.gameObject, hasFakeModel);
		UIChecker.SetActive(IconTexture.gameObject, !hasFakeModel);
		if (hasFakeModel)
		{
			FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
			// The model is built on first need and rebuilt only when the page changes; it renders
			// through the scene's fake-object camera texture.
			if (FakeObj == null)
			{
				FakeObj = new Games.FakeObject.FakeObject();
				FakeObj.initFakeObject(m_TabVipHaoLiData.GetResPathList(0), GameManager.gameManager.ActiveScene.FakeObjTrans);
				FakeObj.PlayLeisureAnim(true);
			}
			else if (isPageChanged)
			{
				FakeObj.Destroy();
				FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
				FakeObj = new Games.FakeObject.FakeObject();
				FakeObj.initFakeObject(m_TabVipHaoLiData.GetResPathList(0), GameManager.gameManager.ActiveScene.FakeObjTrans);
				FakeObj.PlayLeisureAnim(true);
			}
		}
		else
		{
			IconTexture.width = m_TabVipHaoLiData.IconWidth;
			IconTexture.height = m_TabVipHaoLiData.IconHeight;
			// Loads the icon asynchronously from "Texture/" plus the table path, sized by the
			// table's width and height.
			GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/" + m_TabVipHaoLiData.IconPath, IconTexture));
		}
		CheckRedPoint();
	}

	private void OnClickClose()
	{
		UIManager.CloseUI(834);
	}

	private void OnClickTake(GameObject go)
	{
		// Both branches send Action 1 with the shown stage as Param; page 1 first sends players
		// below VIP 6 to UI 833.
		if (m_StageIndex == 1)
		{
			if (GameManager.gameManager.PlayerDataPool.VipLvl < 6)
			{
				UIManager.ShowUI(833);
				return;
			}
			CG_VipHaoli_Ask cG_VipHaoli_Ask = new CG_VipHaoli_Ask();
			cG_VipHaoli_Ask.Action = 1;
			cG_VipHaoli_Ask.Param = m_StageIndex;
			NetworkSystem.Instance.SendMessage(cG_VipHaoli_Ask);
			LogModule.DebugLog("CG_VipHaoli_Ask   Action = 1  Param = " + cG_VipHaoli_Ask.Param);
		}
		else
		{
			CG_VipHaoli_Ask cG_VipHaoli_Ask2 = new CG_VipHaoli_Ask();
			cG_VipHaoli_Ask2.Action = 1;
			cG_VipHaoli_Ask2.Param = m_StageIndex;
			NetworkSystem.Instance.SendMessage(cG_VipHaoli_Ask2);
			LogModule.DebugLog("CG_VipHaoli_Ask   Action = 1  Param = " + cG_VipHaoli_Ask2.Param);
		}
	}

	private void OnClickLeft(GameObject go)
	{
		// Clamps navigation to pages 1..7.
		if (m_StageIndex != 1)
		{
			ShowPage(m_StageIndex - 1);
		}
	}

	private void OnClickRight(GameObject go)
	{
		if (m_StageIndex != 7)
		{
			ShowPage(m_StageIndex + 1);
		}
	}

	private void OnEvent_RecvVipHaoliData()
	{
		ShowPage(GameManager.gameManager.PlayerDataPool.VipHaoliData.CurrentStage);
	}

	/// <summary>
	/// Redraws the same page, so isPageChanged is false and the scroll position and model are kept.
	/// </summary>
	private void OnEvent_TakeVipHaoliTaskRewards(int taskIndex)
	{
		ShowPage(m_StageIndex);
	}

	private void OnEvent_TakeVipHaoliStageRewards(int stageIndex)
	{
		// Claiming stage 7 (Data[6]) closes the panel; any other claim shows the claimed stage.
		if (stageIndex == 7 && GameManager.gameManager.PlayerDataPool.VipHaoliData.Data[6].Reward)
		{
			UIManager.CloseUI(834);
		}
		else
		{
			ShowPage(stageIndex);
		}
	}

	private void CheckRedPoint()
	{
		m_btnTakeRedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CheckVIPHaoLiRedPoint());
	}
}
