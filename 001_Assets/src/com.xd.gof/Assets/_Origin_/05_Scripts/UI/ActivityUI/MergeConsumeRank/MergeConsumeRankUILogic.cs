/*
 * Drives the merged-server consumption ranking panel: a list of rank reward rows, a showcase of
 * the top reward's items, the player's consumption value, the activity dates, red points, and
 * buttons for shop, ranking, help, daily reward and close. OnInitData takes an activity base ID,
 * either from MergeConsumeRankData.CurOpenBaseID in Awake or from the open event, asks the server
 * for activity data and builds every list from FB_MergeRankReward entries that match the
 * activity's kind and group. When the server reports changes, the update event lands in
 * UpdateRankData, which refreshes the consumption label, every row's buttons and the red points.
 * Closing resets CurOpenBaseID to -1, so the next Awake skips building until the open event
 * supplies an ID.
 */
using System;
using Games.FakeObject;
using NGUI.FixScrolling;
using Shark;
using UnityEngine;
/*
 *	@brief 合服消费排行UI
 */
public class MergeConsumeRankUILogic : ComponentBase
{
    private UIScrollView m_RightScrollView;   // 右侧排行详情列表滚动试图
    private UIGrid m_RightGrid;               // 右侧item列表grid
    private GameObject m_RightItemInfo;       // 排行信息

    private UIScrollView m_ShowScrollView;  // 奖励列表滑动器
    private UIGrid m_ShowGrid;               // 奖励列表Grid
    private GameObject m_ShowItem;      // 奖励显示物品列表

    private GameObject m_DailyBtnRedPoint;      // 每日奖励红点
    private UILabel m_ConsumeValueLabel;    // 当前消费值
    private UILabel m_TimeLabel;    //活动时间
    private UILabel m_TabBtnLabel1;     // Tab左侧按钮
    private UILabel m_TabBtnLabel2;     // Tab右侧按钮

    private FakeObject m_FakeObj;   // Rank特效
    private UITexture m_FakeTexture;    // RankUI使用的特效纹理
    private UISprite m_Title;           // 奖励标题
    private UISprite m_ShopBtnSpr;      // 商店按钮sprite
    private UILabel m_ShopBtnLabel;     // 商店按钮文字
    private GameObject m_ConsumeTabRedPoint;    // 充值Tab红点
    private GameObject RightTabBtns;

    /// <summary>
    /// All activity and ranking state lives in the player data pool; this panel only reads it,
    /// apart from CurOpenBaseID.
    /// </summary>
    private MergeConsumeRankData MergeConsumeRankData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.MergeConsumeRankData;
        }
    }
    /// <summary>
    /// Set by OnInitData and sent with every request and row, so the buttons only act on the
    /// activity last opened.
    /// </summary>
    private int m_CurActivityID;
    /// <summary>
    /// Config ID of the entry handed out as the daily reward; when several entries qualify, the
    /// last one in table order wins.
    /// </summary>
    private int m_DailyConfigId;
    private int m_CosumeDesID;
    /// <summary>
    /// Activity kind from the last OnInitData; OnShopBtnClick picks its target from it.
    /// </summary>
    private int m_CurKind;
    /// <summary>
    /// Activity end minus one minute, used for the date shown in the time label.
    /// </summary>
    private DateTime m_EndTime;

    public enum EMergePanelTag
    {
        InvalidTab = 0,
        Consume = 1,
    }

    // ------------------------------------------------------
    //  UI刷新相关接口
    // ------------------------------------------------------
    public override void Awake()
    {
        // InitInspector must run before the events are registered, because the handlers write to
        // the bound widgets.
        InitInspector();
        // OnEnable is called directly so the two events are registered as the panel is created.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        var baseId = MergeConsumeRankData.CurOpenBaseID;
        // A base ID of -1 or 0 means nothing was chosen yet; the panel then waits for
        // Event_OpenMergeRankUI.
        if (baseId > 0)
        {
            OnInitData(baseId);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenMergeRankUI, OnInitData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MergeConsumeRankUpdate, UpdateRankData);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenMergeRankUI, OnInitData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MergeConsumeRankUpdate, UpdateRankData);
    }

    public override void OnDestroy()
    {
        if (m_FakeObj != null)
        {
            // Hides the ranking model before the listeners are removed.
            m_FakeObj.HideFakeObj(true);
        }
        OnDisable();
    }
    // ------------------------------------------------------
    //  私有成员函数
    // ------------------------------------------------------
    // 绑定物体
    private void InitInspector()
    {
        // Created before binding so CreateFakeModel can use it from the first OnInitData.
        m_FakeObj = new FakeObject();
        var attrList = GetAttrList();
        var go = attrList.m_lstGameObj;
        m_RightScrollView = go[0].GetComponent<UIScrollView>();
        m_RightGrid = go[1].GetComponent<UIGrid>();
        m_RightItemInfo = go[2];
        m_ShowScrollView = go[3].GetComponent<UIScrollView>();
        m_ShowGrid = go[4].GetComponent<UIGrid>();
        m_ShowItem = go[5];
        m_DailyBtnRedPoint = go[6];

        RightTabBtns = go[7];
        m_ConsumeTabRedPoint = go[8];
        var lab = attrList.m_lstLabel;
        // Label index 0 is not bound here; the bound labels start at index 1.
        m_ConsumeValueLabel = lab[1];
        m_TimeLabel = lab[2];
        m_TabBtnLabel1 = lab[3];
        m_TabBtnLabel2 = lab[4];
        m_ShopBtnLabel = lab[5];
        var sprList = attrList.m_lstSprite;
        m_Title = sprList[0];
        var texList = attrList.m_lstTexture;
        m_FakeTexture = texList[0];
        // The texture shows what the fake object camera renders, which is where the ranking model
        // appears.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        var btnList = attrList.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnShopBtnClick));
        btnList[2].onClick.Add(new EventDelegate(OnRankBtnClick));
        btnList[3].onClick.Add(new EventDelegate(OnHelpBtnClick));
        btnList[4].onClick.Add(new EventDelegate(OnDailyBtnClick));
        // The shop button's sprite is changed by InitTitle to match the activity kind.
        m_ShopBtnSpr = btnList[1].GetComponent<UISprite>();
    }
    // 初始化数据
    private void OnInitData(int baseId)
    {
        // Stored before the lookup, so the ID is kept even when no activity data exists for it and
        // the method returns early.
        MergeConsumeRankData.CurOpenBaseID = baseId;
        var activityData = MergeConsumeRankData.GetActivityDataByBaseId(baseId);
        if (activityData == null)
        {
            return;
        }
        m_CurActivityID = activityData.ActivityId;
        // Action 0 asks the server for the activity's data; its reply is expected to arrive
        // through Event_MergeConsumeRankUpdate and UpdateRankData.
        var req = new CG_MergeRankActivity_Ask();   //	请求活动数据
        req.Action = 0;     //	请求类型
        req.ActivityId = m_CurActivityID;      //	活动ID
        NetworkSystem.Instance.SendMessage(req);

        InitTitle(activityData.Kind);

        var idx = 0;
        var enumer1 = FB_MergeRankRewardProvider.Instance.GetData().GetEnumerator();
        while (enumer1.MoveNext())
        {
            var valueData = enumer1.Current.Value;
            // Entries must match both the activity's kind and its group; entries of other
            // activities are skipped.
            if (valueData.Tpye != activityData.Kind)
            {
                continue;
            }
            if (valueData.Group != activityData.Group)
            {
                continue;
            }
            // An entry that is not handed out by rank is taken as the daily reward, so it gets no
            // row; its red point is refreshed at once.
            if (valueData.AcceptType != (int)MergeConsumeRankData.EMergeRankGetWay.Way_Rank)
            {
                //每日奖励
                m_DailyConfigId = valueData.ID;
                UpdateDailyRedPoint();
                continue;
            }
            // Rows are reused or created by running index, so rows follow the table's iteration
            // order.
            var item = UITool.GetOrCreateGo(idx, m_RightGrid.transform, m_RightItemInfo);
            var mergeAward = this.CheckAndAddComp<MergeRankAwardItem>(item);
            mergeAward.OnInitData(valueData, m_CurActivityID);
            idx++;
            // Each rank entry with a model ID shows it; if several have one, the last one called
            // leaves its model on screen.
            if (valueData.ShowModelId > 0)
            {
                CreateFakeModel(valueData.ShowModelId);
            }
            // The entry with Index 0 also fills the showcase list under the title.
            if (valueData.Index == 0)
            {
                InitFirstAwardList(valueData);
            }
        }
        //清除多余的Item
        UITool.SetChildActiveFalse(idx, m_RightGrid.transform);
        m_RightGrid.Reposition();
        m_RightScrollView.ResetPosition();

        //Timeline 活动时间
        var starTime = new DateTime(activityData.StartTime);
        // DateTime is built from tick counts; taking off one minute makes an end of midnight show
        // the day before, e.g. an end at 00:00 on the 10th is shown as the 9th.
        m_EndTime = new DateTime(activityData.EndTime).AddMinutes(-1);
        UIManager.SetLabel(m_TimeLabel, StrDictionary.GetClientDictionaryString(30007034, starTime.Month,starTime.Day,m_EndTime.Month,m_EndTime.Day));
        CheckScrollViewPosition();
        // The scroll position and the tab red point are computed after the rows exist, because
        // both read them or their state.
        UpdateTabRedPoint();
    }

    /// <summary>
    /// 初始化Title数据
    /// </summary>
    /// <param name="kind">活动Kind</param>
    private void InitTitle(int kind)
    {
        m_CurKind = kind;
        // A missing show config leaves the title, tab texts, shop button and m_CosumeDesID as they
        // were.
        var config = FB_MergeRankShowProvider.Instance.GetDataById(kind);
        if (config == null)
        {
            return;
        }
        m_CosumeDesID = config.ConsumeDes;
        m_Title.spriteName = config.Title;
        // Both tab labels get the same text.
        UIManager.SetLabel(m_TabBtnLabel1, StrDictionary.GetClientDictionaryString(config.TabText));
        UIManager.SetLabel(m_TabBtnLabel2, StrDictionary.GetClientDictionaryString(config.TabText));
        UIManager.SetLabel(m_ShopBtnLabel, StrDictionary.GetClientDictionaryString(config.JumpBtnIconName));
        UIManager.SetSprite(m_ShopBtnSpr, config.JumpBtnIcon);

    }
    /// <summary>
    /// 尽量将滚动列表定位到未领奖列表
    /// </summary>
    private void CheckScrollViewPosition()
    {
        // Finds the first active row whose reward was already claimed and scrolls to it; with
        // none, idx stays 0 and the list shows its top.
        int idx = 0;
        for (var i = 0; i < m_RightGrid.transform.childCount; i++)
        {
            var item = m_RightGrid.transform.GetChild(i);
            if (item == null || !item.gameObject.activeSelf)
            {
                continue;
            }
            var comp = this.CheckAndAddComp<MergeRankAwardItem>(item.gameObject);
            if (MergeConsumeRankData.GetRankAwardStateById(comp.ConfigID, m_CurActivityID) ==
                (int)MergeConsumeRankData.ERankBoxState.Box_Got)
            {
                //已领取
                idx = i;
                break;
            }
        }
        // idx counts all children, including hidden ones, so position is index times cell height.
        // With cellHeight 100, ten children and a claimed row at index 7: position 700, maxHeight
        // 100 * (10 - 4) + 48 = 648, so 648 is used.
        var position = (int)( idx * m_RightGrid.cellHeight );
        var maxHeight = (int)m_RightGrid.cellHeight * (m_RightGrid.transform.childCount - 4) + 48;    //底部留点空白
        if (position > maxHeight)
        {
            position = maxHeight;
        }
        // Moving the scroll view and shifting the panel's clip offset by the same amount the other
        // way keeps the clipped area over the same rows.
        m_RightScrollView.transform.localPosition = new Vector2(0, position);
        m_RightScrollView.transform.GetComponent<UIPanel>().clipOffset = new Vector2(0, -position);
    }
    private void InitFirstAwardList(FB_MergeRankReward vConfig)
    {
        if (vConfig == null)
        {
            return;
        }
        var idx = 0;
        for (var i = 0; i < vConfig.ItemIDListLength; i++)
        {
            var itemId = vConfig.GetItemIDList(i);
            var itemNum = vConfig.GetItemNumList(i);
            // Slots with a negative item ID or a count of zero or less are skipped and use no
            // cell.
            if (itemId < 0 || itemNum <= 0)
            {
                continue;
            }
            var item = UITool.GetOrCreateGo(idx, m_ShowGrid.transform, m_ShowItem);
            var uiItem = this.CheckAndAddComp<UIItemCtrl>(item);
            // A fresh CItem is built for each slot instead of reusing the cell's old one.
            var itemInfo = new Games.Item.CItem
            {
                ItemId = itemId,
                ItemCount = itemNum
            };
            uiItem.ChangeItem(itemInfo);
            uiItem.SetBtnOnClickNoneBtnAndNoneGetPath();
            idx++;
        }
        //清除多余的Item
        UITool.SetChildActiveFalse(idx,m_ShowGrid.transform);

        m_ShowGrid.Reposition();
        m_ShowScrollView.ResetPosition();
    }

    //-------------------------------------RankFakeObj------------------------------------------
    private void CreateFakeModel(int fakeobjID)
    {
        // The model is rebuilt only when none exists or another ID is asked for; the same ID is
        // just shown again.
        if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != fakeobjID)
        {
            m_FakeObj.initFakeObject(fakeobjID, GameManager.gameManager.ActiveScene.FakeObjTrans,
                Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
    }
    /// <summary>
    /// Turns every tab off, then finds the selected tab by the child named after the enum value,
    /// e.g. Consume gives "Consume/ActivityBtn".
    /// </summary>
    private void SetActiveContentTab(EMergePanelTag tabIndex)
    {
        for (int i = 0; i < RightTabBtns.transform.childCount; i++)
        {
            RightTabBtns.transform.GetChild(i).Find("ActivityBtn").gameObject.SetActive(false);
            RightTabBtns.transform.GetChild(i).Find("InactiveBtn").gameObject.SetActive(true);
        }
        RightTabBtns.transform.Find(tabIndex.ToString() + "/ActivityBtn").gameObject.SetActive(true);
        RightTabBtns.transform.Find(tabIndex.ToString() + "/InactiveBtn").gameObject.SetActive(false);
        RightTabBtns.GetComponent<UIGrid>().Reposition();
    }
    //Update排行榜数据
    private void UpdateRankData()
    {
        //刷新排名名称
        var rankData = MergeConsumeRankData.GetMyRankUnit(m_CurActivityID);
        if (rankData != null)
        {
            //显示消费
            UIManager.SetLabel(m_ConsumeValueLabel, StrDictionary.GetClientDictionaryString(m_CosumeDesID,rankData.IntParam1.ToString()));
        }
        else
        {
            UIManager.SetLabel(m_ConsumeValueLabel, StrDictionary.GetClientDictionaryString(m_CosumeDesID,"0")); 
        }

        UpdateAwardListState();
        UpdateDailyRedPoint();
        UpdateTabRedPoint();
    }

    /// <summary>
    /// 更新奖励列表的状态
    /// </summary>
    private void UpdateAwardListState()
    {
        // Every child is refreshed, including hidden ones, before the scroll position is checked
        // again for newly claimed rows.
        for (var i = 0; i < m_RightGrid.transform.childCount; i++)
        {
            var item = m_RightGrid.transform.GetChild(i);
            var comp = this.CheckAndAddComp<MergeRankAwardItem>(item.gameObject);
            comp.UdpateShowButtons();
        }
        CheckScrollViewPosition();
    }

    private void UpdateTabRedPoint()
    {
        // The tab red point is checked by the base ID, not by m_CurActivityID.
        var showRedPoint = MergeConsumeRankData.CheckMergeRankRedPoint(MergeConsumeRankData.CurOpenBaseID);
        m_ConsumeTabRedPoint.SetActive(showRedPoint);
    }
    private void UpdateDailyRedPoint()
    {
        var canGetAward = MergeConsumeRankData.CanGetDailyAward(m_DailyConfigId);
        m_DailyBtnRedPoint.SetActive(canGetAward);
    }
    //-------------------------------------------------------------------
    //------------------------BUTTON CLICK EVENT-------------------------
    //跳转
    private void OnShopBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSreenEffectType.ScreenEffectType_Normal_BtnEffectSfx);
        // Each kind opens a different UI; the callbacks fire tab or jump events after the UI is
        // shown, and unknown kinds do nothing.
        switch (m_CurKind)
        {
            case (int)EMergeRankShowKind.Kind_Recharge:
            {
                UIManager.ShowUI(UIInfo.RechargeShopUI, (result, param) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect,(int)EConsignPageRange.ErCate);
                }, null);
                break;
            }
            case (int)EMergeRankShowKind.Kind_IngotConsign:
            {
                UIManager.ShowUI(UIInfo.IngotConsign, null, null);
                break;
            }
            case (int)EMergeRankShowKind.Kind_ActiveRecharge:
            {
                UIManager.ShowUI(UIInfo.GiftMarket_Direct, (result, param) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump,LD.DailyRecharge);
                }, null);
                break;
            }
            case (int)EMergeRankShowKind.Kind_DiamondShop:
            {
                UIManager.ShowUI(UIInfo.DiamondActivityShopUI, (result, param) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)EConsignPageRange.Bull);
                }, null);
                break;
            }
            default:
                break;
        }
    }
    
    private void OnRankBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSreenEffectType.ScreenEffectType_Normal_BtnEffectSfx);
        UIManager.ShowUI(UIInfo.OtherRankingUI, (result, param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenMergeRankTip,m_CurActivityID);
        }, null);
    }
    
    private void OnDailyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSreenEffectType.ScreenEffectType_Normal_BtnEffectSfx);
        var req = new CG_MergeRankActivity_Ask();
        // Only sends the request; the red point changes when the server's update event runs
        // UpdateRankData.
        req.Action = (int)MergeConsumeRankData.EMergeRankAskType.Get_DailyAward;
        req.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(req);
    }

    private void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSreenEffectType.ScreenEffectType_Normal_BtnEffectSfx);
        // Dictionary text stores line breaks as the two characters backslash and n, which are
        // turned into real newlines here.
        HelpTipsUI.OpenWaitBox(
            StrDictionary.GetClientDictionaryString(40003002).Replace("\\n","\n"),
            StrDictionary.GetClientDictionaryString(40003001));
    }
    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSreenEffectType.ScreenEffectType_Close);
        // Reset before closing so a later Awake skips OnInitData.
        MergeConsumeRankData.CurOpenBaseID = -1;
        UIManager.CloseUI(UIInfo.MergeConsumeRankUI);
    }
    //-------------------------------------------------------------------
}
