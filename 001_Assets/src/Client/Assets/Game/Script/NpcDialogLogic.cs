/*
 * Runs an NPC conversation panel that shows either a list of selectable options or a single
 * mission page, and then accepts, submits or double-rewards that mission. Awake caches widgets and
 * wires buttons, and OnEnable registers three events. SetData fills the panel from the local
 * dialog table or asks the server for script options, which arrive through SetEventRequesetData;
 * OpenMissionDialog jumps straight to a mission. SwitchDialog and CheckDialogState choose a board,
 * and SetBoardActive fills it and may start an auto-click countdown. Closing actions run as finish
 * callbacks of a reverse tween, guarded by m_bClosed, and share m_ObjNpc, currentMissionUnit and
 * sectionItemList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.Item;

public class NpcDialogLogic : ComponentBase
{
	/// <summary>
	/// Options shown on the section board. Filled only by SetEventRequesetData through
	/// DataToSectionItem and cleared by SetNativeData, then sorted in InitSectionList. Entry i is
	/// bound to child i of sectionContainer.
	/// </summary>
	private List<SectionItem> sectionItemList = new List<SectionItem>();
	/// <summary>
	/// Copied from isMain in SwitchDialog. Only while true does CheckDialogState look at the NPC's
	/// missions instead of going straight to the option list.
	/// </summary>
	private bool isTopLayer = true;
	private string effectName = "WSUIeffect/WS_UI_jingyan_02";
	private int m_BtnNum = -1;
	// 控制任务描述文档中的第几选项的文档
	private int m_SelectTextNum = -1;
	private const int SECTION_MAX_COUNT = 4;
	private UILabel npcName;
	private UILabel npcDefaultText;
	private GameObject sectionBoard;
	private GameObject missionBoard;
	private GameObject sectionContainer;
	private UIButton submitButton;
	private UIButton submitButton_2;
	private GameObject doubleExpButton;
	private GameObject bouns;
	private GameObject itemContainer;
	private GameObject m_SelectIcon;
	private GameObject m_Arrow;
	private GameObject m_Bg;
	private GameObject m_AutoBtn;
	private UILabel m_TimeLabel;

	/// <summary>
	/// The NPC currently talked to. SetNpc and SetData compare against it to decide whether to
	/// reload, and CleanUp nulls it so the same NPC loads fully next time.
	/// </summary>
	private Games.LogicObj.Obj_NPC m_ObjNpc;
	private FB_RoleBaseAttr m_RoleBaseAttr;
	private FB_NpcDialog m_NpcDialog;
	private int m_nCurNpcId;
	/// <summary>
	/// -1 means the dialog text comes from the local table; any other value makes SetData request
	/// script options from the server.
	/// </summary>
	private int m_nScriptId;

	/// <summary>
	/// Third button of the attribute list; it runs OnMissionButtonClick and is hidden when there
	/// are no options.
	/// </summary>
	private GameObject m_CenterClick;

	private int m_CurTextIndex;
	private UIList.ListClickDelegate clickDelegate;
	private UIList.ItemChangeDelegate itemChangeDelegate;
	private DialogState currentDialogState;
	/// <summary>
	/// Mission shown on the mission board. CheckDialogState, OpenMissionDialog and
	/// OnMissionSectionClick set it, and the accept, submit and double-reward handlers read it.
	/// </summary>
	private MissionUnit currentMissionUnit;
	/// <summary>
	/// Computed once in Awake and passed to every bonus item's ChangeItem call.
	/// </summary>
	private int m_BitNum;
	/// <summary>
	/// Both tweens are fetched in DelayStart after one frame; PlayPingPongTween and
	/// TweenCloseDialog use them, so they assume DelayStart has finished.
	/// </summary>
	private TweenPosition m_TweenPos;
	private TweenAlpha m_TweenAlpha;
	private GameObject m_TweenRoot;
	private GameObject Anchors;
	private UIButton QingXuanSubmitButton;

	public override void Awake()
	{
		npcName = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomLeft/NpcInfo/Name").GetComponent<UILabel>();

		npcDefaultText = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomLeft/NpcInfo/DefaultText").GetComponent<UILabel>();
		sectionBoard = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/SectionBoard").gameObject;
		missionBoard = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/MissionBoard").gameObject;
		sectionContainer = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/SectionBoard/Selections").gameObject;
		doubleExpButton = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/MissionBoard/Btns/1").gameObject;
		bouns = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/MissionBoard/Bouns").gameObject;
		itemContainer = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/MissionBoard/Bouns/Grid").gameObject;
		m_SelectIcon = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/MissionBoard/Btns/SubmiObj/SelectIcon").gameObject;
		m_Arrow = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/MissionBoard/Btns/SubmiObj/Arrow").gameObject;
		m_Bg = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/Bottom/Backgroud").gameObject;
		m_AutoBtn = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/Bottom/Backgroud/AutoBtn").gameObject;
		m_TimeLabel = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/TimeLabel").GetComponent<UILabel>();

		QingXuanSubmitButton = transform.Find("Anchor/BG_UI_NPCduihua_ani_01/kongzhi/BottomRight/QingXuanSubmitBtn/Btn").GetComponent<UIButton>();

		// The button list is read by position: 0 and 1 are submit buttons, 2 is the center click
		// area and 3 is the close button. The object list gives the tween root at 0 and the
		// anchors at 1.
		AttributeList attr = GetAttrList();
		submitButton = attr.m_lstUIButton[0];
		submitButton_2 = attr.m_lstUIButton[1];
		m_CenterClick = attr.m_lstUIButton[2].gameObject;
		UIEventListener.Get(m_CenterClick).onClick = OnMissionButtonClick;

		CEventManager.Instance.FireEvent(EEventType.Event_CloseTakePhotoUI);
		attr.m_lstUIButton[3].onClick.Add(new EventDelegate(OnCloseClick, attr.m_lstUIButton[3].gameObject));

		// Both boards start hidden; SetBoardActive later shows whichever one the incoming data
		// calls for.
		if (sectionBoard.activeSelf)
		{
			sectionBoard.SetActive(false);
		}

		if (missionBoard.activeSelf)
		{
			missionBoard.SetActive(false);
		}

		// The QingXuan submit button only exists in that scene, and its hint effect shows only
		// when SubmitType is above zero.
		QingXuanSubmitButton.gameObject.SetActive(GameManager.Instance.RunningScene == (int)ENUM_GameMap.ENUM_GameMap_YuanGuQingXuan);
		QingXuanSubmitButton.gameObject.transform.Find("WS_UI_anniutishi_01_small").gameObject.SetActive(GameManager.Instance.RunningScene == (int)ENUM_GameMap.ENUM_GameMap_YuanGuQingXuan && GameManager.gameManager.PlayerDataPool.CSQingXuanData.SubmitType > 0);

		UIEventListener.Get(QingXuanSubmitButton.gameObject).onClick = QingXuanSubmitBtnClick;
		m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ENUM_ITEM_SHOW_TYPE.ENUM_ITEM_SHOW_TYPE_COMMAN_EQUI);

		m_TweenRoot = attr.m_lstGameObj[0];
		Anchors = attr.m_lstGameObj[1];

		UIEventListener.Get(doubleExpButton).onClick = OnDoubleExpClick;
		EffectManager.Instance.CreateEffect(effectName, doubleExpButton, 0, effectName, -1);

		// Called from Awake so the three event handlers are registered before data events arrive.
		OnEnable();
		AddAndProcessCoroutine(DelayStart());

		m_bClosed = false;
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Hides the tween root, waits for the end of the frame, then shows it again with the chat
	/// animation attached. m_TweenAlpha and m_TweenPos stay null until this has run.
	/// </summary>
	private IEnumerator DelayStart()
	{
		if (m_TweenRoot.activeSelf) { m_TweenRoot.SetActive(false); }
		yield return new WaitForEndOfFrame();
		m_TweenRoot.SetActive(true);
		UIAnimationUtil.AddNpcChatAnimation(m_TweenRoot, Anchors);
		m_TweenAlpha = m_TweenRoot.GetComponent<TweenAlpha>();
		m_TweenPos = m_TweenRoot.GetComponent<TweenPosition>();
	}

	/// <summary>
	/// Moves the main UI out of the way and subscribes SetData, SetEventRequesetData and
	/// OpenMissionDialog to their events.
	/// </summary>
	public override void OnEnable()
	{
		UIManager.CloseAllTipUI();
		UIManager.CloseMainUIByMove();
		CEventManager.Instance.RegisterEvent<Games.LogicObj.Obj_NPC>(EEventType.Event_SetNpcData, new Action<Games.LogicObj.Obj_NPC>(SetData));
		CEventManager.Instance.RegisterEvent<List<Struct_ScriptEventItem>, bool>(EEventType.Event_SetNpcScriptRequst, new Action<List<Struct_ScriptEventItem>, bool>(SetEventRequesetData));
		CEventManager.Instance.RegisterEvent<Obj_NPC, MissionUnit>(EEventType.Event_OpenMissionDialog, OpenMissionDialog);
	}

	public override void OnDisable()
	{
		if (CameraLogic.Instance != null)
		{
			CameraLogic.Instance.EndChat();
			Shader.DisableKeyword("FAKEOBJ_ON");
			Shader.DisableKeyword("NPCDIALOG_ON");
		}
		if (UIManager.GetUIByUIInfo(EUIInfo.TakePhoto))
		{
			UIManager.CloseUI(EUIInfo.TakePhoto);
		}
		UIManager.ResetMainUIBySpecial();

		// Clears a GM close-all flag and shows name boards again, but only when that flag was set.
		if (GameManager.gameManager.PlayerDataPool.IsClosingAllUIByGM)
		{
			GameManager.gameManager.PlayerDataPool.IsClosingAllUIByGM = false;
			Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NameBoard, false);
		}
		// Unregistering with freshly built Action objects still removes the handlers, because
		// delegates compare equal when they share the target and method.
		CEventManager.Instance.UnRegisterEvent<Games.LogicObj.Obj_NPC>(EEventType.Event_SetNpcData, new Action<Games.LogicObj.Obj_NPC>(SetData));
		CEventManager.Instance.UnRegisterEvent<List<Struct_ScriptEventItem>, bool>(EEventType.Event_SetNpcScriptRequst, new Action<List<Struct_ScriptEventItem>, bool>(SetEventRequesetData));
		CEventManager.Instance.UnRegisterEvent<Obj_NPC, MissionUnit>(EEventType.Event_OpenMissionDialog, OpenMissionDialog);

		if (sectionContainer.activeSelf)
		{
			sectionContainer.SetActive(false);
		}
		// 这儿最后发送
		if (null != m_ObjNpc)
		{
			m_ObjNpc.OnCloseDialog();
		}
		// Must follow OnCloseDialog, because CleanUp sets m_ObjNpc to null.
		CleanUp();
	}

	// 清理
	private void CleanUp()
	{
		if (sectionBoard.activeSelf)
		{
			sectionBoard.SetActive(false);
		}
		if (missionBoard.activeSelf)
		{
			missionBoard.SetActive(false);
		}
		// Without this, reopening for the same NPC would hit the equality shortcut in SetData and
		// skip loading.
		m_ObjNpc = null;
		npcDefaultText.text = "";
	}

	/// <summary>
	/// Runs the same teardown as OnDisable.
	/// </summary>
	public override void OnDestroy()
	{
		this.OnDisable();
	}

	/// <summary>
	/// Cooldown state for options with scriptId 20005. OnScriptSectionClick sets both flags, and
	/// Update adds frame time until 5 seconds pass, then clears all three.
	/// </summary>
	private float m_FixedTime = 0;
	private bool m_bIsTime = false;
	bool m_bIsUpdate = false;

	/// <summary>
	/// Example: a click at time 0 starts the timer. A second click at 2.3 s shows the tip with 5 -
	/// 2 = 3, and from 5 s on the option can be sent again.
	/// </summary>
	public override void Update()
	{

		if (m_bIsUpdate)
		{
			m_FixedTime += Time.deltaTime;
			if (m_FixedTime >= 5)
			{
				m_bIsTime = false;
				m_bIsUpdate = false;
				m_FixedTime = 0;
			}
		}
	}

	/// <summary>
	/// Which board is shown; OnFuncBtnClick uses it to decide what the auto button does.
	/// </summary>
	private DialogState m_DialogState = DialogState.State_Sections;

	/// <summary>
	/// Hides the countdown label first, then shows one board, fills it and may schedule an auto
	/// click. State_Mission expects currentMissionUnit to be set already.
	/// </summary>
	private void SetBoardActive(DialogState state)
	{
		if (m_TimeLabel.gameObject.activeSelf)
			m_TimeLabel.gameObject.SetActive(false);
		m_DialogState = state;
		switch (state)
		{
			case DialogState.State_Sections:
				if (!sectionBoard.activeSelf)
				{
					sectionBoard.SetActive(true);
				}

				if (missionBoard.activeSelf)
				{
					missionBoard.SetActive(false);
				}
				InitSectionUI();
				AutoClickSection();
				break;

			case DialogState.State_Mission:
				if (sectionBoard.activeSelf)
				{
					sectionBoard.SetActive(false);
				}

				if (!missionBoard.activeSelf)
				{
					missionBoard.SetActive(true);
				}
				InitMissionUI(currentMissionUnit);
				AutoClickMission();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Three outcomes, in order: SubmitType 0 shows one tip; a bag with no free slot shows another;
	/// otherwise it shows a tip, sends the submit message and closes the panel.
	/// </summary>
	public void QingXuanSubmitBtnClick(GameObject go) {
		GameManager.gameManager.SoundManager.PlaySoundEffect(GameManager.gameManager.SoundDataPool.GetData((int)ENUM_SoundID.ENUM_SOUND_UILOGIN_UP), 1.0f);

		if (GameManager.gameManager.PlayerDataPool.CSQingXuanData.SubmitType == 0) {
			MessageTipManager.ShowTips(1170056);
		}
		else if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1) {
			MessageTipManager.ShowTips(1170058);
		}
		else {
			MessageTipManager.ShowTips(1170057);
			CG_SubmitBattlefieldCollect Req = new CG_SubmitBattlefieldCollect();
			NetworkSystem.Instance.SendMessage(Req);
			UIManager.CloseUI(EUIInfo.NpcDialogUI);
		}
	}

	/// <summary>
	/// The same NPC again only replays the ping-pong tween, with no camera, shader or sound work. A
	/// new non-null NPC gets the chat camera, its effect is marked as chatting, and its voice may
	/// play.
	/// </summary>
	private void SetNpc(Games.LogicObj.Obj_NPC vNpc)
	{
		if (m_ObjNpc == vNpc)
		{
			PlatTween2();
			return;
		}

		m_ObjNpc = vNpc;

		if (null != m_ObjNpc)
		{
			CameraLogic.Instance.BeginChat(m_ObjNpc.gameObject.transform);

			EffectLogic effect = m_ObjNpc.ObjEffectLogic;
			if (null != effect)
			{
				effect.IsChating = true;
			}
			Shader.EnableKeyword("NPCDIALOG_ON");
			Shader.DisableKeyword("FAKEOBJ_ON");

			FB_CharModel vFB_CharModel = FB_CharModelProvider.Instance.GetDataById(vNpc.ModelID);
			if (vFB_CharModel != null)
			{
				FB_NPCSounds fB_NPCSounds = FB_NPCSoundsProvider.Instance.GetDataById(vNpc.BaseAttr.RoleBaseID);
				if (fB_NPCSounds != null)
				{
					// SoundID -1 means no voice. Otherwise a voice plays at most once per 8
					// seconds per NPC: last play at 100 with now 105 gives 5 and no sound, while
					// at 109 it plays and stores 109.
					if (fB_NPCSounds.SoundID == -1)
					{
						// Do Nothing
					}
					else if (Time.time - vNpc.LastTimePlaySound > 8f)
					{
						vNpc.LastTimePlaySound = Time.time;
						GameManager.gameManager.SoundManager.PlayerNpcSound(fB_NPCSounds.SoundID);
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens the mission page for a given unit without checking the NPC's mission list. The unit
	/// and board are set only when the NPC's role row exists.
	/// </summary>
	public void OpenMissionDialog(Games.LogicObj.Obj_NPC objNpc, MissionUnit missionUnit)
	{
		m_bClosed = false;
		SetNpc(objNpc);
		m_RoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(objNpc.BaseAttr.RoleBaseID);
		if (null != m_RoleBaseAttr)
		{
			m_nCurNpcId = objNpc.BaseAttr.RoleBaseID;
			npcName.text = m_RoleBaseAttr.Name;
			currentMissionUnit = missionUnit;
			SetBoardActive(DialogState.State_Mission);
		}
		if (m_ObjNpc != null)
		{
			m_ObjNpc.OnShowDialog();
		}

		// Mission 1 sends behavior log 6 when its dialog opens; the click and auto paths send 8
		// and 7.
		if (missionUnit.MissionId == 1)
		{
			// 第一个任务日志
			CG_PrintBehaviorLog req = new CG_PrintBehaviorLog();
			req.LogId = 6;
			NetworkSystem.Instance.SendMessage(req);
		}
	}

	private void PlatTween2()
	{
		// Runs on the shared coroutine manager rather than through this component's coroutine
		// helper.
		StartCoroutineManager.inst.StartCoroutine(PlayPingPongTween());
	}

	/// <summary>
	/// onFinished is cleared first so a pending close callback cannot fire during the reverse. The
	/// tweens then play forward after duration plus delay; with 0.3 and 0.1 that is 0.4 seconds.
	/// </summary>
	IEnumerator PlayPingPongTween()
	{
		yield return new WaitForEndOfFrame();
		m_TweenPos.onFinished.Clear();
		m_TweenPos.PlayReverse();
		m_TweenAlpha.PlayReverse();
		yield return new WaitForSeconds(m_TweenPos.duration + m_TweenPos.delay);
		m_TweenPos.PlayForward();
		m_TweenAlpha.PlayForward();
	}

	/// <summary>
	/// Set by the first TweenCloseDialog call, and set back to false by Awake, SetData,
	/// SetEventRequesetData and OpenMissionDialog.
	/// </summary>
	private bool m_bClosed = false;

	/// <summary>
	/// The callback runs when the position tween finishes reversing. Only the first call after the
	/// panel is filled plays; later calls are ignored along with their callbacks.
	/// </summary>
	private void TweenCloseDialog(EventDelegate.Callback callback)
	{
		if (m_bClosed) return;

		m_bClosed = true;
		m_TweenPos.onFinished.Clear();
		m_TweenPos.SetOnFinished(callback);
		m_TweenPos.PlayReverse();
		m_TweenAlpha.PlayReverse();

	}

	/// <summary>
	/// Reloads only for a different NPC; the same NPC just re-arms m_bClosed. With a script id it
	/// sends a default-event request, and nothing fills the boards until SetEventRequesetData runs.
	/// </summary>
	public void SetData(Games.LogicObj.Obj_NPC objNpc)
	{
		m_bClosed = false;
		if (m_ObjNpc != objNpc)
		{
			SetNpc(objNpc);
			m_RoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(objNpc.BaseAttr.RoleBaseID);
			m_NpcDialog = FB_NpcDialogProvider.Instance.GetDataById(m_RoleBaseAttr.DialogID);
			m_nScriptId = m_NpcDialog.ScriptId;
			m_nCurNpcId = objNpc.BaseAttr.RoleBaseID;
			npcName.text = m_RoleBaseAttr.Name;
			if (m_ObjNpc != null)
			{
				m_ObjNpc.OnShowDialog();
			}

			if (-1 == m_nScriptId)
			{
				if (sectionContainer.activeSelf)
				{
					sectionContainer.SetActive(false);
				}
				SetNativeData(objNpc);
			}
			else
			{
				CG_ScriptDefaultEvent csend = new CG_ScriptDefaultEvent();
				csend.npcId = objNpc.ServerID;
				NetworkSystem.Instance.SendMessage(csend);
			}
		}
	}

	/// <summary>
	/// The option list is left empty, so the section board wires its close handlers. SwitchDialog
	/// runs with isMain true, so the NPC's missions are checked first.
	/// </summary>
	public void SetNativeData(Games.LogicObj.Obj_NPC objNpc)
	{
		sectionItemList.Clear();
		npcDefaultText.text = StrDictionary.GetClientString_WithNameSex(m_NpcDialog.Dialog);

		SwitchDialog();
	}

	/// <summary>
	/// Script items become options. Dialog items set the NPC text, so the last one wins. Other item
	/// types are ignored.
	/// </summary>
	public void SetEventRequesetData(List<Struct_ScriptEventItem> itemList, bool isMain)
	{
		m_bClosed = false;
		if (!sectionContainer.activeSelf)
		{
			sectionContainer.SetActive(true);
		}
		sectionItemList.Clear();
		for (int i = 0; i < itemList.Count; i++)
		{
			Struct_ScriptEventItem item = itemList[i];
			switch ((ENUM_EVENT_ITEM_TYPE)item.type)
			{
				// 设置文档、剧情类的设置
				// 不是任务的文档类
				case ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_SCRIPT:
					sectionItemList.Add(DataToSectionItem(item));
					break;
				case ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_DIALOG:
					npcDefaultText.text = StrDictionary.GetServerDictionaryFormatString(item.strString);
					break;
			}
		}
		SwitchDialog(isMain);
	}

	// 调用两次
	private void SwitchDialog(bool isMain = true)
	{
		// Must be stored before CheckDialogState, which reads it.
		isTopLayer = isMain;
		DialogState state = CheckDialogState();
		// 切换不同的状态
		SetBoardActive(state);
	}

	// 检查
	private DialogState CheckDialogState()
	{
		// Returns State_Mission for the first listed mission that is not a last-round mission and
		// is Doable, AlWaysDone or AlReadyDone, and sets currentMissionUnit to it. The pooled list
		// is recycled on every return path.
		if (isTopLayer && null != m_ObjNpc)
		{
			List<MissionUnit> missionList = GameManager.gameManager.MissionManager.GetNpcMissionList(m_ObjNpc);

			for (int i = 0; i < missionList.Count; i++)
			{

				MissionUnit mu = missionList[i];
				if (!GameManager.gameManager.MissionManager.IsLastRoundMission(mu.MissionId))
				{
					if (mu.State == EMission_State.EMission_Doable || mu.State == EMission_State.EMission_AlWaysDone)
					{
						currentMissionUnit = mu;
						MyListPool<MissionUnit>.Recycle(missionList);
						return DialogState.State_Mission;
					}

					if (mu.State == EMission_State.EMission_AlReadyDone)
					{
						currentMissionUnit = mu;
						MyListPool<MissionUnit>.Recycle(missionList);
						return DialogState.State_Mission;
					}
				}
			}

			MyListPool<MissionUnit>.Recycle(missionList);
		}
		return DialogState.State_Sections;
	}

	private void InitSectionUI()
	{
		InitSectionList();
	}

	private void InitSectionList()
	{
		// Ordered by SectionItemCompare, so the first entry is the one the auto button and
		// AutoClickSection use.
		sectionItemList.Sort(new SectionItemCompare());

		// With options, the auto button clicks the first option. Without any, the background and
		// auto button both close the dialog, and the center click area is hidden.
		if (sectionItemList.Count > 0)
		{
			if (!sectionContainer.activeSelf)
			{
				sectionContainer.SetActive(true);
			}
			UIEventListener.Get(m_AutoBtn).onClick = OnFuncBtnClick;
			if (!m_CenterClick.gameObject.activeSelf)
			{
				m_CenterClick.gameObject.SetActive(true);
			}
		}
		else
		{
			if (m_CenterClick.gameObject.activeSelf)
			{
				m_CenterClick.gameObject.SetActive(false);
			}
			UIEventListener.Get(m_Bg).onClick = OnCloseClick;
			UIEventListener.Get(m_AutoBtn).onClick = OnCloseClick;
		}

		Transform container = sectionContainer.transform;
		// Options beyond the number of child slots are not shown; slots beyond the number of
		// options are hidden.
		for (int i = 0; i < container.childCount; i++)
		{
			GameObject go = container.GetChild(i).gameObject;
			if (i < sectionItemList.Count)
			{
				UIEventListener.Get(go).onClick = OnSectionClick;

				if (!go.activeSelf)
				{
					go.SetActive(true);
				}

				NpcSectionItem uiSection = CheckAndAddComp<NpcSectionItem>(go);
				if (null != uiSection)
				{
					SectionItem data = sectionItemList[i];
					// OnSectionClick later reads this item back through the component's
					// SectionItem.
					uiSection.Init(data);
					UILabel uiLable = go.GetComponentInChildren<UILabel>();
					uiLable.text = data.text;
				}
			}
			else
			{
				if (go.activeSelf)
				{
					go.SetActive(false);
				}
			}
		}
	}

	// 从C端生成可选项
	private SectionItem DataToSectionItem(Struct_ScriptEventItem data)
	{
		// missionId is always -1 here, so SectionItemCompare orders these items by index alone.
		SectionItem sectionItem = new SectionItem();
		sectionItem.index = data.index;
		sectionItem.scriptId = data.scriptId;
		sectionItem.state = data.state;
		sectionItem.text = StrDictionary.GetServerDictionaryFormatString(data.strString);
		sectionItem.missionId = -1;

		// A given uiId other than -1 makes the option a custom function routed to
		// OnCustomFuncClick; otherwise it is a script option.
		if (data.uiIdSpecified && data.uiId != -1)
		{
			sectionItem.type = (int)ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_DIALOG;
			sectionItem.uiId = data.uiId;
		}
		else
		{
			sectionItem.type = (int)ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_SCRIPT;
			sectionItem.uiId = -1;
		}
		sectionItem.platformId = data.platformId;

		return sectionItem;
	}

	public void OnCloseClick(GameObject go)
	{
		// A pending TipFrameCount swallows this click and resets to -1, so only the next click
		// starts closing.
		if (GameManager.TipFrameCount != -1)
		{
			GameManager.TipFrameCount = -1;
			return;
		}
		TweenCloseDialog(CloseDialog);
	}

	private void CloseDialog()
	{
		UIManager.CloseUI(EUIInfo.NpcDialogUI);
	}

	public void OnSectionClick(GameObject go)
	{

		GameManager.gameManager.SoundManager.PlaySoundEffect(GameManager.gameManager.SoundDataPool.GetData((int)ENUM_SoundID.ENUM_SOUND_UILOGIN_UP), 1.0f);

		// Reads back the SectionItem that InitSectionList stored on this slot.
		NpcSectionItem uiSection = CheckAndAddComp<NpcSectionItem>(go);
		if (null != uiSection)
		{
			SectionItem data = uiSection.SectionItem;
			// 点了之后发送脚本
			OnSectionItemClick(data);
		}
	}

	private void OnSectionItemClick(SectionItem item)
	{
		switch (item.type)
		{
			// 任务  没触发过0  提交完可能会是0
			case (int)ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_NONE:
				OnMissionSectionClick(item);
				break;
			// 剧情脚本的
			case (int)ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_SCRIPT:
				OnScriptSectionClick(item);
				break;
			// 功能类的  扩展UI
			case (int)ENUM_EVENT_ITEM_TYPE.ENUM_EVENT_ITEM_TYPE_DIALOG:
				OnCustomFuncClick(item);
				break;
		}
	}

	private void OnCustomFuncClick(SectionItem item)
	{
		// uiId is treated as a custom-function kind; kinds without a case do nothing.
		EDialogCustomFunc type = (EDialogCustomFunc)item.uiId;
		switch (type)
		{
			// 打开的队伍界面
			case EDialogCustomFunc.Team:
				Obj_MainPlayer mp = Singleton<ObjManager>.Instance.MainPlayer;
				if (null != mp)
				{
					// Both team views receive platformId, through a different setup callback
					// depending on whether the player is in a team.
					if (mp.IsInTeam())
					{
						UIManager.ShowUI(EUIInfo.TeamUI, MyTeamUILogic.ShowTargetPanel, item.platformId);
					}
					else
					{
						UIManager.ShowUI(EUIInfo.TeamUI, TeamRootUILogic.SetTargetId, item.platformId);
					}
				}
				break;
			// 组队副本界面
			case EDialogCustomFunc.TeamCopy:
				UIManager.ShowUI(EUIInfo.TeamCopyUI);
				break;
			// 轮回任务
			case EDialogCustomFunc.RoundMission:
				// For round missions platformId is the round-config id. Reward ids of -1 are
				// skipped, and the config is passed as the parameter of both OK and Cancel.
				int id = item.platformId;
				FB_MissionRoundConfig config = FB_MissionRoundConfigProvider.Instance.GetDataById(id);
				if (null != config)
				{
					List<CItem> awardList = new List<CItem>();
					for (int i = 0; i < config.ShowItemIDListLength; i++)
					{
						int itemId = config.GetShowItemIDList(i);
						if (-1 != itemId)
						{
							CItem item1 = new CItem();
							item1.ItemId = itemId;
							awardList.Add(item1);
						}
					}

					string baseText = StrDictionary.GetClientDictionaryString_WithNameSex(39980, config.Name);


					MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(39981, config.Name, config.GetMissionCost, Utils.GetMoneyName((MONEYTYPE)config.GetMissionCostType)), baseText, OnRoundMissionEnsureClick, OnRoundMissionCancelClick, config, config, NGUIText.Alignment.Center, actionText: StrDictionary.GetClientDictionaryString(39982), itemList: awardList ,width: 480);

				}
				break;
		}
	}

	private void OnRoundMissionEnsureClick(object param)
	{
		StartCoroutineManager.inst.StartCoroutine(DelayOnRoundMissionEnsure(param));
	}

	/// <summary>
	/// Starts the close tween, waits its duration (not its delay), then checks money. With a cost
	/// of 50 and 30 held, a tip shows; a cost of 0 or less always accepts, using mission id -1 and
	/// the config id.
	/// </summary>
	IEnumerator DelayOnRoundMissionEnsure(object param)
	{
		TweenCloseDialog(CloseDialog);
		yield return new WaitForSeconds(m_TweenPos.duration);
		FB_MissionRoundConfig config = param as FB_MissionRoundConfig;
		if (null != config)
		{
			long haveMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(config.GetMissionCostType);
			if (config.GetMissionCost > 0 && haveMoney < config.GetMissionCost)
			{
				MessageTipManager.ShowTips(39983, Utils.GetMoneyName((MONEYTYPE)config.GetMissionCostType));
			}
			else
			{
				GameManager.gameManager.MissionManager.Mission_Accept(-1, null, config.Id);
			}
		}
	}
	private void OnRoundMissionCancelClick(object param)
	{
	}

	/// <summary>
	/// Sends the script request with the NPC's server id, or -1 without an NPC, plus the option's
	/// index. State -2 also closes the dialog.
	/// </summary>
	private void OnScriptSectionClick(SectionItem item)
	{
		if (item.scriptId == 20005 && m_bIsTime)
		{
			MessageTipManager.ShowTips(10312, 5 - (int)m_FixedTime);
			return;
		}

		if (item.scriptId == 20005 && !m_bIsTime)
		{
			m_bIsUpdate = true;
			m_bIsTime = true;
		}
		CG_ScriptEventRequest csend = new CG_ScriptEventRequest();
		csend.npcId = (null == m_ObjNpc) ? -1 : m_ObjNpc.ServerID;
		csend.scriptId = item.scriptId;
		csend.exIndex = item.index;
		NetworkSystem.Instance.SendMessage(csend);

		// 执行最后一个剧情 state == -2
		if (item.state == -2)
		{
			TweenCloseDialog(CloseDialog);
		}
	}

	// 跳转到任务对话界面
	private void OnMissionSectionClick(SectionItem item)
	{
		// Opens the mission page only for a real mission id in one of the three actionable states;
		// other states leave the board unchanged.
		if (item.missionId != -1)
		{
			if (item.state == (int)EMission_State.EMission_Doable || item.state == (int)EMission_State.EMission_AlWaysDone || item.state == (int)EMission_State.EMission_AlReadyDone)
			{
				currentMissionUnit = new MissionUnit(item.missionId);
				currentMissionUnit.State = (EMission_State)item.state;
				SetBoardActive(DialogState.State_Mission);
			}
		}
	}

	// 获取任务的触发按钮
	private int GetSubmitBtnName()
	{
		return m_BtnNum;
	}

	/// <summary>
	/// Returns early when either table row is missing, leaving the previous text and rewards on
	/// screen. The auto button is wired before that check.
	/// </summary>
	private void InitMissionUI(MissionUnit missionUnit)
	{
		//"返回"
		UIEventListener.Get(m_AutoBtn).onClick = OnFuncBtnClick;
		FB_MissionDictionary dialog = FB_MissionDictionaryProvider.Instance.GetDataById(missionUnit.MissionId);
		if (dialog == null)
			return;

		FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(missionUnit.MissionId);
		if (fbMission == null)
			return;

		if (m_SelectIcon.activeSelf != dialog.DialogGuide)
		{
			m_SelectIcon.SetActive(dialog.DialogGuide);
		}
		if (m_Arrow.activeSelf != dialog.DialogArrow)
		{
			m_Arrow.SetActive(dialog.DialogArrow);
		}
		// ”触发“ 《 === 》 “”完成“
		UIEventListener.Get(submitButton.gameObject).onClick = OnMissionButtonClick;
		UIEventListener.Get(submitButton_2.gameObject).onClick = OnMissionButtonClick;
		switch (missionUnit.State)
		{
			// 可触发 可重复完成 都是触发任务
			case EMission_State.EMission_Doable:
			case EMission_State.EMission_AlWaysDone:
				npcDefaultText.text = StrDictionary.GetClientString_WithNameSex(dialog.MissionAcceptDesc);
				submitButton.GetComponentInChildren<UILabel>().text = StrDictionary.GetClientDictionaryString_WithNameSex(11425);
				if (doubleExpButton.activeSelf)
				{
					doubleExpButton.gameObject.SetActive(false);
				}
				break;
			// 完成
			case EMission_State.EMission_AlReadyDone:
				npcDefaultText.text = GetMissionDoneDesc(missionUnit);
				FB_MissionBonus bonus = FB_MissionBonusProvider.Instance.GetDataById(fbMission.BonusID);
				if (null == bonus)
				{
					if (doubleExpButton.activeSelf)
					{
						doubleExpButton.SetActive(false);
					}

					if (submitButton.gameObject.activeSelf)
					{
						submitButton.gameObject.SetActive(false);
					}

					if (!m_TimeLabel.gameObject.activeSelf)
						m_TimeLabel.gameObject.SetActive(true);

					if (!m_Arrow.activeSelf)
					{
						m_Arrow.SetActive(true);
					}
				}
				else
				{
					if (m_TimeLabel.gameObject.activeSelf)
						m_TimeLabel.gameObject.SetActive(false);
					if (m_Arrow.activeSelf)
					{
						m_Arrow.SetActive(false);
					}
					if (!submitButton.gameObject.activeSelf)
					{
						submitButton.gameObject.SetActive(true);
					}

					// 加倍按钮 如果有两个效果可选
					doubleExpButton.gameObject.SetActive(!(bonus.DoubleBonusCost == -1));
				}
				break;
		}
		InitBonus(missionUnit.MissionId);
	}


	/// <summary>
	/// btn_1 gets BtnAText. btn_2 gets BtnBText only when MissionDoneText is not "-1". Both buttons
	/// end up inactive in every branch.
	/// </summary>
	private void SetMissionBtnLabel(UIButton btn_1, UIButton btn_2, MissionUnit vMissionUnit)
	{
		if (vMissionUnit != null)
		{
			FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(vMissionUnit.MissionId);
			FB_MissionDictionary dict = FB_MissionDictionaryProvider.Instance.GetDataById(vMissionUnit.MissionId);
			if (fbMission != null && dict != null)
			{
				btn_1.GetComponentInChildren<UILabel>().text = dict.BtnAText;
				if (btn_1.gameObject.activeSelf)
				{
					btn_1.gameObject.SetActive(false);
				}

				if (dict.MissionDoneText.Equals("-1"))
				{
					if (btn_2.gameObject.activeSelf)
					{
						btn_2.gameObject.SetActive(false);
					}
				}
				else
				{
					if (btn_2.gameObject.activeSelf)
					{
						btn_2.gameObject.SetActive(false);
					}
					btn_2.GetComponentInChildren<UILabel>().text = dict.BtnBText;
				}
			}
		}
	}

	/// <summary>
	/// LogicType 14 with Param[11] equal to 100 takes a dictionary id from Param[13]. Otherwise
	/// Param[16] equal to 1 selects MissionDoneDesc, and anything else selects MissionDoneText.
	/// Missing rows give an empty string.
	/// </summary>
	private string GetMissionDoneDesc(MissionUnit vMissionUnit)
	{
		if (vMissionUnit != null)
		{
			FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(vMissionUnit.MissionId);
			FB_MissionDictionary dict = FB_MissionDictionaryProvider.Instance.GetDataById(vMissionUnit.MissionId);
			if (fbMission != null && dict != null)
			{
				if (fbMission.LogicType == 14 && vMissionUnit.Param[11] == 100)
				{
					return StrDictionary.GetClientDictionaryString_WithNameSex(vMissionUnit.Param[13]);
				}
				else if(vMissionUnit.Param[16] == 1)
				{
					return StrDictionary.GetClientString_WithNameSex(dict.MissionDoneDesc);
				}
				else
				{
					return StrDictionary.GetClientString_WithNameSex(dict.MissionDoneText);
				}

			}
		}
		return string.Empty;
	}


	private void InitBonus(int nMissionId)
	{
		FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
		if (fbMission != null)
		{
			List<IdAndCount> bonusList = GameManager.gameManager.MissionManager.GetMissionBonus(fbMission);
			if (null != bonusList && bonusList.Count > 0)
			{
				if (!bouns.activeSelf)
				{
					bouns.SetActive(true);
				}
				// 奖励
				Transform container = itemContainer.transform;

				// Child i shows bonus i. A bonus rejected by CheckShowHuaShenExp hides its slot
				// instead of shifting later bonuses down.
				for (int i = 0; i < container.childCount; i++)
				{
					GameObject go = container.GetChild(i).gameObject;
					if (i < bonusList.Count)
					{
						// 显示天花板系统 经验  如果是经验 的判断
						// 不显示直接找下一个
						if(!GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp(bonusList[i].m_Id))
						{
							go.gameObject.SetActive(false);
							continue;
						}
						else
						{
							if (!go.gameObject.activeSelf)
							{
								go.gameObject.SetActive(true);
							}
						}


						int scriptID = bonusList[i].m_Id;
						long val = bonusList[i].m_Count;

						// 这块儿是显示道具的控件
						GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
						UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(go);
						if (null != itemCtrl.gameObject)
						{
							CItem item = new CItem();
							item.ItemId = scriptID;
							// The count is narrowed to int for the item. The exp branch below
							// formats the label from the full long value instead.
							item.ItemCount = (int)val;
							itemCtrl.ChangeItem(item, m_BitNum);
							// Equipment rewards open an equip tip on click; other rewards get a
							// control with no buttons and no get-path.
							if (null != item.GetEquipAttrTab)
							{
								itemCtrl.ClearButtonClick();
								UIEventListener.Get(itemCtrl.gameObject).onClick = ItemBtnOnClick;
							}
							else
							{
								itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
							}
							if (item.ItemId == (int)ENUM_ITEM_SPECIAL_TYPE.ENUM_ITEM_SPECIAL_TYPE_EXP ||
									item.ItemId == (int)ENUM_ITEM_SPECIAL_TYPE.ENUM_ITEM_SPECIAL_TYPE_PARTNER_EXP ||
									item.ItemId == (int)ENUM_ITEM_SPECIAL_TYPE.ENUM_ITEM_SPECIAL_TYPE_EXP_PARTNER)
							{
								string bindDes = itemCtrl.GetBigValueString(val, scriptID);
								itemCtrl.SetCountLabel(bindDes);
							}
						}
					}
					else
					{
						if (go.gameObject.activeSelf)
						{
							go.gameObject.SetActive(false);
						}
					}
				}
				//刷新一下
				itemContainer.GetComponent<UIGrid>().Reposition();
			}
			else
			{
				if (bouns.activeSelf)
				{
					bouns.SetActive(false);
				}
			}
			MyListPool<IdAndCount>.Recycle(bonusList);
		}
	}


	private void ItemBtnOnClick(GameObject vGo)
	{

		GameManager.gameManager.SoundManager.PlaySoundEffect(GameManager.gameManager.SoundDataPool.GetData((int)ENUM_SoundID.ENUM_SOUND_UILOGIN_UP), 1.0f);

		UIItemCtrl itemCrl = CheckAndAddComp<UIItemCtrl>(vGo);
		// Converts the slot to UIRoot local space and moves to its top-left corner: at (200, 50)
		// with size 100 by 80 the tip anchors at (150, 90).
		Vector3 vecLocalPos = UIRoot.list[0].transform.InverseTransformPoint(vGo.transform.position);
		vecLocalPos.x = vecLocalPos.x - vGo.GetComponent<UIWidget>().width / 2f;
		vecLocalPos.y = vecLocalPos.y + vGo.GetComponent<UIWidget>().height / 2f;
		Singleton<TipsManager>.Instance.ShowCustomPosCommonEquipTips(vecLocalPos, false, itemCrl.Item);
	}

	// 点击任务进行中的事件
	public void OnMissionButtonClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(GameManager.gameManager.SoundDataPool.GetData((int)ENUM_SoundID.ENUM_SOUND_UILOGIN_UP), 1.0f);

		if (null == currentMissionUnit)
		{
			LogModule.ErrorLog("currentMissionUnit not init");
			CloseDialog();
			return;
		}

		if (currentMissionUnit.MissionId == 1)
		{
			// 第一个任务对话
			CG_PrintBehaviorLog req = new CG_PrintBehaviorLog();
			req.LogId = 8;
			req.Param = currentMissionUnit.MissionId;
			NetworkSystem.Instance.SendMessage(req);
		}

		// 直接执行这个
		OnMissionUnitClick(currentMissionUnit, go);
	}

	// 根据任务的状态   执行任务
	private void OnMissionUnitClick(MissionUnit vUnit, GameObject go = null)
	{
		// A name such as "2" gives option 2; a non-numeric name or a null go gives 1.
		int iTemp = 1;
		if (null != go && !int.TryParse((go.name).ToString(), out iTemp))
		{
			iTemp = 1;
		}
		m_SelectTextNum = iTemp;

		// Branches on currentMissionUnit's state. Accepting is refused once 20 missions are held,
		// and the accept sound plays either way.
		switch (currentMissionUnit.State)
		{
			case EMission_State.EMission_Doable:
			case EMission_State.EMission_AlWaysDone:
				if (GameManager.gameManager.MissionManager.GetCurrentMissionCount() >= 20)
				{
					MessageTipManager.ShowTips(11401);   // 任务已达上限
				}
				else
				{
					TweenCloseDialog(DelayMission_Accept);
				}
					GameManager.gameManager.SoundManager.PlaySoundEffect(GameManager.gameManager.SoundDataPool.GetData((int)ENUM_SoundID.ENUM_SOUND_UISPECIAL_HB), 1.0f);
				break;
			case EMission_State.EMission_AlReadyDone:
				TweenCloseDialog(DelayMission_Submit);
				GameManager.gameManager.SoundManager.PlaySoundEffect(GameManager.gameManager.SoundDataPool.GetData((int)ENUM_SoundID.ENUM_SOUND_UIHOMEREQUEST), 1.0f);
				break;
		}
	}

	/// <summary>
	/// Accepts with the chosen option text; a row with DimChangeOnAccept set delays the player's
	/// next dialog by 0.2 seconds, then the panel closes.
	/// </summary>
	private void DelayMission_Accept()
	{
		GameManager.gameManager.MissionManager.Mission_Accept(currentMissionUnit.MissionId, OnMissionAccept, -1, m_SelectTextNum);
		FB_MissionBase fb = FB_MissionBaseProvider.Instance.GetDataById(currentMissionUnit.MissionId);
		if (null != fb && fb.DimChangeOnAccept != -1)
		{
			// < 屏幕Ui flash
			Singleton<ObjManager>.Instance.MainPlayer.ShowDialogInterval = Time.time + 0.2f;
		}
		CloseDialog();
	}

	private void DelayMission_Submit()
	{
		// Unlike accepting, the panel closes before the submit is sent.
		CloseDialog();
		GameManager.gameManager.MissionManager.Mission_Submit(currentMissionUnit.MissionId, OnMissionCompleted, -1, false, m_SelectTextNum);
	}

	/// <summary>
	/// Goes on only when the mission, its bonus and a double cost exist and enough YuanBao is held;
	/// otherwise it returns or shows a tip.
	/// </summary>
	public void OnDoubleExpClick(GameObject go)
	{
		if (currentMissionUnit == null)
			return;
		FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(currentMissionUnit.MissionId);
		if (fbMission == null)
			return;
		FB_MissionBonus bonus = FB_MissionBonusProvider.Instance.GetDataById(fbMission.BonusID);
		if (bonus == null)
			return;
		if (bonus.DoubleBonusCost == -1)
			return;
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < bonus.DoubleBonusCost)
		{
			MessageTipManager.ShowTips(11413);
			return;
		}
		OnDoubleExpMissionSubmit();
	}
	private void OnOptionOkClick(object obj)
	{
		if (currentMissionUnit == null)
			return;
		if (Singleton<ObjManager>.Instance.MainPlayer != null)
		{
			// A true answer sets DoubleExpOption, so later double submits skip this confirmation
			// box.
			if (Convert.ToBoolean(obj))
			{
				GameManager.gameManager.MissionManager.DoubleExpOption = true;
			}
			OnDoubleExpMissionSubmitEnsure();
		}

	}
	private void OnDoubleExpMissionSubmit(int mType = -1, int baseMoneyType = -1)
	{
		if (currentMissionUnit == null)
			return;
		FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(currentMissionUnit.MissionId);
		if (fbMission == null)
			return;
		FB_MissionBonus bonus = FB_MissionBonusProvider.Instance.GetDataById(fbMission.BonusID);
		if (bonus == null)
			return;
		if (Singleton<ObjManager>.Instance.MainPlayer != null)
		{
			// Until DoubleExpOption is set, a confirmation box showing the cost comes first, and
			// OnOptionOkClick continues from there.
			if (!GameManager.gameManager.MissionManager.DoubleExpOption)
			{
				string selectTitle = StrDictionary.GetClientDictionaryString_WithNameSex(11415);
				MessageBoxLogic.OpenOptionOkCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(11414, bonus.DoubleBonusCost),
					null, OnOptionOkClick, null, selectTitle);
				return;
			}
			OnDoubleExpMissionSubmitEnsure();
		}
	}

	private void OnDoubleExpMissionSubmitEnsure()// 点击显示获得双倍
	{
		// The double submit runs only after the close tween finishes, like the normal accept and
		// submit.
		TweenCloseDialog(OnDoubleExpMissionSubmitEnsureDel);
	}
	private void OnDoubleExpMissionSubmitEnsureDel()
	{
		if (currentMissionUnit == null)
			return;
		FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(currentMissionUnit.MissionId);
		if (fbMission == null)
			return;
		FB_MissionBonus bonus = FB_MissionBonusProvider.Instance.GetDataById(fbMission.BonusID);
		if (bonus == null)
			return;

		// Submits with the double flag set and without the chosen option text.
		GameManager.gameManager.MissionManager.Mission_Submit(currentMissionUnit.MissionId, OnMissionCompleted, -1, true);
		UIManager.CloseUI(EUIInfo.NpcDialogUI);
	}

	// 任务相关
	private void OnMissionAccept(int missionId)
	{
	}

	private void OnMissionCompleted(int missionId)
	{
	}

	// 自动点击对话
	private void AutoClickSection()
	{
		// Looks for a mission in the Doing state whose target NPC is this one. A round mission
		// needs a VipNeed other than -1 and that VIP level, and waits 2 seconds; a normal mission
		// waits 8. The first match clicks the first option.
		if (sectionItemList == null || sectionItemList.Count <= 0)
		{
			return;
		}

		foreach (KeyValuePair<int, MissionUnit> pair in GameManager.gameManager.MissionManager.Missions.MissionDict)
		{
			int missionId = pair.Key;
			MissionUnit missionUnit = pair.Value;
			if (missionUnit != null)
			{
				if (m_ObjNpc != null)
				{
					FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(missionId);
					if (fbMission != null)
					{
						if (missionUnit.State != EMission_State.EMission_Doing)
						{
							continue;
						}

						if (fbMission.SubId != -1)
						{
							// 轮回任务
							FB_MissionRoundConfig roundConfig = FB_MissionRoundConfigProvider.Instance.GetDataById(fbMission.SubId);
							if(null != roundConfig && -1 != roundConfig.VipNeed)
							{
								if(GameManager.gameManager.PlayerDataPool.VipLvl >= roundConfig.VipNeed && m_ObjNpc.RoleBaseId == GameManager.gameManager.MissionManager.GetMissionTargetNpcId(missionUnit, fbMission))
								{
									AddAndProcessCoroutine(AutoClickSectionAfterWait(sectionItemList[0], 2));
									break;
								}
							}
						}
						else
						{
							// 普通任务 检查任务目标NpcId 等于当前对话Npc
							if (m_ObjNpc.RoleBaseId == GameManager.gameManager.MissionManager.GetMissionTargetNpcId(missionUnit, fbMission))
							{
								AddAndProcessCoroutine(AutoClickSectionAfterWait(sectionItemList[0], 8));
								break;
							}
						}
					}
				}
			}
		}

	}


	/// <summary>
	/// The label is hidden but its text still counts down, 8, 7 and so on to 0, before the captured
	/// option is clicked.
	/// </summary>
	private IEnumerator AutoClickSectionAfterWait(SectionItem vSectionItem, int nWaitTime)
	{
		m_TimeLabel.gameObject.SetActive(false);
		m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11441, nWaitTime);
		int nLeftTime = nWaitTime;
		for (int i = 0; i < nWaitTime; i++)
		{
			yield return new WaitForSeconds(1);
			nLeftTime--;
			m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11441, nLeftTime);

		}
		OnSectionItemClick(vSectionItem);
	}


	/// <summary>
	/// The countdown is 2 seconds for VIP-eligible round missions and 5 for normal ones. Round
	/// missions without a VIP rule get no auto click, and the target NPC is not checked.
	/// </summary>
	private void AutoClickMission()
	{
		MissionUnit missionUnit = currentMissionUnit;
		if (missionUnit != null)
		{
			if (m_ObjNpc != null)
			{
				FB_MissionBase fbMission = FB_MissionBaseProvider.Instance.GetDataById(missionUnit.MissionId);
				if (fbMission != null)
				{
					if (fbMission.SubId != -1)
					{
						// 轮回任务
						FB_MissionRoundConfig roundConfig = FB_MissionRoundConfigProvider.Instance.GetDataById(fbMission.SubId);
						if (null != roundConfig && -1 != roundConfig.VipNeed)
						{
							if (GameManager.gameManager.PlayerDataPool.VipLvl >= roundConfig.VipNeed)
							{
								AddAndProcessCoroutine(AutoClicMissionAfterWait(missionUnit, 2));
							}
						}
					}
					else
					{
						AddAndProcessCoroutine(AutoClicMissionAfterWait(missionUnit, 5));
					}
				}
			}
		}
	}


	/// <summary>
	/// Counts down on both the submit button and the timer label, sends behavior log 7 for mission
	/// 1, then runs the mission with no button, so option 1 is used.
	/// </summary>
	private IEnumerator AutoClicMissionAfterWait(MissionUnit vMissionUnit, int nWaitTime)
	{

		submitButton.GetComponentInChildren<UILabel>().text = StrDictionary.GetClientDictionaryString(2003177, nWaitTime);
		m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11441, nWaitTime);
		int nLeftTime = nWaitTime;
		for (int i = 0; i < nWaitTime; i++)
		{
			yield return new WaitForSeconds(1);
			nLeftTime--;
			submitButton.GetComponentInChildren<UILabel>().text = StrDictionary.GetClientDictionaryString(2003177, nLeftTime);

			m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11441, nLeftTime);
		}
		if (currentMissionUnit.MissionId == 1)
		{
			CG_PrintBehaviorLog req = new CG_PrintBehaviorLog();
			req.LogId = 7;
			req.Param = currentMissionUnit.MissionId;
			NetworkSystem.Instance.SendMessage(req);
		}

		OnMissionUnitClick(vMissionUnit);
	}

	/// <summary>
	/// In the section state it clicks the first option. In the mission state it runs the current
	/// mission with no button, so option 1 is used.
	/// </summary>
	public void OnFuncBtnClick(GameObject go)
	{
		switch (m_DialogState)
		{
			case DialogState.State_Sections:
				if (sectionItemList.Count > 0)
				{
					SectionItem item = sectionItemList[0];
					if (item != null)
					{
						OnSectionItemClick(item);
					}
				}
				break;
			case DialogState.State_Mission:
				if (currentMissionUnit.MissionId == 1)
				{
					// 第一个任务对话
					CG_PrintBehaviorLog req = new CG_PrintBehaviorLog();
					req.LogId = 8;
					req.Param = currentMissionUnit.MissionId;
					NetworkSystem.Instance.SendMessage(req);
				}

				OnMissionUnitClick(currentMissionUnit);
				break;
		}
	}

	/// <summary>
	/// Chosen by CheckDialogState or forced by OpenMissionDialog and OnMissionSectionClick.
	/// </summary>
	private enum DialogState
	{
		State_Sections, // 任务领取
		State_Mission,  // 任务对话选项
	}

	private class SectionItemCompare : IComparer<SectionItem>
	{
		public int Compare(SectionItem x, SectionItem y)
		{
			// Two missions sort by higher state first and, on a tie, by lower id. A mission and a
			// non-mission compare as y.missionId - x.missionId: ids 5 and -1 give -6, so the
			// mission comes first. Two non-missions sort by ascending index, so 1 comes before 3.
			if (x.missionId != -1 && y.missionId != -1)
			{
				if (x.state == y.state)
				{
					return x.missionId - y.missionId;
				}
				else
				{
					return y.state - x.state;
				}
			}
			if (x.missionId != -1 || y.missionId != -1)
			{
				return y.missionId - x.missionId;
			}
			return x.index - y.index;
		}
	}
}
