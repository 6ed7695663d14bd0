/*
 * Drives the shop panel. On Awake it binds widgets from the AttributeList, reads the refresh
 * interval and refresh price from client config, builds the shop rows and showcase rows from
 * PlayerDataPool, and subscribes to two events. Event_RefreshRandomShop rebuilds every row through
 * InitShopInfo. Event_RefreshNumRandomShop only re-reads counts on the existing rows through
 * UpdateShopInfo. Update calls CountDown to redraw both the activity-end countdown and the
 * next-refresh countdown. The refresh button sends a request only when the player holds at least
 * the current price in currency.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using Games.GlobeDefine;

/// <summary>
/// 九星神抽Logic(原随机商店)
/// </summary>
public class RandomShopLogic : ComponentBase
{
	#region Prefab绑定
	private UIGrid		m_ShowItemGrid;			//展示图标根节点
	private GameObject	m_ShowObj;				//展示图标
	private UIScrollView m_ShopItemList;
	private UIGrid		m_ShopItemGrid;			//物品展示框
	private GameObject	m_ShopItemObj;			//物品展示图片

	private UILabel		m_Jifen;				//当前积分
	private UILabel		m_RemainTime;			//本次剩余时间
	private UILabel		m_RefreshTime;			//下次刷新时间
	private UILabel		m_RefreshCostLabel;		//刷新花费

	private UISprite	m_CostIcon;				//刷新花费图标

	private GameObject	itemRoot01;
	private GameObject	itemRoot02;

	/// <summary>
	/// Refresh interval in hours, used as a multiplier in CountDown; it stays -1 until
	/// InitRefreshTime runs in Awake.
	/// </summary>
	private int			m_RandomShopRefreshTime = -1;
	/// <summary>
	/// Refresh price, compared against held currency in OnClickRefreshBtn; it stays -1 until
	/// InitRefreshCost runs.
	/// </summary>
	private int			m_RandomShopRefreshCost = -1;
	#endregion

	/// <summary>
	/// Last seconds component drawn for each countdown. A label is rebuilt only when this changes,
	/// so repeated Update calls within the same second skip string building.
	/// </summary>
	private int nTime1 = -1;
	private int nTime2 = -1;
	
	private void InitInspector()
	{
		// Indexes into the AttributeList lists follow the prefab's slot order, and each index must
		// exist or binding throws.
		var vAtt = this.transform.GetComponent<AttributeList>();
		List<GameObject> lstGo = vAtt.m_lstGameObj;
		m_ShowItemGrid		= lstGo[0].GetComponent<UIGrid>();
		m_ShowObj			= lstGo[1];
		m_ShopItemList		= lstGo[2].GetComponent<UIScrollView>();
		m_ShopItemGrid		= lstGo[3].GetComponent<UIGrid>();
		m_ShopItemObj		= lstGo[4];

		List<UILabel> lstLabel = vAtt.m_lstLabel;
		m_Jifen				= lstLabel[0];
		m_RemainTime		= lstLabel[1];
		m_RefreshTime		= lstLabel[2];
		m_RefreshCostLabel	= lstLabel[3];

		List<UISprite> lstSprite = vAtt.m_lstSprite;
		m_CostIcon			= lstSprite[0];

		// These two empty nodes are passed to HideChildren and GetChild in InitShopInfo, one for
		// the shop grid and one for the showcase grid. The null checks keep repeated calls from
		// creating extra nodes.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
		}
		if (itemRoot02 == null)
		{
			itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
		}

		#region 绑定物品展示框按钮回调
		vAtt.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickRefreshBtn));
		vAtt.m_lstUIButton[1].onClick.Add(new EventDelegate(HelpBtnOnClick));
		#endregion
	}
	
	public void HandlerOnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshRandomShop, InitShopInfo);
		CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshNumRandomShop, UpdateShopInfo);
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshRandomShop, InitShopInfo);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshNumRandomShop, UpdateShopInfo);
	}

	public override void Update()
    {
		CountDown();
	}

	/// <summary>
	/// 更新剩余时间和刷新时间
	/// </summary>
	public void CountDown()
	{
		// Guard so that calls before the widgets are bound do nothing.
		if (m_RemainTime == null)
		{
			return;
		}

		DateTime tEndTime = GameManager.gameManager.ServerCfg.FesRandomShopEndTime;
		// Multiplying by 10000 turns the millisecond server clock into DateTime ticks of 100 ns.
		DateTime tNow = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (tNow < tEndTime)
		{
			TimeSpan RemainLeftTime = tEndTime - tNow;
			if (nTime1 != RemainLeftTime.Seconds)
			{
				nTime1 = (int)RemainLeftTime.Seconds;
				StringBuilder strbulTime = MyStrBuilder.Get();
				// Shows the two largest units: 1 day 3 hours 20 minutes shows day and hour, 2
				// hours 5 minutes shows hour and minute, and 45 minutes shows minutes only.
				if (RemainLeftTime.Days != 0)
				{
					strbulTime.Append((int)RemainLeftTime.Days);
					strbulTime.Append(Utils.Day);
					strbulTime.Append((int)RemainLeftTime.Hours);
					strbulTime.Append(Utils.Hour);
				}
				else if (RemainLeftTime.Hours != 0)
				{
					strbulTime.Append((int)RemainLeftTime.Hours);
					strbulTime.Append(Utils.Hour);
					strbulTime.Append((int)RemainLeftTime.Minutes);
					strbulTime.Append(Utils.Minute);
				}
				else
				{
					strbulTime.Append((int)RemainLeftTime.Minutes);
					strbulTime.Append(Utils.Minute);
				}

				var strTime = strbulTime.ToString();
				MyStrBuilder.Recycle(strbulTime);
				m_RemainTime.text = strTime;
			}
		}
		else
		{
			m_RemainTime.text = StrDictionary.GetClientDictionaryString(1671001);
		}

		if (m_RefreshTime == null)
		{
			return;
		}

		DateTime tStartTime = GameManager.gameManager.ServerCfg.FesRandomShopStartTime;
		// The mission counter of refreshes already made sets when the next refresh opens. With an
		// interval of 5 and a count of 2, refreshing opens at the start time plus 10 hours.
		int RefreshNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RefreshRandomShop);
		if (tStartTime.AddHours(RefreshNum*m_RandomShopRefreshTime) <= tNow)
		{
			//当前时间已可以刷新
			m_RefreshTime.text = StrDictionary.GetClientDictionaryString(2003186);
		}
		else
		{
			//还不能刷新，倒计时
			if (tNow < tEndTime)
			{
				// With a count of 0 the target equals the start time, so this line is reached only
				// while the start still lies ahead; the label is then left unchanged.
				if (RefreshNum == 0)
				    return;
				tStartTime = tStartTime.AddHours(m_RandomShopRefreshTime*RefreshNum);
				TimeSpan RemainLeftTime = tStartTime - tNow;
				if (nTime2 != RemainLeftTime.Seconds)
				{
					nTime2 = (int)RemainLeftTime.Seconds;
					
					if (RemainLeftTime.Days != 0)
					{
						m_RefreshTime.text = RemainLeftTime.Days + Utils.Day + RemainLeftTime.Hours + Utils.Hour;
					}
					else if (RemainLeftTime.Hours != 0)
					{
						m_RefreshTime.text = RemainLeftTime.Hours + Utils.Hour + RemainLeftTime.Minutes + Utils.Minute;
					}
					else
					{
						m_RefreshTime.text = RemainLeftTime.Minutes + Utils.Minute;
					}
				}	
			}
			else
			{
				m_RemainTime.text = StrDictionary.GetClientDictionaryString(1671001);
			}
		}
	}

	public override void Awake()
	{
		// Order matters: widgets must be bound before the cost label is written and rows are
		// built, and the interval must be set before the first CountDown.
		InitInspector();
		
		InitRefreshTime();

		InitRefreshCost();
		
		InitShopInfo();
		
		HandlerOnEnable();

		CreateUpdateTimer(UpdateTimerType.OneThousand);
	}

	/// <summary>
	/// 初始化刷新时间
	/// </summary>
	private void InitRefreshTime()
	{
		// When config entry 2703 is absent, the interval falls back to 5 hours.
		FB_ClientConfig vData = FB_ClientConfigProvider.Instance.GetDataById(2703);
		if (vData == null)
		{
			m_RandomShopRefreshTime = 5;
		}
		else
		{
			m_RandomShopRefreshTime = vData.Param;
		}
	}

	/// <summary>
	/// 初始化刷新花费
	/// </summary>
	private void InitRefreshCost()
	{
		int vID = -1;
		// The mission flag chooses config entry 2701 or 2702 for the price. If the chosen entry is
		// missing, the price falls back to 50.
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_YarnByReduce))
		{
			vID = 2701;
		}
		else
		{
			vID = 2702;
		}
		FB_ClientConfig tData = FB_ClientConfigProvider.Instance.GetDataById(vID);
		if (tData == null)
		{
			m_RandomShopRefreshCost = 50;
		}
		else
		{
			m_RandomShopRefreshCost = tData.Param;
		}
		m_RefreshCostLabel.text = m_RandomShopRefreshCost.ToString();
	}

	/// <summary>
	/// 刷新后更新商店和展示物品框数据
	/// </summary>
	public void UpdateShopInfo()
	{
		List<SMDRandomShopData> tData = GameManager.gameManager.PlayerDataPool.RandomShopData;
		// The points label is written only when there are at least two entries. It shows how many
		// of the first entry's consume item the backpack holds.
		if (tData.Count > 1)
		{
			int Num = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tData[0].m_ConsumItemId);
			m_Jifen.text = Num.ToString();
		}

		// Re-reads the price because the mission flag that selects it may have changed since
		// Awake.
		InitRefreshCost();

		// Walks only the existing rows. CheckAndAddComp attaches the row component if it is
		// missing, so counts refresh without rebuilding or reordering.
		for (int i = 0; i < m_ShowItemGrid.GetChildList().Count; i++)
		{
			RandomShopShowItem tRandomShopShowItem = CheckAndAddComp<RandomShopShowItem>(m_ShowItemGrid.GetChildList()[i].gameObject);
			tRandomShopShowItem.RefreshItemNum();
		}

		for (int i = 0; i < m_ShopItemGrid.GetChildList().Count; i++)
		{
			RandomShopItem tRandomShopItem = CheckAndAddComp<RandomShopItem>(m_ShopItemGrid.GetChildList()[i].gameObject);
			tRandomShopItem.RefreshItemNum();
		}
	}

	#region Button & Input

	/// <summary>
	/// 帮助按钮回调
	/// </summary>
	public void HelpBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

		string strTitle = StrDictionary.GetClientDictionaryString(137054);
		string strContent = StrDictionary.GetClientDictionaryString(137053);
		HelpTipsUI.OpenWaitBox(strTitle, strContent, NGUIText.Alignment.Left, 0);
	}

	/// <summary>
	/// 初始化随机商店物品展示区和商店
	/// </summary>
	public void InitShopInfo()
	{
		//删除子节点,重新赋值
		NGUITools.HideChildren(m_ShopItemGrid, itemRoot01);
		// Existing rows in both grids are hidden, each with its own itemRoot node, before rows are
		// fetched again for the current data.
		NGUITools.HideChildren(m_ShowItemGrid, itemRoot02);

		List<SMDRandomShopData> tData = GameManager.gameManager.PlayerDataPool.RandomShopData;
		List<SMDRandomShopData> tLimitData = GameManager.gameManager.PlayerDataPool.LimitShopInfo;
		if (tData.Count > 1)
		{
			int Num = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tData[0].m_ConsumItemId);
			m_Jifen.text = Num.ToString();
		}
		
		// Two passes over the same list put entries whose m_CountLimit is not -1 ahead of those
		// with -1. Each group keeps its list order, whatever order the server sends.
		for (int i = 0; i < tData.Count; i++)
		{
			if (tData[i].m_CountLimit != -1)
			{
				GameObject go = NGUITools.GetChild(m_ShopItemGrid.gameObject, itemRoot01, m_ShopItemObj);
				RandomShopItem tRandomShopItem = CheckAndAddComp<RandomShopItem>(go);
				tRandomShopItem.InitShopItem(tData[i]);
				m_ShopItemGrid.Reposition();
			}
		}

		for (int i = 0; i < tData.Count; i++)
		{
			if (tData[i].m_CountLimit == -1)
			{
				GameObject go = NGUITools.GetChild(m_ShopItemGrid.gameObject, itemRoot01, m_ShopItemObj);
				RandomShopItem tRandomShopItem = CheckAndAddComp<RandomShopItem>(go);
				tRandomShopItem.InitShopItem(tData[i]);
				m_ShopItemGrid.Reposition();
			}
		}

		// The showcase grid gets one row per LimitShopInfo entry.
		for (int i = 0; i < tLimitData.Count; i++)
		{
			GameObject go = NGUITools.GetChild(m_ShowItemGrid.gameObject, itemRoot02, m_ShowObj);
			RandomShopShowItem tRandomShopShowItem = CheckAndAddComp<RandomShopShowItem>(go);
			tRandomShopShowItem.InitShowItem(tLimitData[i]);
			m_ShowItemGrid.Reposition();
		}

		// This final reposition also covers an empty list, where no loop ran. ResetPosition then
		// returns the scroll view to its start.
		m_ShopItemGrid.Reposition();
		m_ShowItemGrid.Reposition();

		m_ShopItemList.ResetPosition();
	}

	/// <summary>
	/// 刷新按钮回调
	/// </summary>
	public void OnClickRefreshBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		
		// If held currency is below the price, UI 281 opens instead and no request is sent.
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_RandomShopRefreshCost)
		{
			UIManager.ShowUI(281);
			return;
		}
		// The refresh request is activity 15 with request type 2.
		CG_TimeLimitActivity_Ask tMsg = new CG_TimeLimitActivity_Ask();
		tMsg.TimeLimitActivityId = 15;
		tMsg.ReqType = 2;
		
		NetworkSystem.Instance.SendMessage(tMsg);
	}
	#endregion
}
