/*
 * Drives an egg-smashing activity panel: it picks the reward config for the current world level
 * and group, builds the preview, egg, award and record lists, and sends open, smash, batch-smash
 * and reset requests to the server. Awake must run InitVar before InitInspector and OnInitData,
 * because the config and prices are read first and the widgets are bound second. Server replies
 * come back as events registered in OnEnable, and their handlers re-read the shared
 * ActivityZaDanData and redraw only the affected list. Update refreshes the activity end countdown
 * and, while UpdateFreeCount allows it, the free-reset countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Shark;
using System.Text;

public class ActivityZaDanUILogic : ComponentBase
{
    #region Variables

    private UIScrollView m_ItemScrollView;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemInfo;
    private UIGrid m_EggGrid;
    private GameObject m_EggInfo;
    private UIScrollView m_RecordScrollView;
    private UITable m_RecordTable;
    private GameObject m_RecordInfo;
    private UIScrollView m_AwardScrollView;
    private UIGrid m_AwardGrid;
    private GameObject m_AwardInfo;
    private GameObject m_UpdateBtnRedPoint;
    private GameObject m_ZadanBtnRedPoint;
    private UILabel m_TimeLable;
    private UILabel m_RemainCount;
    private UILabel m_UpdateLabel;
    private UILabel m_CostMoneyLabel;
    private UILabel m_DesLabel;
    /// <summary>
    /// Egg slot chosen by the last click, parsed from the clicked cell's name and sent as the smash
    /// request's Param.
    /// </summary>
    private int m_CurSelectIndex = 0;
    /// <summary>
    /// Number of egg cells built and refreshed.
    /// </summary>
    private int m_MaxCount = 8;
    private int m_CurActivityID = 0;
    private FB_SYHZaDanPingGuo m_CurConfig = null;
    private int m_ZaDanCostMoney = 0;
    private int m_UpdateCostMoney = 0;
    /// <summary>
    /// Threshold compared with the mission total in UpdateFreeCount; below it, the free-reset
    /// countdown does not start.
    /// </summary>
    private int m_Vitality = 0;
    private int m_FreeResetCD = 0;
    private int m_FreeCount = 0;
    /// <summary>
    /// Set only by UpdateFreeCount once every free-reset condition passes; Update runs
    /// FreeCountDown only while it is true.
    /// </summary>
    private bool m_IsUpdateFreeTime = false;
    private DateTime m_LastFreeReset = new DateTime();
    /// <summary>
    /// Re-read from the player data pool on each access, so handlers always see the latest data the
    /// server pushed.
    /// </summary>
    private ActivityZaDanData ActivityZaDanData { get { return GameManager.gameManager.PlayerDataPool.ActivityZaDanData; } }
    /// <summary>
    /// Seconds component of the last end countdown shown, so the label is rebuilt only when that
    /// component changes.
    /// </summary>
    private int nTime1 = -1;
    /// <summary>
    /// Last formatted free-reset countdown; when the countdown reaches zero, FreeCountDown writes
    /// it to the label as it stands.
    /// </summary>
    private string freeStr = "";
    private int nFreeTime = -1;

    #endregion

    #region Override Functions

    public override void Awake()
    {
        InitVar();
        InitInspector();
        // Called directly so the event handlers are registered before OnInitData fills the lists.
        OnEnable();
        OnInitData();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        // Marks the panel as open in the shared data before the red-point check is fired.
        ActivityZaDanData.IsOpenZaDanUI = true;
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanList, UpdateEggList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanFreeUpdate, UpdateEggFreeCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanRecordUpdate, UpdateRecordList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanAwardUpdate, UpdateAwardList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityZaDanRedPointUpdate, UpdateRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanList, UpdateEggList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanFreeUpdate, UpdateEggFreeCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanRecordUpdate, UpdateRecordList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanAwardUpdate, UpdateAwardList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityZaDanRedPointUpdate, UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        // Removes the event handlers on destroy, so none of them run against destroyed widgets.
        OnDisable();
    }

    public override void Update()
    {
        CountDown();
        if (m_IsUpdateFreeTime)
        {
            FreeCountDown();
        }
    }

    #endregion

    #region Functions

    private void InitVar()
    {
        m_IsUpdateFreeTime = false;
        // The activity id taken from the server config goes into every request this panel sends.
        m_CurActivityID = GameManager.gameManager.ServerCfg.ActivityEggActivityId;
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        msg.Action = (int)EZaDanAction.OpenUI;
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);

        int worldLevel = GameManager.gameManager.ServerCfg.ActivityEggWorldLevel;
        var data = FB_SYHZaDanPingGuoProvider.Instance.GetData();
        var iter = data.GetEnumerator();
        // Takes the first row, in provider order, whose type is the egg reward, whose group equals
        // the server parameter, and whose world-level range contains the current level at both
        // ends. For example, level 60 matches a row with min 50 and max 69. If no row matches,
        // m_CurConfig stays null and OnInitData builds nothing.
        while (iter.MoveNext())
        {
            if (iter.Current.Value.Type == (int)EActivityReward.ActivityEggReward)
            {
                if (iter.Current.Value.Group == GameManager.gameManager.ServerCfg.ActivityEggParam)
                {
                    if (iter.Current.Value.WorldLvMin <= worldLevel && worldLevel <= iter.Current.Value.WorldLvMax)
                    {
                        m_CurConfig = iter.Current.Value;
                        break;
                    }
                }
            }
        }

        // Each client config row is optional; a missing row leaves its value at 0.
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(2736);
        if (config != null)
            m_ZaDanCostMoney = config.Param;
        config = FB_ClientConfigProvider.Instance.GetDataById(2737);
        if (config != null)
            m_UpdateCostMoney = config.Param;
        config = FB_ClientConfigProvider.Instance.GetDataById(2738);
        if (config != null)
            m_Vitality = config.Param;
        config = FB_ClientConfigProvider.Instance.GetDataById(2739);
        if(config!=null)
            m_FreeResetCD = config.Param;
        config = FB_ClientConfigProvider.Instance.GetDataById(2740);
        if (config != null)
            m_FreeCount = config.Param;
    }

    private void InitInspector()
    {
        // Widgets are bound by position in the attribute lists, so the prefab's list order must
        // match these indices.
        AttributeList attrList = GetAttrList();
        List<GameObject> lSGameObjs = attrList.m_lstGameObj;
        m_ItemScrollView = lSGameObjs[0].GetComponent<UIScrollView>();
        m_ItemGrid = lSGameObjs[1].GetComponent<UIGrid>();
        m_ItemInfo = lSGameObjs[2];
        m_EggGrid = lSGameObjs[3].GetComponent<UIGrid>();
        m_EggInfo = lSGameObjs[4];
        m_RecordScrollView = lSGameObjs[5].GetComponent<UIScrollView>();
        m_RecordTable = lSGameObjs[6].GetComponent<UITable>();
        m_RecordInfo = lSGameObjs[7];
        m_AwardScrollView = lSGameObjs[8].GetComponent<UIScrollView>();
        m_AwardGrid = lSGameObjs[9].GetComponent<UIGrid>();
        m_AwardInfo = lSGameObjs[10];
        m_UpdateBtnRedPoint = lSGameObjs[11];
        m_ZadanBtnRedPoint = lSGameObjs[12];

        List<UILabel> lSLabels = attrList.m_lstLabel;
        m_TimeLable = lSLabels[0];
        m_RemainCount = lSLabels[1];
        m_UpdateLabel = lSLabels[2];
        m_CostMoneyLabel = lSLabels[3];
        m_DesLabel = lSLabels[4];

        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(OnHelpClick));
        lstUIButton[2].onClick.Add(new EventDelegate(OnUpdateBtnClick));
        lstUIButton[3].onClick.Add(new EventDelegate(OnZaDanBtnClick));
        lstUIButton[4].onClick.Add(new EventDelegate(OnOpenShowAwardTip));
    }

    public void CountDown()
    {
        DateTime stopTime = GameManager.gameManager.ServerCfg.ActivityEggEndTime;
        // Server time in milliseconds is converted to ticks, so it is read as milliseconds counted
        // from DateTime's zero point.
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (nowTime < stopTime)
        {
            TimeSpan ts = stopTime - nowTime;
            // Only the seconds component is compared, which is enough to redraw the label once per
            // second tick.
            if (nTime1 != ts.Seconds)
            {
                nTime1 = ts.Seconds;
                // The day part is left out when it is zero; for example, 1 day 2 h 3 min 4 s
                // prints all four parts, while 0 days 2 h prints only hours, minutes and seconds.
                if (ts.Days != 0)
                {
                    m_TimeLable.text = ts.Days + Utils.Day + ts.Hours + Utils.Hour + ts.Minutes + Utils.Minute + ts.Seconds + Utils.Second;
                }
                else
                {
                    m_TimeLable.text = ts.Hours + Utils.Hour + ts.Minutes + Utils.Minute + ts.Seconds + Utils.Second;
                }
            }
        }
        else
        {
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    private void FreeCountDown()
    {
        // The next free reset falls m_FreeResetCD seconds after the last one; with 3600 and a last
        // reset at 10:00, a check at 10:20 shows 40 minutes left.
        DateTime stopTime = m_LastFreeReset.AddSeconds(m_FreeResetCD);
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (nowTime < stopTime)
        {
            TimeSpan ts = stopTime - nowTime;
            if (nFreeTime != ts.Seconds)
            {
                nFreeTime = ts.Seconds;
                if (ts.Days != 0)
                {
                    freeStr = ts.Days + Utils.Day + ts.Hours + Utils.Hour + ts.Minutes + Utils.Minute + ts.Seconds + Utils.Second;
                }
                else
                {
                    freeStr = ts.Hours + Utils.Hour + ts.Minutes + Utils.Minute + ts.Seconds + Utils.Second;
                }
            }
            // The formatted time is placed inside a dictionary template each frame while the
            // countdown runs.
            m_RemainCount.text = StrDictionary.GetClientDictionaryString(40001003, freeStr);
        }
        else
        {
            m_RemainCount.text = freeStr;
        }
    }

    private void OnInitData()
    {
        // All list builders depend on the matched config, so none of them run without it.
        if (m_CurConfig == null)
            return;
        InitShowItemList();
        InitEggList();
        InitAwardList();
        UpdateFreeCount();
        UpdateRedPoint();
        // The description shows the per-egg smash price.
        UIManager.SetLabel(m_DesLabel, StrDictionary.GetClientDictionaryString(40001012, m_ZaDanCostMoney));
    }

    private void InitShowItemList()
    {
        if (m_CurConfig == null)
            return;
        // The preview row is looked up by the config's RewardShow id; a missing row leaves the
        // preview grid as it was.
        var iter = FB_SYHZaDanPingGuoShowProvider.Instance.GetDataById(m_CurConfig.RewardShow);
        if (iter == null)
            return;

        int grid_index = 0;
        {
            for (int i = 0; i < iter.FirstRowIDListLength; i++)
            {
                int awardid = iter.GetFirstRowIDList(i);
                int awardcnt = iter.GetFirstRowNumList(i);
                // Only entries with a non-negative id and a positive count get a cell, and
                // grid_index counts only those entries, so skipped entries leave no gap.
                if (awardid >= 0 && awardcnt > 0)
                {
                    GameObject cell = UITool.GetOrCreateGo(grid_index, m_ItemGrid.transform, m_ItemInfo);
                    Games.Item.CItem item_new = new Games.Item.CItem();
                    item_new.ItemId = (int)awardid;
                    item_new.ItemCount = (int)awardcnt;
                    UIItemCtrl itemCtrl = cell.CheckAndAddComp<UIItemCtrl>();
                    itemCtrl.ChangeItem(item_new);
                    itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    grid_index++;
                }
            }
        }
        // Hides pooled cells from index grid_index on, left over from an earlier, longer build.
        UITool.SetChildActiveFalse(grid_index, m_ItemGrid.transform);
        m_ItemScrollView.ResetPosition();
        m_ItemGrid.Reposition();
    }

    private void InitEggList()
    {
        {
            for (int i = 0; i < m_MaxCount; i++)
            {
                // Each cell is named after its slot index, which OnEggClick parses back to learn
                // which egg was clicked.
                GameObject cell = UITool.GetOrCreateGo(i, m_EggGrid.transform, m_EggInfo);
                cell.name = i.ToString();
                cell.CheckAndAddComp<ActivityZaDanInfo>().OnInitData(i);
                UIEventListener.Get(cell).onClick = OnEggClick;
            }
        }
        // Hides any pooled egg cells past the eighth.
        UITool.SetChildActiveFalse(8, m_EggGrid.transform);
        m_EggGrid.Reposition();
        UpdateCostMoney();
    }

    private void InitAwardList()
    {
        int worldLevel = GameManager.gameManager.ServerCfg.ActivityEggWorldLevel;
        var iter = FB_SYHZaDanPingGuoNumRewardProvider.Instance.GetData();
        int grid_index = 0;
        var rewardEnumerator = iter.GetEnumerator();
        // Uses the same type, group and inclusive world-level filter as the config lookup in
        // InitVar, but keeps every matching row as an award cell.
        while (rewardEnumerator.MoveNext())
        {
            if (rewardEnumerator.Current.Value.Type == (int)EActivityReward.ActivityEggReward)
            {
                if (rewardEnumerator.Current.Value.Group == GameManager.gameManager.ServerCfg.ActivityEggParam)
                {
                    if (worldLevel >= rewardEnumerator.Current.Value.WorldLvMin && worldLevel <= rewardEnumerator.Current.Value.WorldLvMax)
                    {
                        GameObject cell = UITool.GetOrCreateGo(grid_index, m_AwardGrid.transform, m_AwardInfo);
                        cell.CheckAndAddComp<ActivityZaDanAward>().OnInitData(rewardEnumerator.Current.Value, (int)EActivityReward.ActivityEggReward);
                        grid_index++;
                    }
                }
            }
        }
        UITool.SetChildActiveFalse(grid_index, m_AwardGrid.transform);
        m_AwardScrollView.ResetPosition();
        m_AwardGrid.Reposition();
    }

    private void UpdateCostMoney()
    {
        int remainCount = ActivityZaDanData.GetEggRemianCount();
        // Total cost is remaining eggs times the per-egg price; for example, 5 eggs at 20 each
        // shows 100.
        int totalCost = remainCount * m_ZaDanCostMoney;
        UIManager.SetLabel(m_CostMoneyLabel,totalCost.ToString());
    }

    private void UpdateFreeCount()
    {
        // Cleared first so that every early return below leaves the free countdown stopped.
        m_IsUpdateFreeTime = false;
        SMDZaDanData data = ActivityZaDanData.EggData;
        if (data == null)
            return;
        // Shows the count of free resets left while it is above zero, and the paid reset price
        // otherwise.
        if (data.FreeResetTimes > 0)
        {
            UIManager.SetLabel(m_UpdateLabel, StrDictionary.GetClientDictionaryString(40001007, data.FreeResetTimes));
        }
        else
        {
            UIManager.SetLabel(m_UpdateLabel, StrDictionary.GetClientDictionaryString(40001008, m_UpdateCostMoney));
        }

        long vitality = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MDPlantInsectTotal);
        if(vitality<m_Vitality)
        {
            UIManager.SetLabel(m_RemainCount, StrDictionary.GetClientDictionaryString(40001004));
            return;
        }
        // Once today's free resets reach the configured cap, a fixed message replaces the
        // countdown.
        if (data.TodayFreeReset >= m_FreeCount)
        {
            UIManager.SetLabel(m_RemainCount, StrDictionary.GetClientDictionaryString(40001005));
            return;
        }
        // The server value is used directly as DateTime ticks.
        m_LastFreeReset = new DateTime(data.LastFreeReset);
        m_IsUpdateFreeTime = true;
    }

    private void UpdateEggList()
    {
        for (int i = 0; i < m_MaxCount; i++)
        {
            // Assumes the egg grid already holds m_MaxCount children from InitEggList.
            Transform item = m_EggGrid.transform.GetChild(i);
            if (item == null)
                continue;
            item.gameObject.CheckAndAddComp<ActivityZaDanInfo>().OnInitData(i);
        }
        UpdateCostMoney();
    }

    private void UpdateEggFreeCount()
    {
        // A free-update event redraws the eggs and cost first, then re-evaluates the reset label
        // and countdown.
        UpdateEggList();
        UpdateFreeCount();
    }

    private void UpdateRecordList()
    {
        SMDZaDanRecordData data = ActivityZaDanData.EggRecordData;
        if (data == null)
            return;

        int grid_index = 0;
        {
            for (int i = 0; i < data.RecordList.Count; i++)
            {
                SMDZaDanRecordUnit unit = data.RecordList[i];
                if (unit != null)
                {
                    // The cell is fetched before the item lookup; when the lookup fails,
                    // grid_index is not advanced, so the next record reuses the same cell.
                    GameObject cell = UITool.GetOrCreateGo(grid_index, m_RecordTable.transform, m_RecordInfo);
                    if (unit.Type == (int)EZaDanReocrdType.Item)
                    {
                        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(unit.ItemId);
                        if (item == null)
                            continue;

                        // The item name is wrapped in a color tag chosen by the item's quality.
                        string itemName = "[" + Utils.GetItemNameColor(item.Quality) + "]" + item.Name;
                        UIManager.SetLabel(cell.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(40001009, unit.UserName, itemName));
                    }
                    else if (unit.Type == (int)EZaDanReocrdType.JackPot)
                    {

                        // Jackpot records join the names of every item found, separated by commas,
                        // and pass them with the user name and draw count.
                        StringBuilder itemNames = new StringBuilder();
                        for (int j = 0; j < unit.ItemList.Count; j++)
                        {
                            FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(unit.ItemList[j]);
                            if (item != null)
                            {
                                itemNames.Append("[");
                                itemNames.Append(Utils.GetItemNameColor(item.Quality));
                                itemNames.Append("]");
                                itemNames.Append(item.Name);
                                if (j < unit.ItemList.Count - 1)
                                    itemNames.Append(", ");
                            }
                        }
                        UIManager.SetLabel(cell.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(40001010, unit.UserName, unit.DrawTimes, itemNames));
                    }
                    grid_index++;
                }
            }
        }
        UITool.SetChildActiveFalse(grid_index, m_RecordTable.transform);
        // The table is repositioned before the scroll view resets, so the reset works on the new
        // layout.
        m_RecordTable.Reposition();
        m_RecordScrollView.ResetPosition();
    }

    private void UpdateAwardList()
    {
        // Only refreshes the button state of existing award cells; the award list itself is built
        // once in InitAwardList.
        for (int i = 0; i < m_AwardGrid.transform.childCount; i++)
        {
            Transform item = m_AwardGrid.transform.GetChild(i);
            if (item == null)
                continue;
            item.gameObject.CheckAndAddComp<ActivityZaDanAward>().UpdateButtonState();
        }
    }

    private void UpdateRedPoint()
    {
        bool isUpdateRedPoint = ActivityZaDanData.CheckEggFreeUpdateCount();
        m_UpdateBtnRedPoint.SetActive(isUpdateRedPoint);
    }

    private void OnEggClick(GameObject obj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // The cell name is the slot index set in InitEggList; a name that does not parse ignores
        // the click.
        if (int.TryParse(obj.name, out m_CurSelectIndex))
        {
            int clickIndex = -1;
            for (int i = 0; i < m_EggGrid.transform.childCount; i++)
            {
                Transform item = m_EggGrid.transform.GetChild(i);
                if (item == null)
                    continue;
                ActivityZaDanInfo info = item.gameObject.CheckAndAddComp<ActivityZaDanInfo>();
                if (int.TryParse(item.name, out clickIndex))
                {
                    // Shows the marker only on the child whose position equals the selected index;
                    // if any child's name fails to parse, the method returns before any request is
                    // sent.
                    info.IsShowZhuiziSpr(m_CurSelectIndex == i);
                }
                else
                {
                    return;
                }
            }

            // Until the player opts out, each smash asks for confirmation of the price; once
            // IsOptionEgg is true, the request is sent directly.
            if (!ActivityZaDanData.IsOptionEgg)
            {
                string costTip = StrDictionary.GetClientDictionaryString(40001001, m_ZaDanCostMoney);
                string noRemindText = StrDictionary.GetClientDictionaryString(11415);
                MessageBoxLogic.OpenOptionOkCancelBox(costTip, null, OnOptionOkClick, null, noRemindText);
            }
            else
            {
                OnOptionOkClick(true);
            }
        }
    }

    private void OnOptionOkClick(object param)
    {
        if (param != null)
        {
            // The value returned by the confirm box is stored as IsOptionEgg, which decides
            // whether later clicks skip the box.
            ActivityZaDanData.IsOptionEgg = Convert.ToBoolean(param);
        }
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        msg.Action = (int)EZaDanAction.ZaDanEgg;
        msg.ActivityId = m_CurActivityID;
        msg.Param = m_CurSelectIndex;
        //单个砸蛋
        NetworkSystem.Instance.SendMessage(msg);//请求砸蛋;
    }

    private void OnUpdateBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        // The reset request sends only the action and activity id; the server's reply arrives
        // through the free-update event.
        msg.Action = (int)EZaDanAction.ResetOption;
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnZaDanBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_ActivityZaDan_Ask msg = new CG_ActivityZaDan_Ask();
        // The batch smash sends no slot index and shows no confirmation box, unlike a single egg
        // click.
        msg.Action = (int)EZaDanAction.BatchZanDanEgg;//批量砸蛋
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnHelpClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (m_CurConfig == null)
            return;
        // Literal backslash-n pairs in the dictionary text are turned into real line breaks before
        // the help box opens.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(m_CurConfig.ShowRate).Replace("\\n","\n"), StrDictionary.GetClientDictionaryString(40001013), NGUIText.Alignment.Left);
    }

    private void OnOpenShowAwardTip()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        UIManager.ShowUI(837);
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        UIManager.CloseUI(836);
    }
    #endregion
}
