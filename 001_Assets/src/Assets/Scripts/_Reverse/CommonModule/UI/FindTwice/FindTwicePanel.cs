/*
 * Lets the player pick how many times to reclaim a missed reward, shows the cost, and sends the
 * choice to the server. Init arrives through the Event_FindTwiceInfo event, which OnEnable
 * registers and OnDisable removes. It stores the base maximum, stage and VIP extra count, then
 * sets IsUpdate. Update redraws the slider and labels once each time that flag is set; the add and
 * subtract buttons only change nNowTimes and set the flag, while the slider handler redraws the
 * labels itself. Stage 1 is priced in yuanbao, other stages in bound money, and OK sends stage,
 * tab ID and count.
 */
using UnityEngine;
using PEUtil;
using Shark;
public class FindTwicePanel : ComponentBase
{
	UILabel m_TopLabel;
	UILabel m_MoneyLabel;
	UILabel m_Times;
	UISlider m_ProgressBar;
	UILabel m_VIPLabel;
	/// <summary>
	/// Kept between 1 and nMyTime by the add and subtract checks and by the clamp in OnClickSlider.
	/// </summary>
	int nNowTimes;         //现在选择几次
	int nMaxTimes;			//后台给的最大次数
	int VipMaxTime;			//Vip的额外次数
	int nStage;				//活动登记 参数1
	FB_FindRewardClass vCurTab;		//活动id 参数2
	bool IsUpdate;
	const string Green = "[5FFFB9ff]";
	const string Blue = "[53c7ffff]";
	const string PuTong = "[FBFFFFff]";
	const string Red = "[FF5D6Bff]";
	public override void Awake()
	{
		// Widgets are taken by list index, so the attribute lists must keep this order: labels
		// top, money, times, VIP; objects slider, title bar; buttons add, OK, subtract, cancel.
		AttributeList mp = GetAttrList();
		m_TopLabel = mp.m_lstLabel[0];
		m_MoneyLabel = mp.m_lstLabel[1];
		m_Times = mp.m_lstLabel[2];
		m_VIPLabel = mp.m_lstLabel[3];
		m_ProgressBar = mp.m_lstGameObj[0].GetComponent<UISlider>();


		UICommonTitle common = CheckAndAddComp<UICommonTitle>(mp.m_lstGameObj[1]);
		common.Init(PanelID.FindTwicePanel, true, false, MONEYTYPE.BINDYUANBAO, MONEYTYPE.YUANBAO, MONEYTYPE.BINDMONEY);

		m_ProgressBar.onChange.Add(new EventDelegate(OnClickSlider));
		mp.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickAdd));
		mp.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickOK));
		mp.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickSub));
		mp.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickCanel));

		// Registers the Init listener during setup, so an Init event can fill the panel right
		// after creation.
		OnEnable();

		CreateUpdateTimer(UpdateTimerType.FRAME);
	}
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<FB_FindRewardClass, int, int, int>(EEventType.Event_FindTwiceInfo, Init);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<FB_FindRewardClass, int, int, int>(EEventType.Event_FindTwiceInfo, Init);
	}

	public void Init(FB_FindRewardClass vTab, int Max, int Stage, int nVipMax)
	{
		vCurTab = vTab;
		nMaxTimes = Max;
		nStage = Stage;
		VipMaxTime = nVipMax;
		// The selection starts at the highest count, e.g. Max 3, Stage 1, nVipMax 2 gives 5, while
		// any other stage gives 3.
		nNowTimes = Max + (Stage == 1 ? nVipMax : 0);
		IsUpdate = true;
		// One slider step per selectable count, so the slider snaps to whole counts.
		m_ProgressBar.numberOfSteps = Max + (Stage == 1 ? nVipMax : 0);

		FB_FindRewardBase tab = FB_FindRewardBaseProvider.Instance.GetDataById(vTab.BaseID);
		if (tab != null)
		{
			// The VIP wording needs all four: stage 1, a player VIP level above 0, a table row
			// flagged IsVIP, and a nonzero extra count.
			if (nStage == 1 && GameManager.gameManager.PlayerDataPool.VipLvl > 0 && tab.IsVIP && VipMaxTime != 0)
			{
			m_TopLabel.text = StrDictionary.GetClientDictionaryString(36011, tab.Name, nMaxTimes, VipMaxTime);
			}
			else
			{
				m_TopLabel.text = StrDictionary.GetClientDictionaryString(36012, tab.Name, nMaxTimes);
			}
		}

		// Upper bound used by OnClickAdd, the slider mapping in Update and OnClickSlider; it
		// equals the value given to nNowTimes above.
		nMyTime = nMaxTimes;
		if (nStage == 1)
			nMyTime += VipMaxTime;

	}

	int nMyTime;
	public override void Update()
	{
		if (IsUpdate)
		{
			// Maps a count of 1..nMyTime onto 0..1, e.g. nMyTime 5 and nNowTimes 3 give 2/4 = 0.5.
			m_ProgressBar.value = (float)(nNowTimes - 1) / (float)(nMyTime - 1);
			m_Times.text = nNowTimes.ToString();
			if (nStage == 1)
			{
				#region 元宝
				FB_FindRewardBase tab = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);
				int bindyb = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
				int yb = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
				// Counts above the base maximum are the VIP extras, which carry an added price
				// from the mop-up table.
				int nchaju = nNowTimes - nMaxTimes;
				int nAddMoney = 0;
				if (nchaju > 0)
				{
					FB_ActivityBase vAct = FB_ActivityBaseProvider.Instance.GetDataById(tab.GetActicityBaseIDList(0));
					if (vAct != null)
					{
						FB_CopySceneLimit vLimit = FB_CopySceneLimitProvider.Instance.GetDataById(vAct.CopySceneID);
						if (vLimit != null)
						{
							FB_MopUpBase vMop = FB_MopUpBaseProvider.Instance.GetDataById(vLimit.BuyCostID);
							if (vMop != null)
							{
								// E.g. nNowTimes 5, nMaxTimes 3 and a table price of 20 give
								// nchaju 2 and nAddMoney 40.
								nAddMoney = nchaju * vMop.GetCountMaxList(0);
							}
						}
					}
				}
				string bjcolor = Green;
				// Bound and unbound yuanbao are pooled, e.g. HighCost 10 with the example above
				// needs 50 + 40 = 90, or the cost shows red.
				if (bindyb + yb < tab.HighCost * nNowTimes + nAddMoney)
				{
					bjcolor = Red;
				}
				m_MoneyLabel.text = StrDictionary.GetClientDictionaryString(36015,  bjcolor, ( tab.HighCost * nNowTimes + nAddMoney).ToString());
				if (nAddMoney != 0)
				{
					m_VIPLabel.gameObject.SetActive(true);
					// nAddMoney / nchaju recovers the per-count extra price, 40 / 2 = 20 in the
					// example.
					m_VIPLabel.text = StrDictionary.GetClientDictionaryString(36017, tab.HighCost, nNowTimes, nAddMoney / nchaju, nchaju);
				}
				else
				{
					m_VIPLabel.gameObject.SetActive(true);
					m_VIPLabel.text = StrDictionary.GetClientDictionaryString(36018, tab.HighCost, nNowTimes);
				}
				#endregion
			}
			else
			{
				m_VIPLabel.gameObject.SetActive(false);
				#region 绑定铜币
				FB_FindRewardBase tab = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);
				long bindtb = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindMoney();

				string bjcolor = Green;
				// Only bound money is checked here, against LowCost times the count.
				if (bindtb < tab.LowCost * nNowTimes)
				{
					bjcolor = Red;
				}
				m_VIPLabel.gameObject.SetActive(true);
				m_VIPLabel.text = StrDictionary.GetClientDictionaryString(36019, tab.LowCost, nNowTimes);

				m_MoneyLabel.text = StrDictionary.GetClientDictionaryString(36016, bjcolor, (tab.LowCost * nNowTimes).ToString());
				#endregion
			}
			// Clearing the flag stops the labels from being rebuilt every frame until the next
			// change.
			IsUpdate = false;
		}
	}

	//
	// Button press events
	//
	/// <summary>
	/// 增加次数
	/// </summary>
	void OnClickAdd()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (nNowTimes < nMyTime)
		{
			// Setting the flag lets Update move the slider and refresh the cost for the new count.
			nNowTimes++;
			IsUpdate = true;
		}
	}

	/// <summary>
	/// 无级可调
	/// </summary>
	void OnClickSlider()
	{
		if (m_ProgressBar != null)
		{
			// While IsUpdate is still set, the slider change comes from Update's redraw rather
			// than the player, so no sound plays.
			if (!IsUpdate)
			{
				GameManager.gameManager.SoundManager.PlaySoundEffect(23030);
			}
			// With only two counts, a middle value snaps to the nearer end, e.g. 0.6 becomes 1 and
			// 0.3 becomes 0.
			if (nMyTime == 2)
			{
				if (m_ProgressBar.value >= 0.5f && m_ProgressBar.value != 1f)
				{
					m_ProgressBar.value = 1f;
				}
				if (m_ProgressBar.value < 0.5f && m_ProgressBar.value != 0f)
				{
					m_ProgressBar.value = 0f;
				}
			}
			// Inverse of the mapping in Update, e.g. 0.5 with nMyTime 5 gives round(2) + 1 = 3.
			int value = (int)(Mathf.RoundToInt(m_ProgressBar.value * (nMyTime - 1)) + 1);

			if (value < 1)
				value = 1;
			if (value > nMyTime)
				value = nMyTime;
			nNowTimes = value;

			// This path rebuilds the labels directly instead of setting IsUpdate, repeating
			// Update's pricing, so a pricing change has to be made in both places.
			m_Times.text = nNowTimes.ToString();
			if (nStage == 1)
			{
				#region 元宝
				FB_FindRewardBase tab = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);
				int bindyb = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
				int yb = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
				int nchaju = nNowTimes - nMaxTimes;
				int nAddMoney = 0;
				if (nchaju > 0)
				{
					FB_ActivityBase vAct = FB_ActivityBaseProvider.Instance.GetDataById(tab.GetActicityBaseIDList(0));
					if (vAct != null)
					{
						FB_CopySceneLimit vLimit = FB_CopySceneLimitProvider.Instance.GetDataById(vAct.CopySceneID);
						if (vLimit != null)
						{
							FB_MopUpBase vMop = FB_MopUpBaseProvider.Instance.GetDataById(vLimit.BuyCostID);
							if (vMop != null)
							{
								nAddMoney = nchaju * vMop.GetCountMaxList(0);
							}
						}
					}
				}
				string bjcolor = Green;
				if (bindyb + yb < tab.HighCost * nNowTimes + nAddMoney)
				{
					bjcolor = Red;
				}
				m_MoneyLabel.text = StrDictionary.GetClientDictionaryString(36015, bjcolor, (tab.HighCost * nNowTimes + nAddMoney).ToString());
				if (nAddMoney != 0)
				{
					m_VIPLabel.gameObject.SetActive(true);
					m_VIPLabel.text = StrDictionary.GetClientDictionaryString(36017, tab.HighCost, nNowTimes, nAddMoney / nchaju, nchaju);
				}
				else
				{
					m_VIPLabel.gameObject.SetActive(true);
					m_VIPLabel.text = StrDictionary.GetClientDictionaryString(36018, tab.HighCost, nNowTimes);
				}
				#endregion
			}
			else
			{
				#region 绑定铜币
				FB_FindRewardBase tab = FB_FindRewardBaseProvider.Instance.GetDataById(vCurTab.BaseID);
				long bindtb = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindMoney();

				string bjcolor = Green;
				if (bindtb < tab.LowCost * nNowTimes)
				{
					bjcolor = Red;
				}

				m_VIPLabel.gameObject.SetActive(true);
				m_VIPLabel.text = StrDictionary.GetClientDictionaryString(36019, tab.LowCost , nNowTimes);
				m_MoneyLabel.text = StrDictionary.GetClientDictionaryString(36016, bjcolor, (tab.LowCost * nNowTimes).ToString());
				#endregion
			}
		}
	}
	/// <summary>
	/// 减少次数
	/// </summary>
	void OnClickSub()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Stops at 1, so no selection ever drops below one count.
		if (nNowTimes > 1)
		{
			nNowTimes--;
			IsUpdate = true;
		}
	}
	void OnClickCanel()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		// Only closes the panel; nothing is sent to the server.
		UIManager.CloseUI(PanelID.FindTwicePanel);
	}
	/// <summary>
	/// 找回
	/// </summary>
	void OnClickOK()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		CG_RewardType msg = new CG_RewardType();
		// The server gets the stage, the tab's ID and the chosen count; affordability is shown
		// only by the red color and is not checked before sending.
		msg.Type = (int)SParamID.eType_FindTwice;
		msg.nParam1 = (int)nStage;
		msg.nParam2 = (int)vCurTab.ID;
		msg.nParam3 = (int)nNowTimes;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
