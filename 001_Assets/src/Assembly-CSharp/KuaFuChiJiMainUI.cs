/*
 * Drives an in-match HUD from event callbacks and one-second timers. Events registered in OnEnable
 * rebuild the group panel from PlayerDataPool.ChiJiPlayerList, show the stage countdown, start the
 * RuMo countdown, queue tip text, and close the HUD to open the end screen. Three repeating timers
 * created in OnEnable read state that those handlers set, such as RuMoTime and the
 * vStrId/vStrParam/nintParam/CountDownIndex tip fields. OnEnable calls InitInspector first because
 * every later step uses the objects it caches. OnDisable unregisters the events, removes the
 * timers and resets PlayerDataPool.IsChiJiZhongDu.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using Shark;

public class KuaFuChiJiMainUI : ComponentBase
{
	private GameObject m_MainUI;

	private GameObject m_SpriteList;

	private GameObject m_LabelList;

	private GameObject m_StartSprite;

	private UILabel m_KillNum;

	private GameObject m_RankPanel;

	private GameObject m_MapPanel;

	/// <summary>
	/// Root of the RuMo countdown panel. Its activeSelf doubles as the flag for whether the RuMo
	/// countdown has begun, both in UpdateRuMoInfo and in UpdatePanel.
	/// </summary>
	private GameObject m_RuMoTimeLabel;

	private Transform m_RuMoTimeLabelTr;

	private GameObject m_PuTongPlayerInfo;

	/// <summary>
	/// Seconds left in the start countdown run by CountDown. Reaching 0 hides m_StartSprite and
	/// ends that timer.
	/// </summary>
	private int CountDownTime;

	private int DaoJiShiTime;

	/// <summary>
	/// Set to 89 by UpdateRuMoInfo and lowered by one on each UpdateRuMoTime tick. The tick does
	/// nothing once the value is -1 or below.
	/// </summary>
	private int RuMoTime;

	/// <summary>
	/// Equals the literal 90f that UpdateRuMoTime divides by for the progress bar.
	/// </summary>
	private const int nAllTime = 90;

	private string vStrId;

	private string vStrParam;

	private int nintParam;

	/// <summary>
	/// Ticks left for CountDown_2 to keep m_StartSprite visible. ShowTips sets it to 5 and
	/// StartDown sets it to its own count.
	/// </summary>
	private int CountDownIndex;

	/// <summary>
	/// Gates the stage-2 bubble in DaoJiShiUpdate. OnClickShowMap clears it and the stage countdown
	/// sets it again at 0:20.
	/// </summary>
	private bool bShowQiPao;

	/// <summary>
	/// Ticks that ShowQiPao keeps Label_3Info shown. It starts at 5 in OnEnable and is not restored
	/// when ShowQiPao reaches 0.
	/// </summary>
	private int nShowQiPaoTime;

	private bool bFlag;

	private int timer_UpdateRuMoTime;

	private int timer_DaoJiShiUpdate;

	private int timer_CountDown_2;

	private int timer_CountDown;

	private int timer_ShowQiPao;

	/// <summary>
	/// Lazily cached by UpdateRuMoTime on its first tick, together with the three fields that
	/// follow.
	/// </summary>
	private UILabel infoLabel;

	private UIWidget spriteWidget;

	private GameObject infoGo;

	private UILabel Label_2;

	private UIProgressBar progress;
	/// <summary>
	/// Runs the OnEnable setup at once and then creates a frame update timer through the base
	/// class.
	/// </summary>
	public override void Awake()
	{
		OnEnable();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Binds the serialized attribute list by index, so the list order is fixed: 0 main UI, 1
	/// sprite list, 2 label list, 3 start sprite, 4 kill label, 5 rank panel, 6 map panel, 7 RuMo
	/// panel, 8 normal-player panel. Buttons 0, 1 and 2 open the map, the help box and the rank
	/// window.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		global::System.Collections.Generic.List<GameObject> lstGameObj = attrList.m_lstGameObj;
		m_MainUI = lstGameObj[0];
		m_SpriteList = lstGameObj[1];
		m_LabelList = lstGameObj[2];
		m_StartSprite = lstGameObj[3];
		m_KillNum = lstGameObj[4].GetComponent<UILabel>();
		m_RankPanel = lstGameObj[5];
		m_MapPanel = lstGameObj[6];
		m_RuMoTimeLabel = lstGameObj[7];
		m_PuTongPlayerInfo = lstGameObj[8];
		m_RuMoTimeLabelTr = m_RuMoTimeLabel.transform;
		m_StartSprite.gameObject.SetActive(false);
		m_MainUI.gameObject.SetActive(false);
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickShowMap));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickHelp));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickOpenRankUI));
	}

	/// <summary>
	/// Resets the countdown state, hides every panel and creates the three repeating one-second
	/// timers that OnDisable removes. It then fills the fixed labels from the dictionary and
	/// registers the events. The final ShowTips passes -1, which CountDown_2 treats as having no
	/// numeric argument.
	/// </summary>
	public override void OnEnable()
	{
		CountDownTime = 0;
		CountDownIndex = 0;
		InitInspector();
		bFlag = true;
		m_MainUI.SetActive(false);
		m_StartSprite.SetActive(false);
		m_MainUI.transform.parent.Find("DaoJiShi").gameObject.SetActive(false);
		m_RuMoTimeLabel.SetActive(false);
		m_PuTongPlayerInfo.SetActive(false);
		timer_UpdateRuMoTime = CreateAndAddTimer(0f, 1f, -1, false, UpdateRuMoTime);
		timer_DaoJiShiUpdate = CreateAndAddTimer(0f, 1f, -1, false, DaoJiShiUpdate);
		timer_CountDown_2 = CreateAndAddTimer(0f, 1f, -1, false, CountDown_2);
		bShowQiPao = true;
		nShowQiPaoTime = 5;
		m_MainUI.transform.Find("Label_3Info/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663311);
		// Sizes the backing sprite to the text plus 30 pixels. The same pattern is used wherever a
		// bubble label changes.
		m_MainUI.transform.Find("Label_3Info/Sprite").GetComponent<UIWidget>().width = m_MainUI.transform.Find("Label_3Info/Label").GetComponent<UILabel>().width + 30;
		m_RuMoTimeLabelTr.Find("RuMoPlayerDic").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663209);
		m_RuMoTimeLabelTr.Find("ValueBg/ValueLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663208);
		m_RuMoTimeLabelTr.Find("TongYongLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663306);
		m_PuTongPlayerInfo.transform.Find("PuTongPlayerDic").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663305);
		m_PuTongPlayerInfo.transform.Find("TongYongLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663306);
		m_PuTongPlayerInfo.transform.Find("RuMoNumLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663307, 1);
		CEventManager.Instance.RegisterEvent(EEventType.Event_InitKuaFuChiJi, UpdatePanel);
		CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateChiJiGameStage, DaoJiShi);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ChiJiRuMoTime, UpdateRuMoInfo);
		CEventManager.Instance.RegisterEvent<int, int, int, long, bool>(EEventType.Event_CloseChiJiUI, CloseChiJiUi);
		CEventManager.Instance.RegisterEvent<string, string, int>(EEventType.Event_ChijiTips, ShowTips);
		ShowTips("#{1663181}", "", -1);
	}

	/// <summary>
	/// Mirrors each registration made in OnEnable and removes the timers by their stored ids.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitKuaFuChiJi, UpdatePanel);
		CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateChiJiGameStage, DaoJiShi);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChiJiRuMoTime, UpdateRuMoInfo);
		CEventManager.Instance.UnRegisterEvent<int, int, int, long, bool>(EEventType.Event_CloseChiJiUI, CloseChiJiUi);
		CEventManager.Instance.UnRegisterEvent<string, string, int>(EEventType.Event_ChijiTips, ShowTips);
		CheckAndRemoveTimer(timer_DaoJiShiUpdate);
		CheckAndRemoveTimer(timer_CountDown_2);
		CheckAndRemoveTimer(timer_CountDown);
		CheckAndRemoveTimer(timer_UpdateRuMoTime);
		UIManager.CloseUI(180);
		m_MainUI.transform.parent.Find("DaoJiShi/Label_3Info").gameObject.SetActive(false);
		GameManager.gameManager.PlayerDataPool.IsChiJiZhongDu = false;
	}

	/// <summary>
	/// Uses the same teardown as OnDisable.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();
	}

	public override void Update()
	{
		ShowShuoMingAnim();
	}

	/// <summary>
	/// Looked up again every frame. isActiveAndEnabled is false while the object is hidden, so
	/// setting enabled only takes effect once the DaoJiShi sprite is shown.
	/// </summary>
	private void ShowShuoMingAnim()
	{
		Animator shuoMingAnimator = m_MainUI.transform.parent.Find("DaoJiShi").Find("Sprite").GetComponent<Animator>();
		if (!shuoMingAnimator.isActiveAndEnabled)
		{
			shuoMingAnimator.enabled = true;
		}
	}

	/// <summary>
	/// The delayed branch of CloseChiJiUi, run as a coroutine, does the same work after three
	/// seconds.
	/// </summary>
	private IEnumerator WaitShowUI(int nStage, int nRank, int nKillNum, long GameStartTime)
	{
		yield return new WaitForSeconds(3f);
		UIManager.CloseUI(449);
		UIManager.CloseUI(450);
		m_MainUI.transform.parent.gameObject.SetActive(false);
		UIManager.ShowUI(442, delegate
		{
			CEventManager.Instance.FireEvent(EEventType.Event_InitChiJiEndPingJiaInfo, nStage, GameStartTime, nKillNum, GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count, nRank);
		});
	}

	/// <summary>
	/// The bFlag parameter hides the field of the same name and only picks the delayed or the
	/// immediate path. Both paths close windows 449 and 450, which the map and rank buttons open,
	/// and hide the HUD root, which is the parent of m_MainUI. Window 442 then gets the end data in
	/// the order stage, start time, kills, player count, rank.
	/// </summary>
	public void CloseChiJiUi(int nStage, int nRank, int nKillNum, long GameStartTime, bool bFlag)
	{
		if (bFlag)
		{
			AddAndProcessCoroutine(WaitShowUI(nStage, nRank, nKillNum, GameStartTime));
			return;
		}
		UIManager.CloseUI(449);
		UIManager.CloseUI(450);
		m_MainUI.transform.parent.gameObject.SetActive(false);
		UIManager.ShowUI(442, delegate
		{
			CEventManager.Instance.FireEvent(EEventType.Event_InitChiJiEndPingJiaInfo, nStage, GameStartTime, nKillNum, GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count, nRank);
		});
	}

	public void OnClickHelp()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1663176).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(1663175));
	}

	/// <summary>
	/// With 89, the first tick shows 01:29 (89/60 = 1, 89%60 = 29). The effect plays only if the
	/// panel was still hidden, so repeated events do not replay it.
	/// </summary>
	public void UpdateRuMoInfo()
	{
		RuMoTime = 89;
		if (!m_RuMoTimeLabel.activeSelf)
		{
			EffectManager.Instance.CreateEffect("UIEffect/BG_UI_chiji_mohua_01", m_RankPanel, 0, "", 5000);
		}
		m_RuMoTimeLabel.SetActive(true);
		m_PuTongPlayerInfo.SetActive(false);
	}

	/// <summary>
	/// Before any RuMo event RuMoTime is 0, so the first tick writes 00:00 to the hidden panel and
	/// leaves -1. After that the timer is idle until UpdateRuMoInfo runs.
	/// </summary>
	private void UpdateRuMoTime(object o)
	{
		if (RuMoTime <= -1)
		{
			return;
		}
		int minutes = RuMoTime / 60;
		int seconds = RuMoTime % 60;
		if (null == infoLabel)
		{
			infoLabel = m_RuMoTimeLabelTr.Find("Info/Label").GetComponent<UILabel>();
		}
		if (null == spriteWidget)
		{
			spriteWidget = m_RuMoTimeLabelTr.Find("Info/Sprite").GetComponent<UIWidget>();
		}
		if (null == infoGo)
		{
			infoGo = m_RuMoTimeLabelTr.Find("Info").gameObject;
		}
		// The info bubble shows fixed text for 0:59 to 0:50 and a seconds count for 0:20 to 0:01.
		// It is hidden otherwise, including all of minute 1 and at 0:00.
		if (minutes == 0 && seconds >= 50)
		{
			UIChecker.SetActive(infoGo, true);
			infoLabel.text = StrDictionary.GetClientDictionaryString(1663312);
			spriteWidget.width = infoLabel.width + 30;
		}
		else if (minutes == 0 && seconds <= 20 && seconds > 0)
		{
			UIChecker.SetActive(infoGo, true);
			infoLabel.text = StrDictionary.GetClientDictionaryString(1663313, seconds);
			spriteWidget.width = infoLabel.width + 30;
		}
		else
		{
			UIChecker.SetActive(infoGo, false);
		}
		// Pads with zeros: RuMoTime 65 gives 1 minute and 5 seconds, which is written as "01:05".
		StringBuilder builder = MyStrBuilder.Get();
		if (minutes < 10)
		{
			builder.Append(0);
		}
		builder.Append(minutes);
		builder.Append(":");
		if (seconds < 10)
		{
			builder.Append(0);
		}
		builder.Append(seconds);
		string timeText = builder.ToString();
		MyStrBuilder.Recycle(builder);
		if (null == Label_2)
		{
			Label_2 = m_RuMoTimeLabelTr.Find("Label_2").GetComponent<UILabel>();
		}
		if (null == progress)
		{
			progress = m_RuMoTimeLabelTr.Find("ValueBg/Value").GetComponent<UIProgressBar>();
		}
		Label_2.text = timeText;
		// Falls from 89/90 toward 0, for example 45/90 = 0.5.
		progress.value = (float)RuMoTime / 90f;
		RuMoTime--;
	}

	private void DaoJiShi(long nTime)
	{
		m_MainUI.transform.parent.Find("DaoJiShi").gameObject.SetActive(true);
	}

	/// <summary>
	/// The remaining time is ChiJiStageTime minus the server time in milliseconds. Once the
	/// deadline has passed, the label stays at 00:00 and none of the checks below run.
	/// </summary>
	private void DaoJiShiUpdate(object o)
	{
		if (GameManager.gameManager.PlayerDataPool.ChiJiStageTime <= ServerTimeHelper.CurServerTime)
		{
			m_MainUI.transform.parent.Find("DaoJiShi/Label_2").GetComponent<UILabel>().text = "00:00";
			DaoJiShiTime--;
			return;
		}
		// For 125000 ms remaining, the minutes are 125000/60/1000 = 2 in integer division and the
		// seconds are 125%60 = 5, shown as "02:05".
		int minutes = (int)(GameManager.gameManager.PlayerDataPool.ChiJiStageTime - ServerTimeHelper.CurServerTime) / 60 / 1000;
		int seconds = (int)(GameManager.gameManager.PlayerDataPool.ChiJiStageTime - ServerTimeHelper.CurServerTime) / 1000 % 60;
		// When either round id equals 999999, the clock is hidden and one fixed caption is shown.
		// Otherwise the caption's dictionary id is 1663202 plus ChiJiStageId.
		if (GameManager.gameManager.PlayerDataPool.ChiJiNextQuanId == 999999 || GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId == 999999)
		{
			m_MainUI.transform.parent.Find("DaoJiShi/Label_2").gameObject.SetActive(false);
			m_MainUI.transform.parent.Find("DaoJiShi/Label_1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663211);
		}
		else
		{
			m_MainUI.transform.parent.Find("DaoJiShi/Label_2").gameObject.SetActive(true);
			m_MainUI.transform.parent.Find("DaoJiShi/Label_1").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663202 + GameManager.gameManager.PlayerDataPool.ChiJiStageId);
		}
		// Both triggers match only on a tick that lands at exactly 0:05. Stage 0 starts the
		// five-second start countdown. Stage 1 queues a tip whose number CountDown_2 counts down
		// from 5.
		if (minutes == 0 && seconds == 5 && GameManager.gameManager.PlayerDataPool.ChiJiStageId == 0)
		{
			StartDown(5);
		}
		if (minutes == 0 && seconds == 5 && GameManager.gameManager.PlayerDataPool.ChiJiStageId == 1)
		{
			ShowTips("#{1663185}", "", 5);
		}
		if (minutes == 0 && seconds == 20)
		{
			bShowQiPao = true;
		}
		// For stage 2 the bubble and the first Map child stay shown from 0:20 down, unless the map
		// was opened, which clears bShowQiPao until the next 0:20.
		if (minutes == 0 && seconds <= 20 && GameManager.gameManager.PlayerDataPool.ChiJiStageId == 2 && bShowQiPao)
		{
			m_MainUI.transform.parent.Find("DaoJiShi/Label_3Info").gameObject.SetActive(true);
			m_MainUI.transform.parent.Find("DaoJiShi/Label_3Info/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663186, seconds);
			m_MainUI.transform.parent.Find("DaoJiShi/Label_3Info/Sprite").GetComponent<UIWidget>().width = m_MainUI.transform.parent.Find("DaoJiShi/Label_3Info/Label").GetComponent<UILabel>().width + 30;
			m_MainUI.transform.parent.Find("DaoJiShi/Map").GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			m_MainUI.transform.parent.Find("DaoJiShi/Label_3Info").gameObject.SetActive(false);
			m_MainUI.transform.parent.Find("DaoJiShi/Map").GetChild(0).gameObject.SetActive(false);
		}
		// The 0:00 case still has under a second left, since an expired deadline returns early
		// above. Each match creates a new ShowQiPao timer.
		if (GameManager.gameManager.PlayerDataPool.ChiJiStageId == 1 && minutes == 0 && seconds == 0)
		{
			QiPao();
		}
		if (GameManager.gameManager.PlayerDataPool.ChiJiStageId == 0)
		{
			m_MainUI.transform.parent.Find("DaoJiShi").Find("Sprite").gameObject.SetActive(true);
		}
		else
		{
			m_MainUI.transform.parent.Find("DaoJiShi").Find("Sprite").gameObject.SetActive(false);
		}
		m_MainUI.transform.parent.Find("DaoJiShi/Label_2").GetComponent<UILabel>().text = minutes.ToString("00") + ":" + seconds.ToString("00");
		if (!m_MainUI.transform.parent.Find("DaoJiShi").gameObject.activeSelf)
		{
			m_MainUI.transform.parent.Find("DaoJiShi").gameObject.SetActive(true);
		}
	}

	private void QiPao()
	{
		timer_ShowQiPao = CreateAndAddTimer(0f, 1f, -1, false, ShowQiPao);
	}

	/// <summary>
	/// Once nShowQiPaoTime is 0, every later tick, and every timer QiPao creates later, hides
	/// Label_3Info at once.
	/// </summary>
	private void ShowQiPao(object o)
	{
		if (nShowQiPaoTime <= 0)
		{
			m_MainUI.transform.Find("Label_3Info").gameObject.SetActive(false);
			CheckAndRemoveTimer(timer_CountDown);
			return;
		}
		m_MainUI.transform.Find("Label_3Info").gameObject.SetActive(true);
		nShowQiPaoTime--;
	}

	/// <summary>
	/// Setting CountDownIndex keeps CountDown_2 from hiding m_StartSprite during these nTime ticks,
	/// because it hides the sprite whenever that index is 0 or below.
	/// </summary>
	private void StartDown(int nTime)
	{
		timer_CountDown = (timer_ShowQiPao = CreateAndAddTimer(0f, 1f, -1, false, CountDown));
		CountDownIndex = nTime;
		CountDownTime = nTime;
		m_StartSprite.SetActive(true);
	}

	/// <summary>
	/// Starting from 5, the label shows 5, 4, 3, 2 and 1. The sixth tick hides the sprite and
	/// removes the timer.
	/// </summary>
	private void CountDown(object o)
	{
		if (CountDownTime == 0)
		{
			m_StartSprite.SetActive(false);
			CheckAndRemoveTimer(timer_CountDown);
		}
		else
		{
			m_StartSprite.transform.Find("Sprite").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663205, CountDownTime.ToString());
			CountDownTime--;
		}
	}

	/// <summary>
	/// Only queues the tip. The next five CountDown_2 ticks display it.
	/// </summary>
	private void ShowTips(string StrId, string StrParam, int intParam)
	{
		CountDownIndex = 5;
		vStrId = StrId;
		vStrParam = StrParam;
		nintParam = intParam;
	}

	/// <summary>
	/// Picks the dictionary format by argument. A non-empty vStrParam is passed as text. Otherwise
	/// an nintParam other than -1 is passed and lowered by one per tick, so 5 shows 5 to 1. If
	/// neither applies, the id is used alone.
	/// </summary>
	private void CountDown_2(object o)
	{
		if (CountDownIndex <= 0)
		{
			m_StartSprite.SetActive(false);
			return;
		}
		if (string.IsNullOrEmpty(vStrId))
		{
			CountDownIndex--;
			return;
		}
		m_StartSprite.SetActive(true);
		if (!string.IsNullOrEmpty(vStrParam))
		{
			// Ids arrive as "#{n}": for "#{1663181}" (length 10), Substring(2, 7) gives "1663181"
			// for int.Parse.
			string dictIdText = vStrId.Substring(2, vStrId.Length - 3);
			m_StartSprite.transform.Find("Sprite").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(int.Parse(dictIdText), vStrParam);
		}
		else if (nintParam != -1)
		{
			string dictIdText = vStrId.Substring(2, vStrId.Length - 3);
			m_StartSprite.transform.Find("Sprite").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(int.Parse(dictIdText), nintParam.ToString());
			nintParam--;
		}
		else
		{
			string dictIdText = vStrId.Substring(2, vStrId.Length - 3);
			m_StartSprite.transform.Find("Sprite").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(int.Parse(dictIdText));
		}
		CountDownIndex--;
	}

	/// <summary>
	/// Hides all 6×4 group markers and resets the labels "1" to "6" to "0" before UpdatePanel fills
	/// them again.
	/// </summary>
	private void InitPanel()
	{
		for (int i = 1; i <= 6; i++)
		{
			for (int j = 1; j <= 4; j++)
			{
				StringBuilder builder = MyStrBuilder.Get();
				builder.Append("SpriteList/");
				builder.Append(i);
				builder.Append("/RuMoList/");
				builder.Append(j);
				string path = builder.ToString();
				MyStrBuilder.Recycle(builder);
				m_MainUI.transform.Find(path).gameObject.SetActive(false);
			}
			m_LabelList.transform.Find(i.ToString()).GetComponent<UILabel>().text = "0";
		}
	}

	public void OnClickOpenRankUI()
	{
		UIManager.ShowUI(450);
	}

	/// <summary>
	/// Clearing the flag hides the stage-2 bubble on the next tick until the countdown reaches 0:20
	/// again.
	/// </summary>
	public void OnClickShowMap()
	{
		bShowQiPao = false;
		UIManager.ShowUI(449);
	}

	private void UpdateRuMoPlayerNum(int Index)
	{
		m_PuTongPlayerInfo.transform.Find("RuMoNumLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663307, Index);
	}

	/// <summary>
	/// Treats ChiJiPlayerList as six groups of five consecutive entries, with entry j*5+k in group
	/// j+1. For 12 players, groups 1 and 2 are full, group 3 holds entries 10 and 11, and groups 4
	/// to 6 stop at k = 0 and show 0. Each label counts living members. A marker goes into the
	/// first free of 4 slots only for a living RuMo player or the main player.
	/// </summary>
	private void UpdatePanel()
	{
		if (!m_RuMoTimeLabel.activeSelf)
		{
			m_PuTongPlayerInfo.SetActive(true);
		}
		InitPanel();
		m_MainUI.SetActive(true);
		int ruMoCount = 0;
		for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count; i++)
		{
			if (!GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie && GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsRuMo)
			{
				ruMoCount++;
			}
		}
		UpdateRuMoPlayerNum(ruMoCount);
		for (int j = 0; j < 6; j++)
		{
			int aliveCount = 0;
			for (int k = 0; k < 5; k++)
			{
				if (j * 5 + k >= GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count)
				{
					break;
				}
				if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[j * 5 + k].IsDie)
				{
					continue;
				}
				// The kill label is refreshed only while the main player's entry is alive, because
				// dead entries are skipped above. The main player's marker uses the RuMo sprite if
				// that player is RuMo and the self sprite otherwise.
				if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[j * 5 + k].PlayerGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
				{
					m_KillNum.text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[j * 5 + k].KillNum.ToString();
					if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[j * 5 + k].IsRuMo)
					{
						for (int l = 1; l <= 4; l++)
						{
							StringBuilder builder = MyStrBuilder.Get();
							builder.Append("SpriteList/");
							builder.Append(j + 1);
							builder.Append("/RuMoList/");
							builder.Append(l);
							string path = builder.ToString();
							MyStrBuilder.Recycle(builder);
							if (!m_MainUI.transform.Find(path).gameObject.activeSelf)
							{
								m_MainUI.transform.Find(path).GetComponent<UISprite>().spriteName = "Chiji_Small_RuMo";
								m_MainUI.transform.Find(path).gameObject.SetActive(true);
								break;
							}
						}
					}
					else
					{
						for (int m = 1; m <= 4; m++)
						{
							StringBuilder builder = MyStrBuilder.Get();
							builder.Append("SpriteList/");
							builder.Append(j + 1);
							builder.Append("/RuMoList/");
							builder.Append(m);
							string path = builder.ToString();
							MyStrBuilder.Recycle(builder);
							if (!m_MainUI.transform.Find(path).gameObject.activeSelf)
							{
								m_MainUI.transform.Find(path).GetComponent<UISprite>().spriteName = "Chiji_Self";
								m_MainUI.transform.Find(path).gameObject.SetActive(true);
								break;
							}
						}
					}
				}
				else if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[j * 5 + k].IsRuMo)
				{
					for (int n = 1; n <= 4; n++)
					{
						StringBuilder builder = MyStrBuilder.Get();
						builder.Append("SpriteList/");
						builder.Append(j + 1);
						builder.Append("/RuMoList/");
						builder.Append(n);
						string path = builder.ToString();
						MyStrBuilder.Recycle(builder);
						if (!m_MainUI.transform.Find(path).gameObject.activeSelf)
						{
							m_MainUI.transform.Find(path).GetComponent<UISprite>().spriteName = "Chiji_Small_RuMo";
							m_MainUI.transform.Find(path).gameObject.SetActive(true);
							break;
						}
					}
				}
				// Counts every living entry, with or without a marker.
				aliveCount++;
			}
			m_LabelList.transform.Find((j + 1).ToString()).GetComponent<UILabel>().text = aliveCount.ToString();
		}
	}
}
