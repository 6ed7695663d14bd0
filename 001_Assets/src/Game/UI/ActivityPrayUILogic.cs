/*
 * Drives the prayer-draw activity panel. On wake it asks the server about the activity, binds
 * widgets by list index, and picks the config row that matches the activity id and world level;
 * that row feeds the six prize grids, the cost-item displays and the button captions. Event
 * handlers registered in OnEnable refresh the panel from outside: record updates rebuild the
 * record list, draw results refresh the cost display, and a multi-draw result also opens a result
 * panel. Update redraws the countdown each frame. The draw buttons check the backpack count of the
 * cost item before ActivityPrayData sends a draw request, asking for confirmation when the player
 * is short unless IsOption is set.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using hotfix.FB;

public class ActivityPrayUILogic : ComponentBase
{
    #region InspectorUI
    /// <summary>
    /// Six prize grids, one per display row of the show config; InitItemList fills them in this
    /// order.
    /// </summary>
    UIGrid m_ItemGrid1;
    UIGrid m_ItemGrid2;
    UIGrid m_ItemGrid3;
    UIGrid m_ItemGrid4;
    UIGrid m_ItemGrid5;
    UIGrid m_ItemGrid6;
    /// <summary>
    /// Template cloned into the prize grids; each clone is driven through a UIItemCtrl.
    /// </summary>
    GameObject m_ItemInfo;

    UIScrollView m_RecordScrollView;
    UIGrid m_RecordGrid;
    /// <summary>
    /// Template cloned into m_RecordGrid; each clone's UILabel shows one draw record.
    /// </summary>
    GameObject m_RecordInfo;

    GameObject m_ComBtnParent;
    GameObject m_HuiBtnParent;

    GameObject m_ChangeRedPoint;
    /// <summary>
    /// Cost-item displays for the single and the multi draw; both show the owned count, each
    /// against its own need count.
    /// </summary>
    UIItemCtrl m_OneNeedItem;
    UIItemCtrl m_TenNeedItem;
    UILabel m_TimeLable;
    UILabel m_MyCoinValue;

    /// <summary>
    /// Price labels, shown only when the backpack holds too few cost items for that draw.
    /// </summary>
    UILabel m_OneDrawMoney;
    UILabel m_TenDrawMoney;
    UILabel m_OneBtnLabel;
    UILabel m_TenBtnLabel;
    #endregion

    #region 私有属性
    /// <summary>
    /// Value passed with the cost item to ChangeItem for both cost-item displays.
    /// </summary>
    private int m_BitNum;
    private int m_CurActivityID;

    /// <summary>
    /// Config row chosen by OnInitData; null when no row matches, in which case the draw, help and
    /// display methods return early.
    /// </summary>
    private FB_ActivityPray m_CurPrayConfig;
    #endregion

    #region 计算属性
    /// <summary>
    /// Shared activity state on the player data pool: draw records, the skip-confirmation flag and
    /// the draw senders.
    /// </summary>
    private ActivityPrayData ActivityPrayData
    {
        get { return GameManager.gameManager.PlayerDataPool.ActivityPrayData; }
    }
    #endregion

    #region Awake&Update&OnDestroy

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(20100);
        m_CurActivityID = GameManager.gameManager.ServerCfg.ActivityPrayActivityId;

        // Sends the request only; Awake does not wait for a reply before building the panel.
        CG_ActivityPray_Ask Msg = new CG_ActivityPray_Ask();
        Msg.Action = 0;
        Msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(Msg);

        // Widgets must be bound before OnInitData or any handler touches them; OnEnable is then
        // called directly so the handlers are registered.
        InitInspector();
        OnEnable();
        OnInitData();
        // Runs even when OnInitData returned early without a config, so the shop red point is
        // still set.
        CheckChangeRedPoint();
        //初始化计时器，更新倒计时用
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        // Sends true here; OnCloseBtnClick sends false when the panel closes.
        CEventManager.Instance.FireEvent(EEventType.Event_StopAllProperty, true);
    }

    public override void OnEnable()
    {
        // Each handler registered here has a matching unregister in OnDisable, which OnDestroy
        // also calls.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityPrayRecordUpdate, UpdateRecordList);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_ActivityPrayDrawOne, UpdateOneByMessage);
        CEventManager.Instance.RegisterEvent<List<CItem>>(EEventType.Event_ActivityPrayDrawTen, UpdateTenByMessage);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateActivityPrayPoint, UpdateMyCoinValue);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityPrayRecordUpdate, UpdateRecordList);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_ActivityPrayDrawOne, UpdateOneByMessage);
        CEventManager.Instance.UnRegisterEvent<List<CItem>>(EEventType.Event_ActivityPrayDrawTen, UpdateTenByMessage);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateActivityPrayPoint, UpdateMyCoinValue);
    }
    public override void OnDestroy()
    {
        // Unregisters the handlers so events no longer reach this panel after it is destroyed.
        OnDisable();
    }

    public override void Update()
    {
        //倒计时倒数
        CountDown();
    }

    #endregion

    #region 初始化UI、服务器数据

    /// <summary>
    /// Binds by fixed index, so the prefab's AttributeList must keep this order: game objects 0 to
    /// 14, labels 0 to 5, buttons 0 to 5.
    /// </summary>
    void InitInspector()
    {
        var attr = GetAttrList();
        var listGo = attr.m_lstGameObj;
        m_ItemGrid1 = listGo[0].GetComponent<UIGrid>();
        m_ItemGrid2 = listGo[1].GetComponent<UIGrid>();
        m_ItemGrid3 = listGo[2].GetComponent<UIGrid>();
        m_ItemGrid4 = listGo[3].GetComponent<UIGrid>();
        m_ItemGrid5 = listGo[4].GetComponent<UIGrid>();
        m_ItemGrid6 = listGo[5].GetComponent<UIGrid>();
        m_ItemInfo = listGo[6];

        m_RecordScrollView = listGo[7].GetComponent<UIScrollView>();
        m_RecordGrid = listGo[8].GetComponent<UIGrid>();
        m_RecordInfo = listGo[9];

        m_ComBtnParent = listGo[10];
        m_HuiBtnParent = listGo[11];

        m_ChangeRedPoint = listGo[12];
        m_OneNeedItem = CheckAndAddComp<UIItemCtrl>(listGo[13]);
        m_TenNeedItem = CheckAndAddComp<UIItemCtrl>(listGo[14]);

        var listLabel = attr.m_lstLabel;
        m_TimeLable = listLabel[0];
        m_MyCoinValue = listLabel[1];
        m_OneDrawMoney = listLabel[2];
        m_TenDrawMoney = listLabel[3];
        m_OneBtnLabel = listLabel[4];
        m_TenBtnLabel = listLabel[5];

        var listButton = attr.m_lstUIButton;
        listButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        listButton[1].onClick.Add(new EventDelegate(OnHelpClick));
        listButton[2].onClick.Add(new EventDelegate(OnOneDrawBtnClick));
        listButton[3].onClick.Add(new EventDelegate(OnTenDrawBtnClick));
        listButton[4].onClick.Add(new EventDelegate(OnChangeBtnClick));
        listButton[5].onClick.Add(new EventDelegate(OnClickMask));
    }
    #endregion

    #region 倒计时

    /// <summary>
    /// Seconds component of the last shown remaining time; the start value of -1 makes the first
    /// call write the label.
    /// </summary>
    int nTime1 = -1;
    /// <summary>
    /// 显示倒计时
    /// </summary>
    public void CountDown()
    {
        //结束时间
        DateTime endTime = GameManager.gameManager.ServerCfg.ActivityPrayEndTime;
        //服务器的开始时间
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        //服务器的开始时间对比结束时间，如果小于结束时间的话就进行时间显示
        if (serverTime < endTime)
        {
            // Server time in milliseconds is turned into DateTime ticks so it compares with the
            // end time on the same scale. Example: 3 days 2 h 5 min 9 s left gives 3 + Utils.Day +
            // 2 + Utils.Hour + 5 + Utils.Minute + 9 + Utils.Second; under a day the days part is
            // left off.
            TimeSpan dIfference = endTime.Subtract(serverTime);

            // Update calls this every frame, but the label is rewritten only when the seconds
            // component changes, about once a second.
            if (nTime1 == dIfference.Seconds)
            {
                return;
            }
            nTime1 = dIfference.Seconds;

            if (dIfference.Days != 0)
            {
                m_TimeLable.text = dIfference.Days + Utils.Day
                + dIfference.Hours + Utils.Hour
                + dIfference.Minutes + Utils.Minute
                + dIfference.Seconds + Utils.Second;
            }
            else
            {
                m_TimeLable.text = dIfference.Hours + Utils.Hour
                + dIfference.Minutes + Utils.Minute
                + dIfference.Seconds + Utils.Second;
            }
        }
        else
        {
            // Once server time reaches the end time, the label shows a fixed dictionary string
            // instead of a countdown.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString("#{1671001}");
        }
    }

    #endregion

    #region 数据处理
    /// <summary>
    /// 通过世界等级查找表实时获取当前能抽取的奖品
    /// </summary>
    private void OnInitData()
    {
        //获取配置数据
        int WorldLevel = GameManager.gameManager.ServerCfg.ActivityPrayWorldLevel;
        // Keeps the first row in dictionary enumeration order whose TriggerId equals the current
        // activity and whose inclusive world-level range holds the server world level; e.g. world
        // level 120 matches a row with range 100 to 149.
        using (Dictionary<int, FB_ActivityPray>.Enumerator iter = FB_ActivityPrayProvider.Instance.GetData().GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if ((iter.Current.Value.TriggerId == m_CurActivityID) &&
                    iter.Current.Value.WorldLvMin <= WorldLevel && WorldLevel <= iter.Current.Value.WorldLvMax)
                {
                    m_CurPrayConfig = iter.Current.Value;
                    break;
                }
            }
        }

        // With no matching row, the button captions, prize grids, cost displays and coin value
        // stay as they are.
        if (m_CurPrayConfig == null)
        {
            return;
        }

        // Captions come from the chosen row's dictionary keys, so they follow the selected
        // world-level row.
        UIManager.SetLabel(m_OneBtnLabel, StrDictionary.GetClientDictionaryString(m_CurPrayConfig.ButtonOnce));
        UIManager.SetLabel(m_TenBtnLabel, StrDictionary.GetClientDictionaryString(m_CurPrayConfig.ButtonMany));

        InitItemList();
        UpdateCostItemCount();
        UpdateMyCoinValue();
        CheckChangeRedPoint();
    }

    /// <summary>
    /// 实时获取的奖品
    /// </summary>
    private void InitItemList()
    {
        if (m_CurPrayConfig == null)
        {
            return;
        }

        // ShowItem selects a show-table row holding six ID/count list pairs, one pair per grid; a
        // missing row leaves every grid unchanged.
        FB_ActivityPrayShow fBActivityPrayShow = FB_ActivityPrayShowProvider.Instance.GetDataById(m_CurPrayConfig.ShowItem);
        if (fBActivityPrayShow == null)
        {
            return;
        }

        //1
        CreateItemInfo(
            FBTools.GetListInt(fBActivityPrayShow.GetFirstRowIDList, fBActivityPrayShow.FirstRowIDListLength),
            FBTools.GetListInt(fBActivityPrayShow.GetFirstRowNumList, fBActivityPrayShow.FirstRowNumListLength),
            m_ItemGrid1);
        //2
        CreateItemInfo(
            FBTools.GetListInt(fBActivityPrayShow.GetSecondRowIDList, fBActivityPrayShow.SecondRowIDListLength),
            FBTools.GetListInt(fBActivityPrayShow.GetSecondRowNumList, fBActivityPrayShow.SecondRowNumListLength),
            m_ItemGrid2);
        //3
        CreateItemInfo(
            FBTools.GetListInt(fBActivityPrayShow.GetThirdRowIDList, fBActivityPrayShow.ThirdRowIDListLength),
            FBTools.GetListInt(fBActivityPrayShow.GetThirdRowNumList, fBActivityPrayShow.ThirdRowNumListLength),
            m_ItemGrid3);
        //4
        CreateItemInfo(
            FBTools.GetListInt(fBActivityPrayShow.GetFourRowIDList, fBActivityPrayShow.FourRowIDListLength),
            FBTools.GetListInt(fBActivityPrayShow.GetFourRowNumList, fBActivityPrayShow.FourRowNumListLength),
            m_ItemGrid4);
        //5
        CreateItemInfo(
             FBTools.GetListInt(fBActivityPrayShow.GetFiveRowIDList, fBActivityPrayShow.FiveRowIDListLength),
            FBTools.GetListInt(fBActivityPrayShow.GetFiveRowNumList, fBActivityPrayShow.FiveRowNumListLength),
           m_ItemGrid5);
        //6
        CreateItemInfo(
           FBTools.GetListInt(fBActivityPrayShow.GetSixRowIDList, fBActivityPrayShow.SixRowIDListLength),
           FBTools.GetListInt(fBActivityPrayShow.GetSixRowNumList, fBActivityPrayShow.SixRowNumListLength),
           m_ItemGrid6);
    }

    /// <summary>
    /// 创建道具信息
    /// </summary>
    private void CreateItemInfo(List<int> vIDList, List<int> vNumList, UIGrid vGrid)
    {
        // Counts the prizes shown so far; it also picks the grid child to reuse or create, so
        // skipped entries leave no gaps.
        int nCount = 0;
        for (int i = 0; i < vIDList.Count; i++)
        {
            int id = vIDList[i];
            // vNumList is read at the same index, so it must be at least as long as vIDList.
            int itemCount = vNumList[i];
            // Entries with a negative id or a count of zero or less are skipped; e.g. IDs 5, -1, 7
            // with counts 2, 3, 0 show only item 5 and leave nCount at 1.
            if (id >= 0 && itemCount > 0)
            {
                GameObject go = UITool.GetOrCreateGo(nCount, vGrid.transform, m_ItemInfo);
                go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(go);
                CItem item = new CItem();
                item.ItemId = id;
                item.ItemCount = itemCount;
                ctrl.ChangeItem(item);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                nCount++;
            }
        }
        // Children past nCount, left from an earlier and longer fill, are hidden before the grid
        // lays out the visible ones.
        UITool.SetChildActiveFalse(nCount, vGrid.transform);
        vGrid.Reposition();
    }

    /// <summary>
    /// 刷新消耗道具显示
    /// </summary>
    private void UpdateCostItemCount()
    {
        if (m_CurPrayConfig == null)
        {
            return;
        }

        int nCostItemID = m_CurPrayConfig.CostItem;
        int ownNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCostItemID);
        int nPrayManyTime = m_CurPrayConfig.PrayManyTime;

        // One CItem with the owned count goes to both displays; only their need counts differ.
        CItem item = new CItem();
        item.ItemId = nCostItemID;
        item.ItemCount = ownNum;

        m_OneNeedItem.SetNeedCount(1);
        m_OneNeedItem.ChangeItem(item, m_BitNum);
        m_OneNeedItem.SetBtnOnClickNoneBtnAndNoneGetPath();

        m_TenNeedItem.SetNeedCount(nPrayManyTime);
        m_TenNeedItem.ChangeItem(item, m_BitNum);
        m_TenNeedItem.SetBtnOnClickNoneBtnAndNoneGetPath();

        int nNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCostItemID);
        // A price label appears only for a draw the owned items cannot cover.
        m_OneDrawMoney.gameObject.SetActive(nNum < 1);
        m_TenDrawMoney.gameObject.SetActive(nNum < nPrayManyTime);
        if (nNum < 1)
        {
            UIManager.SetLabel(m_OneDrawMoney, m_CurPrayConfig.PrayPrice.ToString());
        }
        if (nNum < nPrayManyTime)
        {
            // The multi-draw price covers only the shortfall: PrayManyTime 10, 3 owned and
            // PrayPrice 50 give 50 * 7 = 350.
            UIManager.SetLabel(m_TenDrawMoney, (m_CurPrayConfig.PrayPrice*(nPrayManyTime - nNum)).ToString());
        }
    }
    #endregion

    #region 更新界面UI

    /// <summary>
    /// 刷新记录列表
    /// </summary>
    private void UpdateRecordList()
    {
        SMDPrayRecordData pRecordData = ActivityPrayData.RecordData;
        if (pRecordData == null)
        {
            return; //没收到盘子数据
        }

        //create new list
        int nCount = 0;
        GameObject go;
        // Each non-null record reuses or creates the grid child at index nCount.
        for (int i = 0; i < pRecordData.RecordList.Count; i++)
        {
            SMDPrayRecordUnit tMDPrayRecordUnit = pRecordData.RecordList[i];
            if (tMDPrayRecordUnit == null)
            {
                continue;
            }

            go = UITool.GetOrCreateGo(nCount, m_RecordGrid.transform, m_RecordInfo);
            FB_CommonItem fBCommonItem = FB_CommonItemProvider.Instance.GetDataById(tMDPrayRecordUnit.ItemId);
            // A record whose item has no common-item row does not advance nCount, so the next
            // record takes over the same child, and any child past nCount is hidden afterwards.
            if (fBCommonItem != null)
            {
                // The dictionary string is formatted with the player name and the item name.
                string content = StrDictionary.GetClientDictionaryString("#{30211001}", tMDPrayRecordUnit.UserName, fBCommonItem.Name);
                UIManager.SetLabel(go.GetComponent<UILabel>(), content);
                nCount++;
            }
        }

        UITool.SetChildActiveFalse(nCount, m_RecordGrid.transform);
        m_RecordGrid.Reposition();
    }
    /// <summary>
    /// 刷新个人海神币显示
    /// </summary>
    private void UpdateMyCoinValue()
    {
        // Reads the prayer point balance from the money data; also runs when
        // Event_UpdateActivityPrayPoint fires.
        int HaiShenCoin = GameManager.gameManager.PlayerDataPool.Money.GetMoney_PrayPoint();
        UIManager.SetLabel(m_MyCoinValue, HaiShenCoin.ToString());
    }
    #endregion
    #region 收到消息刷新UI
    /// <summary>
    /// A single-draw result only refreshes the cost display; the rolled item is not used here.
    /// </summary>
    private void UpdateOneByMessage(Games.Item.CItem vItem)
    {
        UpdateCostItemCount();
    }
    void UpdateTenByMessage(List<CItem> nRoll)
    {
        UpdateCostItemCount();

        // Opens UI 807, and its callback passes the rolled items on through
        // Event_InitActivityPrayShowPanel.
        UIManager.ShowUI(807, (b, obj) =>
          {
              // One 0 entry per rolled item, so the info list always matches nRoll in length.
              List<int> nInfoList = new List<int>();
              for (int i = 0; i < nRoll.Count; i++)
              {
                  nInfoList.Add(0);
              }
              // Points for the whole multi-draw: PrayScore 5 with PrayManyTime 10 gives 50.
              int addHaiShenCoin = m_CurPrayConfig.PrayScore * m_CurPrayConfig.PrayManyTime;
              CEventManager.Instance.FireEvent(EEventType.Event_InitActivityPrayShowPanel, nRoll, nInfoList, addHaiShenCoin, false);
          });
    }
    #endregion
    #region Btn应答函数
    /// <summary>
    /// 检查商店红点
    /// </summary>
    private void CheckChangeRedPoint()
    {
        // Red point visibility comes entirely from ActivityPrayData.
        bool vRedPoint = ActivityPrayData.CheckChangeShopRedPoint();
        m_ChangeRedPoint.SetActive(vRedPoint);
    }

    /// <summary>
    /// 抽一个单击函数
    /// </summary>
    private void OnOneDrawBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_CurPrayConfig == null)
        {
            return;
        }
        // Confirmation is asked only when no cost item is owned and IsOption is false; otherwise
        // the request goes out at once.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CurPrayConfig.CostItem) < 1 && !ActivityPrayData.IsOption)
        {
            string content = StrDictionary.GetClientDictionaryString("#{30211003}", m_CurPrayConfig.PrayPrice);
            string toggle = StrDictionary.GetClientDictionaryString("#{2471}");

            // OneOptionOkClick is the OK callback, and the toggle string is handed to the box as
            // its toggle text.
            MessageBoxLogic.OpenOptionOkCancelBox(content, null, OneOptionOkClick, null, toggle);
            return;
        }
        // A null param leaves IsOption unchanged.
        OneOptionOkClick(null);
    }

    void OneOptionOkClick(object param)
    {
        // A non-null param from the box is stored as IsOption; once it is true, both draw buttons
        // skip the confirmation box.
        if (param != null)
        {
            ActivityPrayData.IsOption = Convert.ToBoolean(param);
        }
        ActivityPrayData.SendOneDrawMessage();
    }

    /// <summary>
    /// 抽十个单击函数
    /// </summary>
    private void OnTenDrawBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_CurPrayConfig == null)
        {
            return;
        }
        int nPrayManyTime = m_CurPrayConfig.PrayManyTime;

        int ownNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CurPrayConfig.CostItem);

        // When items are short, the box quotes the price of the missing count only, e.g. 10
        // needed, 4 owned and PrayPrice 50 give 300.
        if (ownNum < nPrayManyTime)
        {
            if (ActivityPrayData.IsOption == false)
            {
                string content = StrDictionary.GetClientDictionaryString("#{30211003}",
                    m_CurPrayConfig.PrayPrice * (nPrayManyTime - ownNum));
                string toggle = StrDictionary.GetClientDictionaryString("#{2471}");

                MessageBoxLogic.OpenOptionOkCancelBox(content, null, TenOptionOkClick, null, toggle);
                return;
            }
        }
        TenOptionOkClick(null);
    }

    void TenOptionOkClick(object param)
    {
        // Same IsOption handling as OneOptionOkClick; both draws share one flag.
        if (param != null)
        {
            ActivityPrayData.IsOption = Convert.ToBoolean(param);
        }

        ActivityPrayData.SendTenDrawMessage();
    }

    private void OnClickMask()
    {
    }

    private void OnChangeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        UIManager.ShowUI(808);
    }
    /// <summary>
    /// 帮助按钮单击函数
    /// </summary>
    private void OnHelpClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_CurPrayConfig == null)
        {
            return;
        }

        // The probability text stores line breaks as a backslash followed by n; Replace turns them
        // into real newlines before the help box shows them.
        HelpTipsUI.OpenWaitBox(StrDictionary
            .GetClientDictionaryString(m_CurPrayConfig.ProbailityDisplay)
            .Replace("\\n", "\n"),
            StrDictionary.GetClientDictionaryString("#{30211013}"));
    }
    /// <summary>
    /// 关闭按钮单击函数
    /// </summary>
    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Undoes the true sent in Awake before UI 806 closes.
        CEventManager.Instance.FireEvent(EEventType.Event_StopAllProperty, false);
        UIManager.CloseUI(806);
    }
    #endregion
}
