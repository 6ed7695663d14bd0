/*
 * Drives a panel that lists lucky packets from either the player's guild list or the global list.
 * It lets the player send a packet paid from their own balance, or forward the packet named by a
 * share event. It also fills the open and check pop-ups raised by server events. Awake binds
 * widgets by fixed index and picks the starting tab; SetPanel stores the tab and calls
 * RefreshGuildLuckyPacket, which rebuilds the grids from PlayerDataPool. The on-screen keypad
 * edits only the labels through string buffers, and OK or the mask parses them back into
 * m_VipMoney and m_VipCount.
 */
using Shark;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class GuildLuckyPacketUI: ComponentBase
{
	/// <summary>
	/// Its integer value (GuildPacket 0, GlobalPacket 1) is sent as LuckyPacketType in
	/// CG_SendSystemGuildLuckyPacket and passed to every GuildLuckyPacketUnit, so reordering the
	/// members changes what is sent.
	/// </summary>
	private enum LuckyPacketType
	{
		GuildPacket,
		GlobalPacket
	}


	/// <summary>
	/// Current tab; only SetPanel writes it, and refresh, mask-check and the forward form read it.
	/// </summary>
	private GuildLuckyPacketUI.LuckyPacketType m_curType;

	public GameObject m_Notice;

	public GameObject m_LuckyPacket;

	public GameObject m_LuckyPacketScrollView;

	public GameObject m_Help;

	public UILabel m_HelpLabel;

	public GameObject m_SendBtn;

	public GameObject m_NoneBtn;

	public GameObject m_SendLuckyPacket1;

	public UILabel m_VipMoneyLabel;

	public UILabel m_VipLimitLabel;

	public UILabel m_VipCountLabel;

	public UILabel m_VipContentLabel;

	public UIInput m_VipContentInput;

	public UILabel m_VipShowLabel;

	/// <summary>
	/// Amount on the send form. The sub button and the keypad OK/mask keep it at 2 or more; the add
	/// button caps it by balance and monthly allowance.
	/// </summary>
	private int m_VipMoney;

	/// <summary>
	/// Default content text, loaded in Awake and written into the content label each time the send
	/// form opens.
	/// </summary>
	private string m_VipContent;

	/// <summary>
	/// Copy count on the send form. The buttons keep it between 1 and the smaller of m_VipMoney and
	/// the guild member count.
	/// </summary>
	private int m_VipCount;

	public GameObject m_SendLuckyPacket2;

	public UILabel m_SystemMoneyLabel;

	public UILabel m_SystemCountLabel;

	public UILabel m_SystemShowLabel;

	public GameObject m_AddBtn2;

	public GameObject m_SubBtn2;

	/// <summary>
	/// Copy count on the forward form. OnShare sets it, and the add and sub buttons keep it within
	/// m_SystemMinCount..m_SystemMaxCount.
	/// </summary>
	private int m_SystemCount;

	/// <summary>
	/// Guid of the packet last shown by OnShare; OnClickSendLuckyPacketBtn2 sends it back.
	/// </summary>
	private long m_SystemGuid;

	private GameObject m_VipOP;

	public UIGrid m_GuildLuckyPacketGrid;

	public GameObject m_PrefGuildLuckyPacketUnit;

	public UIGrid m_GuildLuckyPacketNoticeGrid;

	public GameObject m_PrefGuildLuckyPacketNoticeUnit;

	public GameObject m_CheckLuckyPacket;

	public UISprite m_CheckHeadIcon;

	public UILabel m_CheckNameLabel;

	public UILabel m_CheckShowLabel;

	public UISprite m_CheckShowSprite;

	public UILabel m_CheckDetailLabel;

	public UIGrid m_GuildLuckyPacketDetailGrid;

	public GameObject m_PrefGuildLuckyPacketDetailUnit;

	/// <summary>
	/// Empty nodes created in Awake and passed with a grid to NGUITools.HideChildren and GetChild:
	/// 01 serves the packet grid, 02 the notice grid, 03 the detail grid.
	/// </summary>
	private GameObject itemRoot01;

	private GameObject itemRoot02;

	private GameObject itemRoot03;

	public GameObject m_OpenLuckyPacket;

	public UILabel m_OpenNameLabel;

	public UISprite m_OpenHeadIcon;

	public UILabel m_OpenDescLabel;

	public UILabel m_OpenContentLabel;

	public GameObject m_OpenEffectPos;

	public GameObject m_SendBtn1;

	public GameObject m_SendBtn2;

	/// <summary>
	/// Guid of the packet shown in the open pop-up, set by OpenLuckyPacket.
	/// </summary>
	private long m_OpenGuid;

	public GameObject m_Calculator;

	/// <summary>
	/// Selects what the keypad edits: 1 edits the money label, 2 edits the count label.
	/// </summary>
	private int m_CurCalculatorType;

	/// <summary>
	/// Digits typed in the current keypad session; null means the next key starts a new number. OK
	/// and the mask reset it to null.
	/// </summary>
	private string mVipMoneyInput;

	private string mVipCountInput;

	private UICommonTitle m_title;

	private GameObject m_GlobalTabBtn;

	private GameObject m_GuildTabBtn;

	/// <summary>
	/// Monthly cap on sent money. The default of 1000 is replaced in OnClickSendBtn by VIP table
	/// row 9 at the player's VIP level.
	/// </summary>
	private int m_LuckyPacketLimit = 1000;

	/// <summary>
	/// Lower bound for the forward count buttons, and the count OnShare falls back to.
	/// </summary>
	private int m_SystemMinCount = 10;

	private int m_SystemMaxCount = 50;

	private string m_OpenEffectName = "WSUIeffect/WS_UI_kaihongbao_01_shili";

	private string m_SendEffectName = "WSUIeffect/WS_UI_kaihongbao_03_shili";

	/// <summary>
	/// Binds fields from m_lstGameObj by fixed index, with slot 37 going to the title, and binds
	/// m_lstUIButton slots 0–32 to handlers. The prefab's lists must keep exactly this order.
	/// </summary>
	public override void Awake()
	{
		AttributeList attrList = transform.GetComponent<AttributeList>();
		this.m_Notice = attrList.m_lstGameObj[0];
		this.m_LuckyPacket = attrList.m_lstGameObj[1];
		this.m_LuckyPacketScrollView = attrList.m_lstGameObj[2];
		this.m_SendBtn = attrList.m_lstGameObj[3];
		this.m_NoneBtn = attrList.m_lstGameObj[4];
		this.m_SendLuckyPacket1 = attrList.m_lstGameObj[5];
		this.m_VipMoneyLabel = attrList.m_lstGameObj[6].GetComponent<UILabel>();
		this.m_VipLimitLabel = attrList.m_lstGameObj[7].GetComponent<UILabel>();
		this.m_VipCountLabel = attrList.m_lstGameObj[8].GetComponent<UILabel>();
		this.m_VipContentLabel = attrList.m_lstGameObj[9].GetComponent<UILabel>();
		this.m_VipContentInput = attrList.m_lstGameObj[10].GetComponent<UIInput>();
		this.m_VipShowLabel = attrList.m_lstGameObj[11].GetComponent<UILabel>();
		this.m_SendLuckyPacket2 = attrList.m_lstGameObj[12];
		this.m_SystemMoneyLabel = attrList.m_lstGameObj[13].GetComponent<UILabel>();
		this.m_SystemCountLabel = attrList.m_lstGameObj[14].GetComponent<UILabel>();
		this.m_SystemShowLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();
		this.m_AddBtn2 = attrList.m_lstGameObj[16];
		this.m_SubBtn2 = attrList.m_lstGameObj[17];
		this.m_GuildLuckyPacketGrid = attrList.m_lstGameObj[18].GetComponent<UIGrid>();
		this.m_PrefGuildLuckyPacketUnit = attrList.m_lstGameObj[19];
		this.m_GuildLuckyPacketNoticeGrid = attrList.m_lstGameObj[20].GetComponent<UIGrid>();
		this.m_PrefGuildLuckyPacketNoticeUnit = attrList.m_lstGameObj[21];
		this.m_CheckLuckyPacket = attrList.m_lstGameObj[22];
		this.m_CheckHeadIcon = attrList.m_lstGameObj[23].GetComponent<UISprite>();
		this.m_CheckNameLabel = attrList.m_lstGameObj[24].GetComponent<UILabel>();
		this.m_CheckShowLabel = attrList.m_lstGameObj[25].GetComponent<UILabel>();
		this.m_CheckShowSprite = attrList.m_lstGameObj[26].GetComponent<UISprite>();
		this.m_CheckDetailLabel = attrList.m_lstGameObj[27].GetComponent<UILabel>();
		this.m_GuildLuckyPacketDetailGrid = attrList.m_lstGameObj[28].GetComponent<UIGrid>();
		this.m_PrefGuildLuckyPacketDetailUnit = attrList.m_lstGameObj[29];
		this.m_OpenLuckyPacket = attrList.m_lstGameObj[30];
		this.m_OpenNameLabel = attrList.m_lstGameObj[31].GetComponent<UILabel>();
		this.m_OpenHeadIcon = attrList.m_lstGameObj[32].GetComponent<UISprite>();
		this.m_OpenDescLabel = attrList.m_lstGameObj[33].GetComponent<UILabel>();
		this.m_OpenContentLabel = attrList.m_lstGameObj[34].GetComponent<UILabel>();
		this.m_OpenEffectPos = attrList.m_lstGameObj[35];
		this.m_Calculator = attrList.m_lstGameObj[36];
		this.m_SendBtn1 = attrList.m_lstGameObj[38];
		this.m_SendBtn2 = attrList.m_lstGameObj[39];
		this.m_GlobalTabBtn = attrList.m_lstGameObj[40];
		this.m_GuildTabBtn = attrList.m_lstGameObj[41];
		this.m_VipOP = attrList.m_lstGameObj[42];
		this.m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[37]);
		// Uses the same UI id 308 that OnClickCloseBtn passes to UIManager.CloseUI.
		this.m_title.Init(308, true, false, MONEYTYPE.MONEY_YUANBAO, MONEYTYPE.MONEY_MOJING, MONEYTYPE.MONEY_BANZUANSHI, MONEYTYPE.MONEY_TYPE_INVALID);
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(delegate
		{
			OnClickHelpBtn();
		}));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(delegate
		{
			OnClickSendBtn();
		}));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(delegate
		{
			OnClickNoneBtn();
		}));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(delegate
		{
			OnClickMaskBtn1();
		}));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(delegate
		{
			OnClickSendLuckyPacketBtn1();
		}));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(delegate
		{
			OnClickAddMoneyBtn1();
		}));
		attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(delegate
		{
			OnClickSubMoneyBtn1();
		}));
		attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(delegate
		{
			OnClickAddCountBtn1();
		}));
		attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(delegate
		{
			OnClickSubCountBtn1();
		}));
		attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(delegate
		{
			OnClickMaskBtn1();
		}));
		attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(delegate
		{
			OnClickSendLuckyPacketBtn2();
		}));
		attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(delegate
		{
			OnClickAddCountBtn2();
		}));
		attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(delegate
		{
			OnClickSubCountBtn2();
		}));
		attrList.m_lstUIButton[13].onClick.Add(new EventDelegate(delegate
		{
			OnClickMaskCheck();
		}));
		attrList.m_lstUIButton[14].onClick.Add(new EventDelegate(delegate
		{
			OnClickMaskOpen();
		}));
		attrList.m_lstUIButton[15].onClick.Add(new EventDelegate(delegate
		{
			OnClickOpenBtn();
		}));
		attrList.m_lstUIButton[16].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcBtnType1();
		}));
		attrList.m_lstUIButton[17].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcBtnType2();
		}));
		attrList.m_lstUIButton[18].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcOkBtn();
		}));
		attrList.m_lstUIButton[19].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcMaskBtn();
		}));
		attrList.m_lstUIButton[20].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcClearBtn();
		}));
		// Slots 21–30 are keypad keys; each passes its own GameObject so OnClickCalcNumBtn can
		// read the digit from the key's child Label.
		attrList.m_lstUIButton[21].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[21].gameObject);
		}));
		attrList.m_lstUIButton[22].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[22].gameObject);
		}));
		attrList.m_lstUIButton[23].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[23].gameObject);
		}));
		attrList.m_lstUIButton[24].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[24].gameObject);
		}));
		attrList.m_lstUIButton[25].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[25].gameObject);
		}));
		attrList.m_lstUIButton[26].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[26].gameObject);
		}));
		attrList.m_lstUIButton[27].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[27].gameObject);
		}));
		attrList.m_lstUIButton[28].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[28].gameObject);
		}));
		attrList.m_lstUIButton[29].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[29].gameObject);
		}));
		attrList.m_lstUIButton[30].onClick.Add(new EventDelegate(delegate
		{
			OnClickCalcNumBtn(attrList.m_lstUIButton[30].gameObject);
		}));
		// Tabs use UIEventListener, whose onClick is assigned rather than added, so this replaces
		// any earlier handler on those buttons.
		UIEventListener.Get(attrList.m_lstUIButton[31].gameObject).onClick = OnGlobalTabClick;
		UIEventListener.Get(attrList.m_lstUIButton[32].gameObject).onClick = OnGuildTabClick;
		// Creates each row root only once, even if Awake's setup is repeated on the same
		// component.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(base.gameObject);
		}
		if (itemRoot03 == null)
		{
			itemRoot03 = UIManager.CreateEmptyNode(base.gameObject);
		}
		m_VipContent = StrDictionary.GetClientDictionaryString(1663098);
		// Opens on the guild tab if it has an alert, else the global tab if that has one, else the
		// global tab when IsFromGlobalLuckPacket is set, else the guild tab. Example: no guild
		// alert and one unclaimed State 1 global packet gives the global tab.
		if (CheckGuildLuckyPacketAlert())
		{
			SetPanel(LuckyPacketType.GuildPacket);
		}
		else if (CheckGlobalLuckyPacketAlert())
		{
			SetPanel(LuckyPacketType.GlobalPacket);
		}
		else if (GameManager.gameManager.PlayerDataPool.IsFromGlobalLuckPacket)
		{
			SetPanel(LuckyPacketType.GlobalPacket);
		}
		else
		{
			SetPanel(LuckyPacketType.GuildPacket);
		}
		// Below VIP level 6 the send button is replaced by one that only shows a tip; for example
		// VipLvl 5 shows m_NoneBtn.
		if (GameManager.gameManager.PlayerDataPool.VipLvl < 6)
		{
			this.m_SendBtn.SetActive(false);
			this.m_NoneBtn.SetActive(true);
		}
		else
		{
			this.m_SendBtn.SetActive(true);
			this.m_NoneBtn.SetActive(false);
		}
		OnEnable();
	}

	/// <summary>
	/// Subscribes to the four server events. Effects are created with their own name as group, so
	/// OnDisable can remove them by name; both send buttons share one group.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_SendGuildLuckyPacket, OnSendSuccess);
		CEventManager.Instance.RegisterEvent<long>(EEventType.Event_OpenGuildLuckyPacket, OpenLuckyPacket);
		CEventManager.Instance.RegisterEvent<SMDGuildLuckyPacket>(EEventType.Event_CheckGuildLuckyPacket, CheckLuckyPacket);
		CEventManager.Instance.RegisterEvent<SMDGuildLuckyPacket>(EEventType.Event_ShareGuildLuckyPacket, OnShare);
		EffectManager.Instance.CreateEffect(m_OpenEffectName, m_OpenEffectPos, 0, m_OpenEffectName);
		EffectManager.Instance.CreateEffect(m_SendEffectName, m_SendBtn1, 0, m_SendEffectName);
		EffectManager.Instance.CreateEffect(m_SendEffectName, m_SendBtn2, 0, m_SendEffectName);
	}

	/// <summary>
	/// Mirrors OnEnable exactly; removing by the send group name clears the effect on both send
	/// buttons at once.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_SendGuildLuckyPacket, OnSendSuccess);
		CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_OpenGuildLuckyPacket, OpenLuckyPacket);
		CEventManager.Instance.UnRegisterEvent<SMDGuildLuckyPacket>(EEventType.Event_CheckGuildLuckyPacket, CheckLuckyPacket);
		CEventManager.Instance.UnRegisterEvent<SMDGuildLuckyPacket>(EEventType.Event_ShareGuildLuckyPacket, OnShare);
		EffectManager.Instance.RemoveByGroupName(m_OpenEffectName);
		EffectManager.Instance.RemoveByGroupName(m_SendEffectName);
	}

	/// <summary>
	/// Destruction reuses OnDisable, so handlers and effects are released even if the panel is
	/// destroyed while active.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();
	}

	public void OnGuildTabClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SetPanel(LuckyPacketType.GuildPacket);
	}

	public void OnGlobalTabClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SetPanel(LuckyPacketType.GlobalPacket);
	}

	/// <summary>
	/// Turns off both tab highlights first so only the selected tab stays lit, then refreshes the
	/// lists for that tab.
	/// </summary>
	private void SetPanel(LuckyPacketType type)
	{
		SetTabActive(m_GuildTabBtn.transform, bActive: false);
		SetTabActive(m_GlobalTabBtn.transform, bActive: false);
		switch (type)
		{
		case LuckyPacketType.GuildPacket:
			m_curType = LuckyPacketType.GuildPacket;
			SetTabActive(m_GuildTabBtn.transform, bActive: true);
			break;
		case LuckyPacketType.GlobalPacket:
			m_curType = LuckyPacketType.GlobalPacket;
			SetTabActive(m_GlobalTabBtn.transform, bActive: true);
			break;
		}
		RefreshGuildLuckyPacket();
	}

	/// <summary>
	/// Toggles only the child named "ActivityBtn"; a tab without that child is left unchanged.
	/// </summary>
	private void SetTabActive(Transform t, bool bActive)
	{
		Transform activityBtnTr = t.Find("ActivityBtn");
		if (!(activityBtnTr == null))
		{
			activityBtnTr.gameObject.SetActive(bActive);
		}
	}

	public void OnClickCloseBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.CloseUI(308);
	}

	/// <summary>
	/// Builds the progress line from FB_GuildRedPacket row 201 and the liveness mission value. A
	/// value of 0 gives a fixed text. Otherwise the code shows the gap to the first AccomplishList
	/// threshold above the current value; for thresholds 50,100,150 and value 70, the gap is
	/// 100-70=30. If the value is at or above every threshold, or the row is missing, progressTip
	/// stays empty.
	/// </summary>
	public void OnClickHelpBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		string progressTip = "";
		FB_GuildRedPacket dataById = FB_GuildRedPacketProvider.Instance.GetDataById(201);
		if (dataById != null)
		{
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_RedPacket_LivenessPoints);
			if (missionDataById == 0)
			{
				progressTip = StrDictionary.GetClientDictionaryString(130006) + "\n" + StrDictionary.GetClientDictionaryString(1663099);
			}
			else
			{
				for (int i = 0; i < dataById.AccomplishListLength; i++)
				{
					if (missionDataById < dataById.GetAccomplishList(i))
					{
						progressTip = StrDictionary.GetClientDictionaryString(130006) + "\n[00C200]" + (dataById.GetAccomplishList(i) - missionDataById).ToString() + "[-]" + StrDictionary.GetClientDictionaryString(1663100);
						break;
					}
				}
			}
		}
		// The progress line, possibly empty, follows the general help text after a newline.
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(130005) + "\n" + progressTip, StrDictionary.GetClientDictionaryString(1663101), NGUIText.Alignment.Left, 0);
	}

	public void OnClickHelpCloseBtn()
	{
	}

	/// <summary>
	/// Requires a guild (GuildId &gt; 0); without one, a tip shows and the method returns before
	/// the sound plays. Each open resets the form to money 2 and count 1.
	/// </summary>
	public void OnClickSendBtn()
	{
		if (GameManager.gameManager.PlayerDataPool.GuildId <= 0)
		{
			MessageTipManager.ShowTips(2201);
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_SendLuckyPacket1.SetActive(true);
		FB_VIPLimit dataById = FB_VIPLimitProvider.Instance.GetDataById(9);
		if (dataById == null)
		{
			LogModule.DebugLog("表FB_VIPLimit中的ID為9的字段缺失");
			return;
		}
		// GetVIPList is indexed by VIP level, so the cap follows the player's current level.
		m_LuckyPacketLimit = dataById.GetVIPList(GameManager.gameManager.PlayerDataPool.VipLvl);
		m_VipMoney = 2;
		m_VipMoneyLabel.text = m_VipMoney.ToString();
		// Shows month total over cap, for example 120 sent this month with a cap of 1000 gives
		// "120/1000".
		m_VipLimitLabel.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_RedPacket_Month_Total) + "/" + m_LuckyPacketLimit;
		m_VipCount = 1;
		m_VipCountLabel.text = m_VipCount.ToString();
		m_VipContentLabel.text = m_VipContent;
		m_VipShowLabel.text = m_VipMoney.ToString();
	}

	public void OnClickNoneBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		MessageTipManager.ShowTips(1663102);
	}

	public void OnClickMaskBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_SendLuckyPacket1.SetActive(false);
		m_SendLuckyPacket2.SetActive(false);
	}

	/// <summary>
	/// Checks run in order and stop at the first failure: the keypad is open (ignored), count &gt;
	/// money, count &gt; guild members, money plus month total &gt; cap, or content longer than 8
	/// characters. Example: money 10 with count 12 fails the first check. On success the server is
	/// asked to send, and Event_SendGuildLuckyPacket later triggers OnSendSuccess.
	/// </summary>
	public void OnClickSendLuckyPacketBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		if (m_Calculator.activeSelf)
		{
			return;
		}
		if (m_VipCount > m_VipMoney)
		{
			MessageTipManager.ShowTips(1663103);
			return;
		}
		// Only the count is read before the list goes back to MyListPool, so the list must not be
		// touched after Recycle.
		List<SMDGuildMember> guildMemList = GameManager.gameManager.GuildManager.GetGuildMemList();
		int count = guildMemList.Count;
		MyListPool<SMDGuildMember>.Recycle(guildMemList);
		if (m_VipCount > count)
		{
			MessageTipManager.ShowTips(1663104);
			return;
		}
		if (m_VipMoney + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_RedPacket_Month_Total) > m_LuckyPacketLimit)
		{
			MessageTipManager.ShowTips(1663105);
			return;
		}
		if (!string.IsNullOrEmpty(m_VipContentInput.value) && m_VipContentInput.value.Length > 8)
		{
			MessageTipManager.ShowTips(1663106);
			return;
		}
		CG_SendVipGuildLuckyPacket cG_SendVipGuildLuckyPacket = new CG_SendVipGuildLuckyPacket();
		cG_SendVipGuildLuckyPacket.MoneyType = 1;
		cG_SendVipGuildLuckyPacket.MoneyNum = m_VipMoney;
		cG_SendVipGuildLuckyPacket.CopyCount = m_VipCount;
		// Empty input falls back to the default string; anything else is filtered by
		// ChatTool.CheckShieldString for the guild lucky channel.
		cG_SendVipGuildLuckyPacket.Content = (string.IsNullOrEmpty(m_VipContentInput.value) ? StrDictionary.GetClientDictionaryString(1663098) : ChatTool.CheckShieldString(m_VipContentInput.value, null, EChannalType.ECT_GuildLucky));
		cG_SendVipGuildLuckyPacket.Desc = StrDictionary.GetClientDictionaryString(1663107);
		NetworkSystem.Instance.SendMessage(cG_SendVipGuildLuckyPacket);
	}

	/// <summary>
	/// Stops at the player's YuanBao balance, or when money plus month total would reach the cap.
	/// With cap 1000 and total 990, money stops at 10, which the send check (strictly greater)
	/// still accepts.
	/// </summary>
	public void OnClickAddMoneyBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_VipMoney >= GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao())
		{
			MessageTipManager.ShowTips(1663108);
		}
		else if (m_VipMoney + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_RedPacket_Month_Total) >= m_LuckyPacketLimit)
		{
			MessageTipManager.ShowTips(1663105);
		}
		else
		{
			m_VipMoney++;
			m_VipMoneyLabel.text = m_VipMoney.ToString();
			m_VipShowLabel.text = m_VipMoney.ToString();
		}
	}

	/// <summary>
	/// Floor of 2, matching the value the form and the keypad reset to.
	/// </summary>
	public void OnClickSubMoneyBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_VipMoney <= 2)
		{
			MessageTipManager.ShowTips(1663109);
			return;
		}
		m_VipMoney--;
		m_VipMoneyLabel.text = m_VipMoney.ToString();
		m_VipShowLabel.text = m_VipMoney.ToString();
	}

	/// <summary>
	/// Count may rise only while it is below both the money amount and the guild member count.
	/// </summary>
	public void OnClickAddCountBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		List<SMDGuildMember> guildMemList = GameManager.gameManager.GuildManager.GetGuildMemList();
		int count = guildMemList.Count;
		MyListPool<SMDGuildMember>.Recycle(guildMemList);
		if (m_VipCount >= m_VipMoney)
		{
			MessageTipManager.ShowTips(1663103);
		}
		else if (m_VipCount >= count)
		{
			MessageTipManager.ShowTips(1663166);
		}
		else
		{
			m_VipCount++;
			m_VipCountLabel.text = m_VipCount.ToString();
		}
	}

	/// <summary>
	/// Floor of 1; at the floor the click does nothing and shows no tip.
	/// </summary>
	public void OnClickSubCountBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_VipCount <= 1)
		{
			return;
		}
		m_VipCount--;
		m_VipCountLabel.text = m_VipCount.ToString();
	}

	/// <summary>
	/// Sends the shared packet's guid, the chosen count and the current tab. No checks are made
	/// here, since the buttons already bound the count.
	/// </summary>
	public void OnClickSendLuckyPacketBtn2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		CG_SendSystemGuildLuckyPacket cG_SendSystemGuildLuckyPacket = new CG_SendSystemGuildLuckyPacket();
		cG_SendSystemGuildLuckyPacket.Guid = m_SystemGuid;
		cG_SendSystemGuildLuckyPacket.CopyCount = m_SystemCount;
		cG_SendSystemGuildLuckyPacket.LuckyPacketType = (int)m_curType;
		NetworkSystem.Instance.SendMessage(cG_SendSystemGuildLuckyPacket);
	}

	/// <summary>
	/// Caps the forward count at m_SystemMaxCount (50).
	/// </summary>
	public void OnClickAddCountBtn2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_SystemCount >= m_SystemMaxCount)
		{
			MessageTipManager.ShowTips(1663110);
			return;
		}
		m_SystemCount++;
		m_SystemCountLabel.text = m_SystemCount.ToString();
	}

	/// <summary>
	/// Floors the forward count at m_SystemMinCount (10).
	/// </summary>
	public void OnClickSubCountBtn2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (m_SystemCount <= m_SystemMinCount)
		{
			MessageTipManager.ShowTips(1663111);
			return;
		}
		m_SystemCount--;
		m_SystemCountLabel.text = m_SystemCount.ToString();
	}

	/// <summary>
	/// Handler for Event_CheckGuildLuckyPacket. It swaps the open pop-up for the check pop-up and
	/// adds one detail row per receiver. Each row reads index i from the parallel lists
	/// CopyReceiverGuid, MenPai, Name, MoneyNum and Sex, so the other lists must be at least as
	/// long as the guid list.
	/// </summary>
	public void CheckLuckyPacket(SMDGuildLuckyPacket LuckyPacket)
	{
		m_CheckLuckyPacket.SetActive(true);
		m_OpenLuckyPacket.SetActive(false);
		m_CheckNameLabel.text = LuckyPacket.SenderName;
		GameManager.Instance.SetHeadIcon(m_CheckHeadIcon, LuckyPacket.SenderMemPai, LuckyPacket.Sex);
		NGUITools.HideChildren(m_GuildLuckyPacketDetailGrid, itemRoot03, 0);
		m_GuildLuckyPacketDetailGrid.gameObject.SetActive(true);
		List<long> copyReceiverGuid = LuckyPacket.CopyReceiverGuid;
		List<int> copyReceiverMenPai = LuckyPacket.CopyReceiverMenPai;
		List<string> copyReceiverName = LuckyPacket.CopyReceiverName;
		List<int> copyMoneyNum = LuckyPacket.CopyMoneyNum;
		List<int> copyReceiverSex = LuckyPacket.CopyReceiverSex;
		for (int i = 0; i < copyReceiverGuid.Count; i++)
		{
			GameObject child = NGUITools.GetChild(m_GuildLuckyPacketDetailGrid.gameObject, itemRoot03, m_PrefGuildLuckyPacketDetailUnit);
			CheckAndAddComp<GuildLuckyPacketDetailUnit>(child).SetGuildLuckyPacketDetailUnit(copyReceiverMenPai[i], copyReceiverName[i], copyMoneyNum[i], LuckyPacket.MoneyType, copyReceiverGuid[i], copyReceiverSex[i]);
			// When the main player is a receiver, shows their amount; the icon depends on whether
			// MoneyType is 1.
			if (copyReceiverGuid[i] == Singleton<ObjManager>.Instance.MainPlayer.GUID)
			{
				m_CheckShowLabel.text = copyMoneyNum[i].ToString();
				m_CheckShowSprite.spriteName = ((LuckyPacket.MoneyType == 1) ? "gold_new_003" : "gold_new_001");
				m_CheckShowLabel.gameObject.SetActive(true);
				m_CheckShowSprite.gameObject.SetActive(true);
			}
		}
		// The loop only turns the amount on, so it must be hidden explicitly when the player did
		// not receive a share.
		if (!copyReceiverGuid.Contains(Singleton<ObjManager>.Instance.MainPlayer.GUID))
		{
			m_CheckShowLabel.gameObject.SetActive(false);
			m_CheckShowSprite.gameObject.SetActive(false);
		}
		// The grid's parent must carry a UIScrollView; resetting it scrolls the rebuilt list back
		// to the start.
		m_GuildLuckyPacketDetailGrid.transform.GetComponent<UIGrid>().Reposition();
		m_GuildLuckyPacketDetailGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		// Produces prefix, claimed count "/" CopyCount, a middle text, MoneyNum and a unit chosen
		// by MoneyType. With 3 of 5 copies claimed and 20 money, the text contains "3/5" and then
		// "20". The builder is returned to MyStrBuilder only after ToString.
		StringBuilder stringBuilder = MyStrBuilder.Get();
		stringBuilder.Append(StrDictionary.GetClientDictionaryString(1663112));
		stringBuilder.Append(LuckyPacket.CopyReceiverGuid.Count);
		stringBuilder.Append("/");
		stringBuilder.Append(LuckyPacket.CopyCount);
		stringBuilder.Append(StrDictionary.GetClientDictionaryString(1663113));
		stringBuilder.Append(LuckyPacket.MoneyNum);
		stringBuilder.Append((LuckyPacket.MoneyType == 1) ? StrDictionary.GetClientDictionaryString(1663114) : StrDictionary.GetClientDictionaryString(1663115));
		string content = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		m_CheckDetailLabel.text = content;
	}

	/// <summary>
	/// Closes the check pop-up and rebuilds both lists like RefreshGuildLuckyPacket. It does not
	/// reset the scroll views, so the lists keep their scroll position.
	/// </summary>
	public void OnClickMaskCheck()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_CheckLuckyPacket.SetActive(false);
		m_Notice.SetActive(true);
		m_VipOP.SetActive(m_curType == LuckyPacketType.GuildPacket);
		List<SMDGuildLuckyPacket> packetList;
		if (m_curType == LuckyPacketType.GuildPacket)
		{
			packetList = GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList;
		}
		else
		{
			// The global list is sorted in place before display; the guild list is shown in its
			// stored order.
			SortGlobalLuckyPacket();
			packetList = GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList;
		}
		if (packetList == null)
		{
			return;
		}
		NGUITools.HideChildren(m_GuildLuckyPacketGrid, itemRoot01, 0);
		m_GuildLuckyPacketGrid.gameObject.SetActive(true);
		for (int i = 0; i < packetList.Count; i++)
		{
			GameObject child = NGUITools.GetChild(m_GuildLuckyPacketGrid.gameObject, itemRoot01, m_PrefGuildLuckyPacketUnit);
			CheckAndAddComp<GuildLuckyPacketUnit>(child).SetGuildLuckyPacketUnit(packetList[i], (int)m_curType);
		}
		m_GuildLuckyPacketGrid.transform.GetComponent<UIGrid>().Reposition();
		NGUITools.HideChildren(m_GuildLuckyPacketNoticeGrid, itemRoot02, 0);
		m_GuildLuckyPacketNoticeGrid.gameObject.SetActive(true);
		// OrderBy copies and sorts by Time ascending, leaving the pooled list untouched. Walking
		// it from the end puts the newest notice first.
		List<SMDGuildLuckyPacket> sortedList = packetList.OrderBy((SMDGuildLuckyPacket o) => o.Time).ToList();
		for (int index = sortedList.Count - 1; index > -1; index--)
		{
			GameObject noticeObj = NGUITools.GetChild(m_GuildLuckyPacketNoticeGrid.gameObject, itemRoot02, m_PrefGuildLuckyPacketNoticeUnit);
			CheckAndAddComp<GuildLuckyPacketNoticeUnit>(noticeObj).SetGuildLuckyPacketNoticeUnit(sortedList[index]);
		}
		m_GuildLuckyPacketNoticeGrid.transform.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Handler for Event_SendGuildLuckyPacket: closes both send forms and redraws the current tab.
	/// </summary>
	public void OnSendSuccess()
	{
		m_SendLuckyPacket1.SetActive(false);
		m_SendLuckyPacket2.SetActive(false);
		RefreshGuildLuckyPacket();
	}

	/// <summary>
	/// Handler for Event_ShareGuildLuckyPacket; it fills the forward form. Type 4 takes its count
	/// from table row 300's CountLimit, or uses m_SystemMinCount when CountLimit is -1. Other
	/// packets use their CopyCount if positive. In both cases the +/- buttons are hidden, so the
	/// count is fixed. Otherwise the count starts at 10 and can be adjusted.
	/// </summary>
	public void OnShare(SMDGuildLuckyPacket LuckyPacket)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_SendLuckyPacket2.SetActive(true);
		m_SystemMoneyLabel.text = LuckyPacket.MoneyNum.ToString();
		if (LuckyPacket.Type == 4)
		{
			FB_GuildRedPacket dataById = FB_GuildRedPacketProvider.Instance.GetDataById(300);
			if (dataById == null)
			{
				return;
			}
			if (dataById.CountLimit != -1)
			{
				m_SystemCount = dataById.CountLimit;
			}
			else
			{
				m_SystemCount = m_SystemMinCount;
			}
			m_SystemCountLabel.text = m_SystemCount.ToString();
			m_AddBtn2.SetActive(value: false);
			m_SubBtn2.SetActive(value: false);
		}
		else if (LuckyPacket.CopyCount > 0)
		{
			m_SystemCount = LuckyPacket.CopyCount;
			m_SystemCountLabel.text = m_SystemCount.ToString();
			m_AddBtn2.SetActive(value: false);
			m_SubBtn2.SetActive(value: false);
		}
		else
		{
			m_SystemCount = m_SystemMinCount;
			m_SystemCountLabel.text = m_SystemCount.ToString();
			m_AddBtn2.SetActive(value: true);
			m_SubBtn2.SetActive(value: true);
		}
		m_SystemShowLabel.text = LuckyPacket.MoneyNum.ToString();
		m_SystemGuid = LuckyPacket.Guid;
	}

	/// <summary>
	/// Handler for Event_OpenGuildLuckyPacket. It searches only the guild list; the first matching
	/// guid fills the open pop-up, and no match leaves it as it was.
	/// </summary>
	public void OpenLuckyPacket(long guid)
	{
		if (GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList == null)
		{
			return;
		}
		List<SMDGuildLuckyPacket> guildLuckyPacketList = GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList;
		for (int i = 0; i < guildLuckyPacketList.Count; i++)
		{
			if (guildLuckyPacketList[i].Guid == guid)
			{
				SMDGuildLuckyPacket sMDGuildLuckyPacket = guildLuckyPacketList[i];
				m_OpenLuckyPacket.SetActive(true);
				GameManager.Instance.SetHeadIcon(m_OpenHeadIcon, sMDGuildLuckyPacket.SenderMemPai, sMDGuildLuckyPacket.Sex);
				m_OpenNameLabel.text = guildLuckyPacketList[i].SenderName;
				m_OpenDescLabel.text = guildLuckyPacketList[i].Desc;
				m_OpenContentLabel.text = guildLuckyPacketList[i].Content;
				m_OpenGuid = guildLuckyPacketList[i].Guid;
				break;
			}
		}
	}

	/// <summary>
	/// Closes only the open pop-up; the lists are not redrawn.
	/// </summary>
	public void OnClickMaskOpen()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		m_OpenLuckyPacket.SetActive(false);
	}

	public void OnClickOpenBtn()
	{
	}

	/// <summary>
	/// The m_VipOP panel shows only on the guild tab. The global list is sorted by priority before
	/// display. A null list returns early, leaving the previous rows on screen. Each rebuild hides
	/// all old rows, takes one row per packet, then resets both scroll views to the start.
	/// </summary>
	private void RefreshGuildLuckyPacket()
	{
		m_Notice.SetActive(true);
		m_VipOP.SetActive(m_curType == LuckyPacketType.GuildPacket);
		List<SMDGuildLuckyPacket> packetList;
		if (m_curType == LuckyPacketType.GuildPacket)
		{
			packetList = GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList;
		}
		else
		{
			SortGlobalLuckyPacket();
			packetList = GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList;
		}
		if (packetList == null)
		{
			return;
		}
		NGUITools.HideChildren(m_GuildLuckyPacketGrid, itemRoot01, 0);
		m_GuildLuckyPacketGrid.gameObject.SetActive(true);
		for (int i = 0; i < packetList.Count; i++)
		{
			GameObject child = NGUITools.GetChild(m_GuildLuckyPacketGrid.gameObject, itemRoot01, m_PrefGuildLuckyPacketUnit);
			CheckAndAddComp<GuildLuckyPacketUnit>(child).SetGuildLuckyPacketUnit(packetList[i], (int)m_curType);
		}
		m_GuildLuckyPacketGrid.transform.GetComponent<UIGrid>().Reposition();
		m_GuildLuckyPacketGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		NGUITools.HideChildren(m_GuildLuckyPacketNoticeGrid, itemRoot02, 0);
		m_GuildLuckyPacketNoticeGrid.gameObject.SetActive(true);
		List<SMDGuildLuckyPacket> sortedList = packetList.OrderBy((SMDGuildLuckyPacket o) => o.Time).ToList();
		for (int index = sortedList.Count - 1; index > -1; index--)
		{
			GameObject noticeObj = NGUITools.GetChild(m_GuildLuckyPacketNoticeGrid.gameObject, itemRoot02, m_PrefGuildLuckyPacketNoticeUnit);
			CheckAndAddComp<GuildLuckyPacketNoticeUnit>(noticeObj).SetGuildLuckyPacketNoticeUnit(sortedList[index]);
		}
		m_GuildLuckyPacketNoticeGrid.transform.GetComponent<UIGrid>().Reposition();
		m_GuildLuckyPacketNoticeGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Returns true on the first guild packet that is in State 1 and not yet received by the main
	/// player, or in State 2 and sent by the main player. A null list gives false.
	/// </summary>
	public static bool CheckGuildLuckyPacketAlert()
	{
		if (GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList != null)
		{
			List<SMDGuildLuckyPacket> guildLuckyPacketList = GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList;
			for (int i = 0; i < guildLuckyPacketList.Count; i++)
			{
				if (guildLuckyPacketList[i].State == 1 && !guildLuckyPacketList[i].CopyReceiverGuid.Contains(Singleton<ObjManager>.Instance.MainPlayer.GUID))
				{
					return true;
				}
				if (guildLuckyPacketList[i].State == 2 && guildLuckyPacketList[i].SenderGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same rule as CheckGuildLuckyPacketAlert, applied to the global list.
	/// </summary>
	public static bool CheckGlobalLuckyPacketAlert()
	{
		if (GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList != null)
		{
			List<SMDGuildLuckyPacket> globalLuckyPacketList = GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList;
			for (int i = 0; i < globalLuckyPacketList.Count; i++)
			{
				if (globalLuckyPacketList[i].State == 1 && !globalLuckyPacketList[i].CopyReceiverGuid.Contains(Singleton<ObjManager>.Instance.MainPlayer.GUID))
				{
					return true;
				}
				if (globalLuckyPacketList[i].State == 2 && globalLuckyPacketList[i].SenderGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Sorts in place, highest priority first by negating CompareTo. List.Sort is not stable, so
	/// packets of equal priority may change order.
	/// </summary>
	public static void SortGuildLuckyPacket()
	{
		if (GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList != null)
		{
			GameManager.gameManager.PlayerDataPool.GuildLuckyPacketList.Sort((SMDGuildLuckyPacket x,SMDGuildLuckyPacket y) => -GetGuildLuckyPacketPriority(x).CompareTo(GetGuildLuckyPacketPriority(y)));
		}
	}

	public static void SortGlobalLuckyPacket()
	{
		if (GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList != null)
		{
			GameManager.gameManager.PlayerDataPool.GlobalLuckyPacketList.Sort((SMDGuildLuckyPacket x,SMDGuildLuckyPacket y) => -GetGuildLuckyPacketPriority(x).CompareTo(GetGuildLuckyPacketPriority(y)));
		}
	}

	/// <summary>
	/// Ranks packets for sorting: a null packet is 0, one the player already received is 2, an
	/// unreceived State 1 packet is 5, a State 2 packet sent by the player is 4, other State 2
	/// packets are 3, and anything else is 1. Example: an open State 1 packet the player has not
	/// taken scores 5 and sorts first.
	/// </summary>
	private static int GetGuildLuckyPacketPriority(SMDGuildLuckyPacket vGuildLuckyPacket)
	{
		if (vGuildLuckyPacket == null)
		{
			return 0;
		}
		long iD = Singleton<ObjManager>.Instance.MainPlayer.GUID;
		if (vGuildLuckyPacket.CopyReceiverGuid.Contains(iD))
		{
			return 2;
		}
		if (vGuildLuckyPacket.State == 1)
		{
			if (!vGuildLuckyPacket.CopyReceiverGuid.Contains(iD))
			{
				return 5;
			}
			return 2;
		}
		if (vGuildLuckyPacket.State == 2)
		{
			if (vGuildLuckyPacket.SenderGuid == iD)
			{
				return 4;
			}
			return 3;
		}
		return 1;
	}

	/// <summary>
	/// Opens the keypad to edit the money label.
	/// </summary>
	public void OnClickCalcBtnType1()
	{
		m_CurCalculatorType = 1;
		m_Calculator.SetActive(true);
	}

	/// <summary>
	/// Opens the keypad to edit the count label.
	/// </summary>
	public void OnClickCalcBtnType2()
	{
		m_CurCalculatorType = 2;
		m_Calculator.SetActive(true);
	}

	/// <summary>
	/// Appends the key's digit to the session buffer; concatenating to a null buffer yields just
	/// the digit. A result of 0 is ignored, so a leading zero is dropped. Money is clamped to cap
	/// minus month total, but never below 2. With cap 1000 and total 995, typing 12 becomes 5; with
	/// total 999 it becomes 2. The buffer takes the clamped value, and only the labels change.
	/// </summary>
	public void OnClickCalcNumBtn(GameObject go)
	{
		string digitText = go.transform.Find("Label").GetComponent<UILabel>().text;
		if (m_CurCalculatorType == 1)
		{
			string moneyInput = mVipMoneyInput + digitText;
			if (int.Parse(moneyInput) == 0)
			{
				return;
			}
			int money = int.Parse(moneyInput);
			int moneyLeft = m_LuckyPacketLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_RedPacket_Month_Total);
			if (money > moneyLeft)
			{
				money = moneyLeft;
				if (money < 2)
				{
					money = 2;
				}
				MessageTipManager.ShowTips(1663105);
			}
			mVipMoneyInput = money.ToString();
			m_VipMoneyLabel.text = money.ToString();
			m_VipShowLabel.text = money.ToString();
		}
		else if (m_CurCalculatorType == 2)
		{
			string countInput = mVipCountInput + digitText;
			if (int.Parse(countInput) == 0)
			{
				return;
			}
			int packetCount = int.Parse(countInput);
			List<SMDGuildMember> guildMemList = GameManager.gameManager.GuildManager.GetGuildMemList();
			int count = guildMemList.Count;
			MyListPool<SMDGuildMember>.Recycle(guildMemList);
			// Count is clamped to the guild member count, and the buffer keeps the clamped value
			// so further digits append to it.
			if (packetCount > count)
			{
				packetCount = count;
				MessageTipManager.ShowTips(1663166);
			}
			mVipCountInput = packetCount.ToString();
			m_VipCountLabel.text = packetCount.ToString();
		}
	}

	/// <summary>
	/// Ends the keypad session: clears both buffers and parses the labels back into m_VipMoney
	/// (floor 2) and m_VipCount (floor 1). The count is not compared with money here; the send
	/// button does that.
	/// </summary>
	public void OnClickCalcOkBtn()
	{
		m_Calculator.SetActive(false);
		mVipMoneyInput = null;
		mVipCountInput = null;
		if (string.IsNullOrEmpty(m_VipMoneyLabel.text))
		{
			m_VipMoneyLabel.text = "2";
			m_VipMoney = 2;
			m_VipShowLabel.text = m_VipMoneyLabel.text;
		}
		else
		{
			m_VipMoney = int.Parse(m_VipMoneyLabel.text);
			if (m_VipMoney < 2)
			{
				m_VipMoneyLabel.text = "2";
				m_VipMoney = 2;
				m_VipShowLabel.text = m_VipMoneyLabel.text;
			}
		}
		if (string.IsNullOrEmpty(m_VipCountLabel.text))
		{
			m_VipCountLabel.text = "1";
			m_VipCount = 1;
			return;
		}
		m_VipCount = int.Parse(m_VipCountLabel.text);
		if (m_VipCount < 1)
		{
			m_VipCountLabel.text = "1";
			m_VipCount = 1;
		}
	}

	/// <summary>
	/// Behaves exactly like OnClickCalcOkBtn, so dismissing the keypad also keeps the typed values.
	/// </summary>
	public void OnClickCalcMaskBtn()
	{
		m_Calculator.SetActive(false);
		mVipMoneyInput = null;
		mVipCountInput = null;
		if (string.IsNullOrEmpty(m_VipMoneyLabel.text))
		{
			m_VipMoneyLabel.text = "2";
			m_VipMoney = 2;
			m_VipShowLabel.text = m_VipMoneyLabel.text;
		}
		else
		{
			m_VipMoney = int.Parse(m_VipMoneyLabel.text);
			if (m_VipMoney < 2)
			{
				m_VipMoneyLabel.text = "2";
				m_VipMoney = 2;
				m_VipShowLabel.text = m_VipMoneyLabel.text;
			}
		}
		if (string.IsNullOrEmpty(m_VipCountLabel.text))
		{
			m_VipCountLabel.text = "1";
			m_VipCount = 1;
			return;
		}
		m_VipCount = int.Parse(m_VipCountLabel.text);
		if (m_VipCount < 1)
		{
			m_VipCountLabel.text = "1";
			m_VipCount = 1;
		}
	}

	/// <summary>
	/// Works as backspace: integer division by 10 drops the last digit, so 125 becomes 12. If
	/// nothing is left, as when 7 becomes 0, the label resets to 2 for money or 1 for count and the
	/// buffer is cleared. Otherwise an active buffer is updated to the shortened text.
	/// </summary>
	public void OnClickCalcClearBtn()
	{
		if (m_CurCalculatorType == 1)
		{
			if (string.IsNullOrEmpty(m_VipMoneyLabel.text))
			{
				return;
			}
			string moneyText = m_VipMoneyLabel.text;
			moneyText = (int.Parse(moneyText) / 10).ToString();
			if (int.Parse(moneyText) == 0)
			{
				moneyText = "2";
				mVipMoneyInput = null;
			}
			int money = int.Parse(moneyText);
			moneyText = money.ToString();
			m_VipMoneyLabel.text = moneyText;
			m_VipShowLabel.text = moneyText;
			if (mVipMoneyInput != null)
			{
				mVipMoneyInput = moneyText;
			}
		}
		else
		{
			if (m_CurCalculatorType != 2)
			{
				return;
			}
			if (string.IsNullOrEmpty(m_VipCountLabel.text))
			{
				return;
			}
			string countText = m_VipCountLabel.text;
			countText = (int.Parse(countText) / 10).ToString();
			if (int.Parse(countText) == 0)
			{
				countText = "1";
				mVipCountInput = null;
			}
			countText = int.Parse(countText).ToString();
			m_VipCountLabel.text = countText;
			if (mVipCountInput != null)
			{
				mVipCountInput = countText;
			}
		}
	}
}
