/*
 * Drives the apple activity panel: eight apple slots to draw from, a record feed, a tiered award
 * list, a reset button and two countdowns. Awake first loads config and asks the server for state,
 * then binds widgets, registers handlers through OnEnable and only then fills the view. Server
 * pushes arrive as CEventManager events, and each one redraws one part of the panel from the
 * shared ActivityZaDanData. Update ticks the activity end timer and, when enabled, the free-reset
 * timer. Buttons send CG_ActivityZaDan_Ask messages with Ask, Draw, Refresh or Replace actions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class ActivityAppleUILogic : ComponentBase
{
    /// <summary>
    /// Number of apple slots. It sizes m_AppleList and bounds every slot loop, so goList[1] must
    /// hold at least this many children.
    /// </summary>
    private                   int                    m_MaxCount    = 8;
    private                   ActivityAppleInfo[]    m_AppleList;
    private                   GameObject             m_AppleInfo;
    private                   UIScrollView           m_RecordScrollView;
    private                   UITable                m_RecordTable;
    private                   GameObject             m_RecordInfo;
    private                   UIScrollView           m_AwardScrollView;
    private                   UIGrid                 m_AwardGrid;
    private                   GameObject             m_AwardInfo;
    private                   GameObject             m_UpdateBtnRedPoint;
    private                   GameObject             m_ZadanBtnRedPoint;
    
    private                   UILabel                m_TimeLable;
    private                   UILabel                m_RemainCount;
    private                   UILabel                m_UpdateLabel;
    private                   UILabel                m_CostMoneyLabel;
    private                   UILabel                m_UpdateBtnMoney;

    /// <summary>
    /// Slot picked by the last apple click. It is parsed from the clicked object's name and sent as
    /// Param with the Draw request.
    /// </summary>
    private                   int                    m_CurSelectIndex;
    private                   int                    m_CurActivityID               = 0;
    private                   FB_SYHZaDanPingGuo     m_CurConfig                   = null;

    /// <summary>
    /// These costs and limits are read from client config in InitVar, and each stays 0 when its
    /// config entry is missing.
    /// </summary>
    private                   int                    m_ZaDanCostMoney              = 0;
    private                   int                    m_UpdateCostMoney             = 0;
    private                   int                    m_Vitality                    = 0;
    private                   int                    m_FreeResetCD                 = 0;
    private                   int                    m_FreeCount                   = 0;
    
    /// <summary>
    /// Set only when UpdateFreeCount reaches the countdown case; it gates FreeCountDown in Update.
    /// </summary>
    private                   bool                   m_IsUpdateFreeTime            = false;
    /// <summary>
    /// Time of the last free reset from the server data. The next free reset falls at this time
    /// plus m_FreeResetCD seconds.
    /// </summary>
    private                   DateTime               m_LastFreeReset               = default(DateTime);

    private ActivityZaDanData ActivityZaDanData
    {
        get { return GameManager.gameManager.PlayerDataPool.ActivityZaDanData; }
    }
    
    public override void Awake()
    {
        InitVar();
        InitInspector();
        OnEnable();
        OnInitData();
        
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        
        // The flag is set before the red-point event fires, so the re-check already sees the panel
        // marked open.
        ActivityZaDanData.IsOpenAppleUI = true;
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanList, UpdateAppleList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanFreeUpdate, UpdateAppleFreeCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanRecordUpdate, UpdateRecordList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanAwardUpdate, UpdateAwardList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanRedPointUpdate, UpdateRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanList, UpdateAppleList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanFreeUpdate, UpdateAppleFreeCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanRecordUpdate, UpdateRecordList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanAwardUpdate, UpdateAwardList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanRedPointUpdate, UpdateRedPoint);
    }

    /// <summary>
    /// Unregisters through OnDisable so no event handler keeps pointing at this destroyed panel.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }
    
    public override void Update()
    {
        CountDown();

        if (m_IsUpdateFreeTime)
            FreeCountDown();
    }

    /// <summary>
    /// Runs first in Awake. It sizes the slot array, sends the Ask request and loads the config row
    /// and cost parameters that every later step reads.
    /// </summary>
    private void InitVar()
    {
        m_AppleList              = new ActivityAppleInfo[m_MaxCount];
        m_IsUpdateFreeTime      = false;
        m_CurActivityID         = GameManager.gameManager.ServerCfg.ActivityAppleActivityId;
        
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        msg.Action = ActivityDrawAction.Ask;
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);

        int worldLevel = GameManager.gameManager.ServerCfg.ActivityAppleWorldLevel;
        // This is the same pick as the reward preview popup: the first entry with Type 110, the
        // server group parameter and an inclusive world-level range. When nothing matches,
        // m_CurConfig stays null and OnInitData fills nothing.
        foreach (KeyValuePair<int, FB_SYHZaDanPingGuo> item in FB_SYHZaDanPingGuoProvider.Instance.GetData())
        {
            if (item.Value.Type == 110 && item.Value.Group == GameManager.gameManager.ServerCfg.ActivityAppleParam)
            {
                if (item.Value.WorldLvMin <= worldLevel && worldLevel <= item.Value.WorldLvMax)
                {
                    m_CurConfig = item.Value;
                    break;
                }
            }
        }

        FB_ClientConfig         data = null;
        data = FB_ClientConfigProvider.Instance.GetDataById(2736);
        if (data != null)
        {
            m_ZaDanCostMoney = data.Param;
        }
        
        data = FB_ClientConfigProvider.Instance.GetDataById(2737);
        if (data != null)
        {
            m_UpdateCostMoney = data.Param;
        }
        
        data = FB_ClientConfigProvider.Instance.GetDataById(2738);
        if (data != null)
        {
            m_Vitality = data.Param;
        }
        
        data = FB_ClientConfigProvider.Instance.GetDataById(2739);
        if (data != null)
        {
            m_FreeResetCD = data.Param;
        }
        
        data = FB_ClientConfigProvider.Instance.GetDataById(2740);
        if (data != null)
        {
            m_FreeCount = data.Param;
        }
    }
    
    /// <summary>
    /// Widgets are bound by fixed positions in the attribute lists, so reordering those lists in
    /// the prefab changes which widget each field receives.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;
        m_AppleInfo          = goList[0];
        // Each slot takes the first child under its anchor, created from m_AppleInfo when absent.
        // The child is renamed to its slot index, which OnAppleClick parses back to find the
        // clicked slot.
        for (int i = 0; i < m_MaxCount; i++)
        {
            Transform trans = goList[1].transform.GetChild(i);
            if (trans == null)
                continue;
            GameObject appleObj = UITool.GetOrCreateGo(0, trans, m_AppleInfo);
            appleObj.name = i.ToString();
            m_AppleList[i] = this.CheckAndAddComp<ActivityAppleInfo>(appleObj, true, null);
            UIEventListener.Get(appleObj).onClick = OnAppleClick;
        }
        m_RecordScrollView  = goList[5].GetComponent<UIScrollView>();
        m_RecordTable       = goList[6].GetComponent<UITable>();
        m_RecordInfo        = goList[7];
        m_AwardScrollView   = goList[8].GetComponent<UIScrollView>();
        m_AwardGrid         = goList[9].GetComponent<UIGrid>();
        m_AwardInfo         = goList[10];
        m_UpdateBtnRedPoint = goList[11];
        m_ZadanBtnRedPoint  = goList[12];

        List<UILabel> lableList = attr.m_lstLabel;
        m_TimeLable         = lableList[0];
        m_RemainCount       = lableList[1];
        m_UpdateLabel       = lableList[2];
        m_CostMoneyLabel    = lableList[3];
        m_UpdateBtnMoney    = lableList[4];
        
        
        List<UIButton> btnList = attr.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnHelpClick));
        btnList[2].onClick.Add(new EventDelegate(OnUpdateBtnClick));
        btnList[3].onClick.Add(new EventDelegate(OnZaDanBtnClick));
        btnList[4].onClick.Add(new EventDelegate(OnOpenShowAwardTip));
    }

    private int nTime1 = -1;
    /// <summary>
    /// Shows the time left until the activity ends. Server time is multiplied by 10000, which turns
    /// milliseconds into DateTime ticks of 100 ns. The text is rebuilt only when the span's seconds
    /// part changes, and days appear only when nonzero: 1 d 2 h 3 m 4 s uses the day form, while 2
    /// h 3 m 4 s uses the short form.
    /// </summary>
    public void CountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.ActivityAppleEndTime;
        DateTime time = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (time < endTime)
        {
            TimeSpan span = endTime - time;
            if (nTime1 != span.Seconds)
            {
                nTime1 = span.Seconds;
                if (span.Days != 0)
                    m_TimeLable.text = span.Days + Utils.Day + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
                else
                    m_TimeLable.text = span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
        }
        else
        {
            // Once the end time has passed, a fixed dictionary string replaces the countdown.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    private int nFreeTime = -1;
    private string freeStr = "";
    /// <summary>
    /// Counts down to the next free reset at m_LastFreeReset plus m_FreeResetCD seconds. For
    /// example, a last reset at 10:00:00 with a 3600 s cooldown gives 11:00:00, so at 10:59:30
    /// freeStr holds 0 h 0 m 30 s. freeStr is rebuilt only when the seconds part changes, but it is
    /// wrapped in string 40001003 on every call.
    /// </summary>
    private void FreeCountDown()
    {
        DateTime freeTime = m_LastFreeReset.AddSeconds(m_FreeResetCD);
        DateTime time = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (time < freeTime)
        {
            TimeSpan span = freeTime - time;
            if (nFreeTime != span.Seconds)
            {
                nFreeTime = span.Seconds;
                if (span.Days != 0)
                    freeStr = span.Days + Utils.Day + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
                else
                    freeStr = span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
            m_RemainCount.text  = StrDictionary.GetClientDictionaryString(40001003, freeStr);
        }
        else
        {
            m_RemainCount.text = freeStr;
        }
    }
    
    /// <summary>
    /// Fills the panel once after Awake's setup, and fills nothing when no config row matched.
    /// </summary>
    private void OnInitData()
    {
        if (m_CurConfig == null) 
            return;
        
        InitAppleList();
        InitAwardList();
        UpdateFreeCount();
        UpdateRedPoint();
        UIManager.SetLabel(m_UpdateBtnMoney, m_UpdateCostMoney.ToString());
    }

    private void InitAppleList()
    {
        for (int i = 0; i < m_MaxCount; i++)
        {
            if (m_AppleList[i] != null)
            {
                m_AppleList[i].OnInitData(i);
            }
        }
        
        UpdateCostMoney();
    }

    /// <summary>
    /// Builds one ActivityZaDanAward row for every reward entry matching Type 110, the server group
    /// and the world level. Unlike the config pick in InitVar, it keeps all matches rather than the
    /// first. Unused pooled rows are switched off afterwards.
    /// </summary>
    private void InitAwardList()
    {
        int worldLevel = GameManager.gameManager.ServerCfg.ActivityAppleWorldLevel;
        Dictionary<int, FB_SYHZaDanPingGuoNumReward> data = FB_SYHZaDanPingGuoNumRewardProvider.Instance.GetData();
        int index = 0;
        foreach (KeyValuePair<int, FB_SYHZaDanPingGuoNumReward> item in data)
        {
            if (item.Value.Type == 110 && item.Value.Group == GameManager.gameManager.ServerCfg.ActivityAppleParam)
            {
                if (item.Value.WorldLvMin <= worldLevel && worldLevel <= item.Value.WorldLvMax)
                {
                    GameObject award = UITool.GetOrCreateGo(index, m_AwardGrid.transform, m_AwardInfo);
                    this.CheckAndAddComp<ActivityZaDanAward>(award, true, null).OnInitData(item.Value, (int)ActivityType.Apple);
                    index++;
                }
            }
        }
        UITool.SetChildActiveFalse(index, m_AwardGrid.transform);
        
        m_AwardScrollView.ResetPosition();
        m_AwardGrid.Reposition();
    }
    
    /// <summary>
    /// The cost label is the remaining apple count times the per-draw cost; for example, 3
    /// remaining at 20 each shows 60.
    /// </summary>
    private void UpdateCostMoney()
    {
        int costMoney = ActivityZaDanData.GetAppleRemianCount() * m_ZaDanCostMoney;
        UIManager.SetLabel(m_CostMoneyLabel, costMoney.ToString());
    }

    /// <summary>
    /// Sets the reset-button label and the free-reset status. m_IsUpdateFreeTime is cleared first
    /// so every early return leaves the countdown off. The checks run in order: a mission value
    /// below m_Vitality shows string 40001004; otherwise reaching m_FreeCount free resets today
    /// shows string 40001005; otherwise the countdown starts.
    /// </summary>
    private void UpdateFreeCount()
    {
        m_IsUpdateFreeTime = false;
        SMDZaDanData activityData = ActivityZaDanData.AppleData;
        if (activityData == null)
            return;

        // The reset label shows the free resets left while any remain, and otherwise shows
        // m_UpdateCostMoney.
        if (activityData.FreeResetTimes > 0)
        {
            UIManager.SetLabel(m_UpdateLabel, StrDictionary.GetClientDictionaryString(40001007, activityData.FreeResetTimes));
        }
        else
        {
            UIManager.SetLabel(m_UpdateLabel, StrDictionary.GetClientDictionaryString(40001008, m_UpdateCostMoney));
        }

        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMissionData_ActivityApple) < m_Vitality)
        {
            UIManager.SetLabel(m_RemainCount, StrDictionary.GetClientDictionaryString(40001004));
            return;
        }
        if (activityData.TodayFreeReset >= m_FreeCount)
        {
            UIManager.SetLabel(m_RemainCount, StrDictionary.GetClientDictionaryString(40001005));
            return;
        }

        // LastFreeReset is taken as raw DateTime ticks.
        m_LastFreeReset     = new DateTime(activityData.LastFreeReset);
        m_IsUpdateFreeTime = true;
    }
    
    /// <summary>
    /// Handler for the list event. It re-inits every slot from the shared data and refreshes the
    /// total cost, the same steps InitAppleList runs at open.
    /// </summary>
    private void UpdateAppleList()
    {
        for (int i = 0; i < m_MaxCount; i++)
        {
            if (m_AppleList[i] != null)
            {
                m_AppleList[i].OnInitData(i);
            }
        }

        UpdateCostMoney();
    }

    /// <summary>
    /// A free-reset push redraws the slots first, then recomputes the reset label, status and
    /// countdown.
    /// </summary>
    private void UpdateAppleFreeCount()
    {
        UpdateAppleList();
        
        UpdateFreeCount();
    }

    /// <summary>
    /// Rebuilds the record feed from AppleRecordData. Type 1 records name one item, while Type 2
    /// records carry a draw count and an item list joined with commas. Each item name is prefixed
    /// with NGUI bracket color markup taken from the item's quality.
    /// </summary>
    private void UpdateRecordList()
    {
        SMDZaDanRecordData recordData = ActivityZaDanData.AppleRecordData;
        if (recordData == null)
            return;
        int index1 = 0;
        for (int i = 0; i < recordData.RecordList.Count; i++)
        {
            SMDZaDanRecordUnit item = recordData.RecordList[i];
            if (item != null)
            {
                // The pooled row is fetched before the type check. When a Type 1 item has no
                // config, the loop continues without advancing index1, so the next record reuses
                // that row.
                GameObject recordObj = UITool.GetOrCreateGo(index1, m_RecordTable.transform, m_RecordInfo);
                if (item.Type == 1)
                {
                    FB_CommonItem config2 = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
                    if (config2 == null)
                        continue;
                    string itemName = "[" + Utils.GetItemNameColor(config2.Quality) + "]" + config2.Name;
                    UIManager.SetLabel(recordObj.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(40002209, item.UserName, itemName));
                }
                else if (item.Type == 2)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int j = 0; j < item.ItemList.Count; j++)
                    {
                        FB_CommonItem config3 = FB_CommonItemProvider.Instance.GetDataById(item.ItemList[j]);
                        if (config3 != null)
                        {
                            builder.Append("[");
                            builder.Append(Utils.GetItemNameColor(config3.Quality));
                            builder.Append("]");
                            builder.Append(config3.Name);
                            if (j < item.ItemList.Count - 1)
                            {
                                builder.Append(",");
                            }
                        }
                    }
                    UIManager.SetLabel(recordObj.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(40002210, item.UserName, item.DrawTimes, builder));
                }
                index1++;
            }
        }
        // Rows beyond the written count are switched off, and the table is re-laid out before the
        // scroll view resets.
        UITool.SetChildActiveFalse(index1, m_RecordTable.transform);
        
        m_RecordTable.Reposition();
        m_RecordScrollView.ResetPosition();
    }

    /// <summary>
    /// Refreshes the claim state of every award row under the grid, including switched-off pooled
    /// rows, without rebuilding their items.
    /// </summary>
    private void UpdateAwardList()
    {
        for (int i = 0; i < m_AwardGrid.transform.childCount; i++)
        {
            Transform trans = m_AwardGrid.transform.GetChild(i);
            if (trans == null)
                continue;
            this.CheckAndAddComp<ActivityZaDanAward>(trans.gameObject, true, null).UpdateButtonState();
        }
    }
    
    private void UpdateRedPoint()
    {
        bool isShowFreeRedPoint = ActivityZaDanData.CheckAppleFreeUpdateCount();
        m_UpdateBtnRedPoint.SetActive(isShowFreeRedPoint);
    }

    /// <summary>
    /// Parses the clicked slot from the name set in InitInspector and shows the Zhuizi sprite only
    /// on that slot. It then sends the draw at once if IsOptionApple is set, or otherwise opens a
    /// confirm box whose OK runs OnOptionOkClick. If any slot's name fails to parse, the handler
    /// ends before sending anything.
    /// </summary>
    private void OnAppleClick(GameObject obj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (int.TryParse(obj.name, out m_CurSelectIndex))
        {
            int index = -1;
            for (int i = 0; i < m_MaxCount; i++)
            {
                if (m_AppleList[i] != null)
                {
                    if (int.TryParse(m_AppleList[i].gameObject.name, out index))
                    {
                        m_AppleList[i].IsShowZhuiziSpr(m_CurSelectIndex == i);
                    }
                    else
                        return;
                }
            }
            
            if (!ActivityZaDanData.IsOptionApple)
            {
                string message = StrDictionary.GetClientDictionaryString(40002207, m_ZaDanCostMoney);
                string myOption = StrDictionary.GetClientDictionaryString(11415);
                MessageBoxLogic.OpenOptionOkCancelBox(message, null, OnOptionOkClick, null, myOption);
            }
            else
            {
                OnOptionOkClick(true);
            }
        }
    }

    /// <summary>
    /// A null param leaves IsOptionApple unchanged. Any other value is converted to bool and
    /// stored, so a true value skips the confirm box on later clicks. The Draw request then carries
    /// the selected slot as Param.
    /// </summary>
    private void OnOptionOkClick(object param)
    {
        if (param != null)
        {
            ActivityZaDanData.IsOptionApple = Convert.ToBoolean(param);
        }
        
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        msg.Action = ActivityDrawAction.Draw;
        msg.ActivityId = m_CurActivityID;
        msg.Param = m_CurSelectIndex;
        NetworkSystem.Instance.SendMessage(msg);
    }
    
    /// <summary>
    /// Refresh and Replace requests carry only the activity ID, with no Param.
    /// </summary>
    private void OnUpdateBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        msg.Action = ActivityDrawAction.Refresh;
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnZaDanBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        msg.Action = ActivityDrawAction.Replace;
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnHelpClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CurConfig == null)
            return;
        
        // ShowRate names a dictionary string whose literal backslash-n sequences become real line
        // breaks before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(m_CurConfig.ShowRate).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(40002203), NGUIText.Alignment.Left);
    }

    private void OnOpenShowAwardTip()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.ActivityAppleShowTip);
    }
    
    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.CloseUI(UIInfo.ActivityAppleUILogic);
    }
}
