/*
 * Drives the operation-activity window: a left column of activity tabs and four right-hand panels
 * (a common gift list, first-purchase gifts, festivals and a find-reward panel), of which one is
 * shown at a time. Awake binds scene objects, mostly by index into the attribute list, then calls
 * OnEnable, which rebuilds the tabs, opens the common panel on the first tab's gift type and
 * subscribes to the server-driven refresh events. A tab click locks further clicks through
 * m_bIsRet, switches panels and either rebuilds a list at once or sends a request whose reply
 * event rebuilds it. Most claimed and done states are read as bit flags from mission data. Each
 * list reuses pooled items under its own root node: itemRoot01 for tabs, itemRoot02 for festivals,
 * itemRoot03 for level tags and itemRoot04 for common gifts.
 */
using OpenResource.UI;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using System;

public class OperationActivityUILogic : ComponentBase
{

    #region Grid
    /// <summary>
    /// Scroll view and grid for the left tab column; items come from the m_SignTypeObj template and
    /// are pooled under itemRoot01.
    /// </summary>
    private UIScrollView m_SignScrollView;
    private UIGrid m_SignGrid;
    private GameObject m_SignTypeObj;                       //签到类型按钮
    /// <summary>
    /// Pool root for tab items. It is created in Awake before OnEnable runs, because
    /// UpdateSignTypeList needs it.
    /// </summary>
    private GameObject itemRoot01;

    /// <summary>
    /// The common panel's grid holds two item kinds: CommonGiftItem rows and OperationLevelTag
    /// rows. The rows are told apart by GameObject name when they are hidden.
    /// </summary>
    private UIScrollView m_CommonScrollView;
    private UIGrid m_CommonGrid;
    private GameObject m_CommonGiftObj;                     //通用领取礼物物体
    private GameObject m_LevelTag;                          //等级礼包item

    private GameObject m_CommonPanel;
    /// <summary>
    /// Pool roots for festival items (02), level-tag rows (03) and common gift rows (04). Each is
    /// created in Awake only if it is still null.
    /// </summary>
    private GameObject itemRoot02;
    private GameObject itemRoot03;
    private GameObject itemRoot04;
    #endregion

    #region First
    private GameObject m_FirstPuchPanel;
    /// <summary>
    /// Replaced in Awake by the attribute list's label list, so the empty list created here only
    /// lasts until then.
    /// </summary>
    private List<UILabel> m_DescriptionLabel = new List<UILabel>();

    private GameObject m_FirstGiftParent;                   //礼物

    private GameObject m_FirstBtn;                          //按钮
    #endregion

    #region Festival
    private GameObject m_FestivalPanel;
    private UIScrollView m_FestivalScrollView;
    private UIGrid m_FestivalGrid;
    private GameObject m_FestivalItemObj;                   //节日item
    /// <summary>
    /// Festival rows keyed by ID. GetFestivalList rebuilds this from the provider on every call,
    /// and UpdateFestivalList reads it afterwards, so that order must hold.
    /// </summary>
    private Dictionary<int, FB_SYHFestivalActivityList> m_Dict = new Dictionary<int, FB_SYHFestivalActivityList>();
    /// <summary>
    /// Sorts festivals by ascending OpenTime. OpenTime is a yyyymmdd integer, so a plain
    /// subtraction orders by date and stays far inside int range.
    /// </summary>
    public class FestivalItemCompare: IComparer<FB_SYHFestivalActivityList>
    {
        public int Compare(FB_SYHFestivalActivityList x, FB_SYHFestivalActivityList y)
        {
            return x.OpenTime - y.OpenTime;
        }
    }
    #endregion

    #region Timer
    /// <summary>
    /// Click lock. A tab click sets it to false, and it is set back to true by whichever refresh
    /// finishes the request, either synchronously or from a server reply event. While it is false,
    /// tab clicks are ignored.
    /// </summary>
    private bool m_bIsRet;//防止连续点击
    #endregion

    #region FindGift
    private GameObject m_FindRewardPanel;
    private UIScrollView m_FindScrollView;
    private UIGrid m_FindGrid;
    private GameObject m_GoldItem;                          //金币补偿
    private GameObject m_ParentForGoldItem;                 //补偿物体的父亲
    private GameObject m_ActivitySprite;                    //可以找回按钮
    private GameObject m_NoActivitySprite;                  //不可以找回按钮（包含不可领取与领取完毕）
    /// <summary>
    /// Maps tab kinds onto EOperationActivityType values. The daily sign kind uses -1 and has no
    /// activity type of its own.
    /// </summary>
    private enum ESignType
    {
        Type_DailySign = -1,
        Type_SevenDay = (int)Shark.EOperationActivityType.ET_SevenSign,
        Type_LevelUp = (int)Shark.EOperationActivityType.ET_LevelUpGift,
        Type_OnLine = (int)Shark.EOperationActivityType.ET_OnLineReward,
        Type_Lottery = (int)Shark.EOperationActivityType.ET_FreeLottery,
        Type_FirstPuch = (int)Shark.EOperationActivityType.ET_FirstPuchGift,
        Type_Festival = (int)Shark.EOperationActivityType.ET_OperationFestival,
        Type_PayGift = (int)Shark.EOperationActivityType.ET_DayPayGift,
        Type_ConsumeGift = (int)Shark.EOperationActivityType.ET_DayConsumeGift,
        Type_FindRewrad = (int)Shark.EOperationActivityType.ET_FindReward,
    }
    #endregion

    public override void Awake()
    {
        // Panels are found by fixed child paths, so renaming these children in the prefab makes
        // Find return null and the .gameObject call throw.
        m_CommonPanel = transform.Find("Common").gameObject;

        #region 首充面板
        m_FirstPuchPanel = transform.Find("First").gameObject;
        m_FirstGiftParent = transform.Find("First/FristGfitList").gameObject;
        m_FirstBtn = transform.Find("First/FirstBtn").gameObject;
        #endregion

        #region 节日面板
        m_FestivalPanel = transform.Find("Festival").gameObject;
        #endregion

        #region 找回面板
        m_FindRewardPanel = transform.Find("FindReward").gameObject;
        m_ParentForGoldItem = transform.Find("FindReward/Gold").gameObject;
        m_ActivitySprite = transform.Find("FindReward/ActivitySprite").gameObject;
        m_NoActivitySprite = transform.Find("FindReward/NoActivitySprite").gameObject;
        #endregion

        // The attribute list indices below are positional. Reordering entries in the prefab's
        // attribute list silently binds the wrong objects, so indices 0 to 18 for objects, 1 and 2
        // for buttons, and the label list must stay in this order.
        AttributeList list = GetAttrList();

        #region 签到
        m_SignScrollView = list.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_SignGrid = list.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SignTypeObj = list.m_lstGameObj[2];
        #endregion

        #region 等级奖励
        m_CommonScrollView = list.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_CommonGrid = list.m_lstGameObj[4].GetComponent<UIGrid>();
        m_CommonGiftObj = list.m_lstGameObj[5];
        m_LevelTag = list.m_lstGameObj[6];
        #endregion

        #region 节日
        m_FestivalScrollView = list.m_lstGameObj[7].GetComponent<UIScrollView>();
        m_FestivalGrid = list.m_lstGameObj[8].GetComponent<UIGrid>();
        m_FestivalItemObj = list.m_lstGameObj[9];
        #endregion

        #region 找回
        m_FindScrollView = list.m_lstGameObj[10].GetComponent<UIScrollView>();
        m_FindGrid = list.m_lstGameObj[11].GetComponent<UIGrid>();
        m_GoldItem = list.m_lstGameObj[12];
        #endregion


        m_DescriptionLabel = list.m_lstLabel;

        list.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseUIBtnOnClick));                    //关闭界面按钮
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(FirstPuchBtnOnClick));                  //首充领取按钮

        #region  FindItem
        // Makes sure each of the six find-reward item objects carries a UIItemCtrl before it is
        // used.
        CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[13]);//金币1
        CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[14]);//金币2
        CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[15]);//金币3
        CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[16]);//金币4
        CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[17]);//金币5
        CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[18]);//金币6
        #endregion
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot02 == null) itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot03 == null) itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot04 == null) itemRoot04 = UIManager.CreateEmptyNode(gameObject);
        // Runs the enable logic by hand once the fields above are bound, so the first display uses
        // the pool roots and panels created here.
        OnEnable();
    }

    public override void OnEnable()
    {
        // Releases any click lock left over from an earlier session before the UI is rebuilt.
        m_bIsRet = true;

        List<FB_OperationActivityList> m_SignTypeList = GetSignTypeList();

        UpdateSignTypeList();

        m_CommonPanel.SetActive(true);
        m_FirstPuchPanel.SetActive(false);
        m_FestivalPanel.SetActive(false);
        m_FindRewardPanel.SetActive(false);

        // Assumes GetSignTypeList returns at least one entry; on an empty list the [0] index
        // throws. The common panel is opened on that first entry's gift type, which matches the
        // tab UpdateSignTypeList marks selected.
        UpdateCommonGiftList(m_SignTypeList[0].GiftType);

        // Every registration here has a matching UnRegisterEvent in OnDisable with the same
        // handler and generic type. Adding an event to one list without the other leaves a stale
        // handler on a disabled window.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetLevelUpDone, SetLevelUpDone);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetOnLineDone, SetOnLineDone);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSevenDayDone, SetSevenDayDone);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFirstGift, UpdateFirstGift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFirstBtn, UpdateFirstBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePayGiftDone, UpdatePayGiftDone);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateConsumeGiftDone, UpdateConsumeGiftDone);
        // The level-limit reply from the server carries a List<int>, and the tab-select request
        // carries the tab's sign type as an int.
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_OpenLevelGiftPanel, UpdateLevelPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SelectTag, SelectTag);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetLevelUpDone, SetLevelUpDone);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetOnLineDone, SetOnLineDone);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSevenDayDone, SetSevenDayDone);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFirstGift, UpdateFirstGift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFirstBtn, UpdateFirstBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePayGiftDone, UpdatePayGiftDone);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateConsumeGiftDone, UpdateConsumeGiftDone);
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_OpenLevelGiftPanel, UpdateLevelPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SelectTag, SelectTag);
    }

    public override void OnDestroy()
    {
        // Unregisters the event handlers on destroy as well as on disable.
        OnDisable();
    }

    #region 签到
    /// <summary>
    /// 生成按钮
    /// </summary>
    private void UpdateSignTypeList()
    {
        // Hides the current tab items into the itemRoot01 pool so NGUITools.GetChild below can
        // reuse them instead of creating duplicates.
        NGUITools.HideChildren(m_SignGrid, itemRoot01);       //隐藏原来的
        List<FB_OperationActivityList> m_SignTypeList = GetSignTypeList();
        if (m_SignTypeList.Count > 0)
        {
            for (int i = 0; i < m_SignTypeList.Count; i++)
            {
                // Repeats the OpenLevel filter that GetSignTypeList already applies against the
                // same player level.
                if (m_SignTypeList[i].OpenLevel <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
                {
                    if (m_SignTypeList[i].ID != 5)//节日活动
                    {
                        GameObject TypeObj = NGUITools.GetChild(m_SignGrid.gameObject, itemRoot01, m_SignTypeObj);
                        SignTypeItem Item = CheckAndAddComp<SignTypeItem>(TypeObj);
                        Item.InitItem(m_SignTypeList[i]);
                        UIEventListener.Get(TypeObj).onClick = SignTypeBtnOnClick;
                    }
                    else//节日活动
                    {
                        // CurServerTime is treated as milliseconds: one millisecond is 10,000
                        // DateTime ticks. The date is then packed as yyyymmdd, so month 3, day 5
                        // of year Y gives Y*10000 + 305.
                        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                        int currentTime = nowTime.Year * 10000 + nowTime.Month * 100 + nowTime.Day;
                        List<int> curfestivalList = GetFestivalList(currentTime);
                        // GetFestivalList always appends a -1 placeholder. A list made of that
                        // placeholder alone means there is no current festival and no festival in
                        // the next 20 days, so the festival tab is skipped.
                        if (!(curfestivalList.Count == 1 && curfestivalList[0] == -1))
                        {
                            GameObject TypeObj = NGUITools.GetChild(m_SignGrid.gameObject, itemRoot01, m_SignTypeObj);
                            SignTypeItem Item = CheckAndAddComp<SignTypeItem>(TypeObj);
                            Item.InitItem(m_SignTypeList[i]);
                            UIEventListener.Get(TypeObj).onClick = SignTypeBtnOnClick;
                        }
                    }
                }
            }
        }
        m_SignGrid.Reposition();
        m_SignScrollView.ResetPosition();
        // Marks the first visible tab as selected. This needs at least one tab to have been
        // created; otherwise the [0] index fails.
        CheckAndAddComp<SignTypeItem>(m_SignGrid.GetChildList()[0].gameObject).SetSelectTrue();
    }

    /// <summary>
    /// Returns every activity row the player's level has opened. A row whose Name contains the
    /// marker string is kept only if none of four mission values match: the seven-day value equal
    /// to 0x7f, IsAllRewardDone true for the level-up value, the online-reward value equal to
    /// 0x3FF, or the pay-gift-today value equal to 1. Rows without the marker skip those checks.
    /// </summary>
    private List<FB_OperationActivityList> GetSignTypeList()
    {
        List<FB_OperationActivityList> listSign = new List<FB_OperationActivityList>();
        List<FB_OperationActivityList> list = FB_OperationActivityListProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_OperationActivityList data = list[i];
            if (data.OpenLevel <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
            {
                if (
                    (!data.Name.Contains("xx") || GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_SevenDayGift_Min) != 0x7f) &&
                    (!data.Name.Contains("xx") || !IsAllRewardDone(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_LevelUp_Done))) &&
                    (!data.Name.Contains("xx") || GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mission_OnLineReward) != 0x3FF) &&
                    (!data.Name.Contains("xx") || GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mess_PayGift_Today) != 1)
                    )
                {
                    listSign.Add(data);
                }
            }
        }
        return listSign;
    }

    /// <summary>
    /// 签到按钮点击事件
    /// </summary>
    /// <param name="vObj"></param>
    private void SignTypeBtnOnClick(GameObject vObj)
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        // The click sound plays before the lock check, so a blocked click is still heard.
        if (!m_bIsRet) return;
        m_bIsRet = false;

        SignTypeItem item = ComponentFactory.Inst.GetComponent<SignTypeItem>(vObj);

        #region 选中状态控制
        // Clears the selection on every tab, then selects the clicked tab, so exactly one tab
        // looks selected.
        for (int i = 0; i < m_SignGrid.GetChildList().Count; i++)
        {
            ComponentFactory.Inst.GetComponent<SignTypeItem>(m_SignGrid.GetChildList()[i].gameObject).SetSelectFalse();
        }
        item.SetSelectTrue();
        #endregion

        FB_OperationActivityList vData = item.TypeData;
        switch (item.TypeData.GiftType)
        {
            case (int)EOperationActivityType.ET_SevenSign:
            case (int)EOperationActivityType.ET_OnLineReward:
                // A panel is switched only when the target panel is inactive; when it is already
                // showing, only its list is rebuilt.
                if (!m_CommonPanel.activeSelf)
                {
                    m_CommonPanel.SetActive(true);
                    m_FirstPuchPanel.SetActive(false);
                    m_FestivalPanel.SetActive(false);
                    m_FindRewardPanel.SetActive(false);
                }
                UpdateCommonGiftList(item.TypeData.GiftType);
                break;

            case (int)EOperationActivityType.ET_LevelUpGift:
                if (!m_CommonPanel.activeSelf)
                {
                    m_CommonPanel.SetActive(true);
                    m_FirstPuchPanel.SetActive(false);
                    m_FestivalPanel.SetActive(false);
                    m_FindRewardPanel.SetActive(false);
                }
                // The level-gift list is not built here. It is built in UpdateLevelPanel when the
                // server answers this request, and that method also releases the click lock.
                GetLevelLimit();
                break;

            case (int)EOperationActivityType.ET_FirstPuchGift:
                if (!m_FirstPuchPanel.activeSelf)
                {
                    m_FirstPuchPanel.SetActive(true);
                    m_CommonPanel.SetActive(false);
                    m_FestivalPanel.SetActive(false);
                    m_FindRewardPanel.SetActive(false);
                }
                // Runs before the gift list is built. It tells the server the first-purchase tab
                // was viewed and fires the event that closes the first-purchase effect.
                TodayClickFirstPay();//可以领取首充之后设置为已读
                UpdateFirstPuchGiftList();
                break;

            case (int)EOperationActivityType.ET_OperationFestival:
                if (!m_FestivalPanel.activeSelf)
                {
                    m_FestivalPanel.SetActive(true);
                    m_FirstPuchPanel.SetActive(false);
                    m_CommonPanel.SetActive(false);
                    m_FindRewardPanel.SetActive(false);
                }
                UpdateFestivalList();
                break;
            case (int)EOperationActivityType.ET_DayPayGift:
            case (int)EOperationActivityType.ET_DayConsumeGift:
                if (!m_CommonPanel.activeSelf)
                {
                    m_CommonPanel.SetActive(true);
                    m_FirstPuchPanel.SetActive(false);
                    m_FestivalPanel.SetActive(false);
                    m_FindRewardPanel.SetActive(false);
                }
                UpdateCommonGiftList(item.TypeData.GiftType);
                break;
            // No panel handles these kinds, so the lock is released at once; otherwise the window
            // would stop taking tab clicks.
            case (int)EOperationActivityType.ET_FreeLottery:
                m_bIsRet = true;
                break;
            default:
                m_bIsRet = true;
                break;
        }
    }

    /// <summary>
    /// 每次打开节日都刷新
    /// </summary>
    private void UpdateFestivalList()
    {
        // Rebuilds the festival list from scratch on every open. Entries come in the order
        // GetFestivalList returns: current festivals, then the -1 placeholder, then upcoming
        // festivals.
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        int currentTime = nowTime.Year * 10000 + nowTime.Month * 100 + nowTime.Day;
        List<int> currentFestivalList = GetFestivalList(currentTime);
        NGUITools.HideChildren(m_FestivalGrid, itemRoot02);       //隐藏原来的
        if (currentFestivalList.Count > 0)
        {
            for (int i = 0; i < currentFestivalList.Count; i++)
            {
                GameObject itemObj = NGUITools.GetChild(m_FestivalGrid.gameObject, itemRoot02, m_FestivalItemObj);
                FestivalItem comp = CheckAndAddComp<FestivalItem>(itemObj);
                if (currentFestivalList[i] != -1)
                {
                    // Looks up by ID in m_Dict, which GetFestivalList has just refilled, so every
                    // non-placeholder ID is present.
                    FB_SYHFestivalActivityList vData = m_Dict[currentFestivalList[i]];
                    comp.Init_Festival(false, vData, currentTime);
                }
                else
                {
                    // The -1 placeholder becomes a divider-style item with no data and a time of
                    // 0.
                    comp.Init_Festival(true, null, 0);
                }
            }
        }
        m_FestivalGrid.Reposition();
        m_FestivalScrollView.ResetPosition();
        m_bIsRet = true;
    }
    #endregion


    private void UpdateGold()
    {

    }

    public void CanFindReward(FB_FindRewardBase vFindRewardBase)
    {

    }

    private void IsUnlock(FB_FindRewardBase vFindRewardBase)
    {

    }

    public void Init_CanFindReward()
    {
    }

    public void Init_NoFindReward()
    {
    }

    /// <summary>
    /// 获取节日列表
    /// </summary>
    /// <param name="nCurTime"></param>
    /// <returns></returns>
    private List<int> GetFestivalList(int nCurTime)
    {
        List<int> currentFestivalList = new List<int>(); //今天剩余的节日列表
        // Refilled from the provider table each call. Dictionary.Add throws ArgumentException if
        // the table holds two rows with the same ID.
        m_Dict.Clear();

        List<FB_SYHFestivalActivityList> list = FB_SYHFestivalActivityListProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            m_Dict.Add(list[i].ID, list[i]);
        }
        // Removals go to a copy, because removing from m_Dict while its enumerator is running
        // would throw InvalidOperationException. After the loop, tempDict holds only festivals
        // that have not started yet.
        Dictionary<int, FB_SYHFestivalActivityList> tempDict = Clone(m_Dict);
        Dictionary<int, FB_SYHFestivalActivityList>.Enumerator ItemEnum = m_Dict.GetEnumerator();
        while (ItemEnum.MoveNext())
        {
            FB_SYHFestivalActivityList vData = ItemEnum.Current.Value;
            if (vData.EndTime < nCurTime)
            {
                tempDict.Remove(ItemEnum.Current.Key);
            }
            if (vData.OpenTime <= nCurTime && vData.EndTime >= nCurTime)
            {
                currentFestivalList.Add(ItemEnum.Current.Key);
                tempDict.Remove(ItemEnum.Current.Key);
            }
        }

        //最后添加一个占位符
        currentFestivalList.Add(-1);
        //20天之内的节日
        List<FB_SYHFestivalActivityList> list20Days = new List<FB_SYHFestivalActivityList>();
        Dictionary<int, FB_SYHFestivalActivityList>.Enumerator FestEnum = tempDict.GetEnumerator();
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        TimeSpan NowTime = new TimeSpan(nowTime.Ticks);
        while (FestEnum.MoveNext())
        {
            FB_SYHFestivalActivityList vData = FestEnum.Current.Value;
            // Unpacks OpenTime as yyyymmdd: for month 3, day 5, OpenTime % 10000 / 100 gives 3 and
            // OpenTime % 100 gives 5. A malformed value makes the DateTime constructor throw.
            int Year = vData.OpenTime / 10000;
            int Month = vData.OpenTime % 10000 / 100;
            int Day = vData.OpenTime % 100;
            DateTime festivalTime = new DateTime(Year, Month, Day);
            TimeSpan FestivalTime = new TimeSpan(festivalTime.Ticks);
            // Only future start dates are considered. The festival date is midnight, and the
            // current time includes the time of day.
            if (TimeSpan.Compare(FestivalTime, NowTime) > 0)
            {
                TimeSpan xTime = FestivalTime.Subtract(NowTime).Duration();
                // TimeSpan.Days counts whole days only, so a start 20 days and 23 hours away still
                // has Days equal to 20 and is included.
                if (xTime.Days <= 20)
                {
                    list20Days.Add(FestEnum.Current.Value);
                }
            }
        }
        //IComparer
        FestivalItemCompare comparer = new FestivalItemCompare();
        list20Days.Sort(comparer);
        for (int i = 0; i < list20Days.Count; i++)
        {
            currentFestivalList.Add(list20Days[i].ID);
        }
        return currentFestivalList;
    }

    /// <summary>
    /// 字典的拷贝
    /// </summary>
    /// <param name="vDataDict"></param>
    /// <returns></returns>
    private Dictionary<int, FB_SYHFestivalActivityList> Clone(Dictionary<int, FB_SYHFestivalActivityList> vDataDict)
    {
        Dictionary<int, FB_SYHFestivalActivityList> m_Dict = new Dictionary<int, FB_SYHFestivalActivityList>();
        Dictionary<int, FB_SYHFestivalActivityList>.Enumerator Enum = vDataDict.GetEnumerator();
        while (Enum.MoveNext())
        {
            m_Dict.Add(Enum.Current.Key, Enum.Current.Value);
        }
        return m_Dict;
    }

    #region 交互
    /// <summary>
    /// Fires the close-effect event, then sends a CG_RewardType request with Type 10.
    /// </summary>
    private void TodayClickFirstPay()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CloseFirstEffect);

        CG_RewardType vNetData = new CG_RewardType();
        vNetData.Type = 10;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// Server-reply handler: releases the click lock, sets the first-purchase button label to
    /// string 2003232 and asks for a full red-point recheck.
    /// </summary>
    private void UpdateFirstBtn()
    {
        m_bIsRet = true;
        m_FirstBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003232);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    private void UpdateFirstGift()
    {
        m_bIsRet = true;

        // Shows the button's IsSelect child and marks every gift under m_FirstGiftParent as done,
        // one SignGiftItem per child.
        m_FirstBtn.transform.Find("IsSelect").gameObject.SetActive(true);
        Transform parent = m_FirstGiftParent.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            SignGiftItem m_Item = CheckAndAddComp<SignGiftItem>(child.gameObject);
            m_Item.SetDone();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    private void UpdateFirstPuchGiftList()
    {
        // Every first-purchase gift reads row 300 of FB_OperationActivityGift. If that row is
        // missing, the error is logged and the list is left unchanged, and the click lock stays
        // set.
        FB_OperationActivityGift vData = FB_OperationActivityGiftProvider.Instance.GetDataById(300);
        if (vData == null)
        {
            LogModule.ErrorLog("FB_OperationActivityGift 表裏 原ID為 300 的首充獎勵數據被篡改");
            return;
        }
        Transform parent = m_FirstGiftParent.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            SignGiftItem m_Item = CheckAndAddComp<SignGiftItem>(child.gameObject);
            // Child i of the gift parent shows entry i of the row's gift ID and count lists, so
            // the number of children should not exceed the number of entries in the row.
            m_Item.InitItem_Common(vData.GetGiftIDList(i), vData.GetGiftNumList(i));
            UIEventListener.Get(child.gameObject).onClick = FitstGiftBtnOnClick;
        }
        // The button label is chosen from the first-purchase mission value: string 2003232 when
        // the value is above 0, string 2010712 otherwise.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_FirstPuch_Get) > 0)
        {
            m_FirstBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003232);
        }
        else
        {
            m_FirstBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2010712);
        }
        m_bIsRet = true;
    }

    /// <summary>
    /// 首充礼品点击
    /// </summary>
    /// <param name="vObj"></param>
    private void FitstGiftBtnOnClick(GameObject vObj)
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        SignGiftItem m_Item = CheckAndAddComp<SignGiftItem>(vObj);
        // Builds a temporary item with the clicked gift's ItemId and ItemGuid -1.
        Games.Item.CItem ActItem = new Games.Item.CItem();
        ActItem.ItemId = m_Item.ItemId;
        ActItem.ItemGuid = -1;

        // Converts the gift's world position into UIRoot-local space, then moves it by half the
        // widget's width and height. That is the widget's top-left corner when its pivot is
        // centred.
        Vector3 worldPos = UIRoot.list[0].transform.InverseTransformPoint(m_Item.MySelf.transform.position);
        worldPos.x -= m_Item.MySelf.GetComponent<UIWidget>().width / 2;
        worldPos.y += m_Item.MySelf.GetComponent<UIWidget>().height / 2;
    }

    /// <summary>
    /// 向服务器领取玩家等级限制
    /// </summary>
    private void GetLevelLimit()
    {
        CG_OpenLevelGiftPanel_Ask vNetData = new CG_OpenLevelGiftPanel_Ask();
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// 收到服务器等级限制回复
    /// </summary>
    /// <param name="LevelLimit"></param>
    private void UpdateLevelPanel(List<int> LevelLimit)
    {
        if (!m_CommonPanel.activeSelf)
        {
            m_CommonPanel.SetActive(true);
            m_FirstPuchPanel.SetActive(false);
            m_FestivalPanel.SetActive(false);
            m_FindRewardPanel.SetActive(false);
        }

        #region 隐藏所有item
        List<Transform> childList = m_CommonGrid.GetChildList();
        for (int i = 0; i < childList.Count; i++)
        {
            // Hidden rows go back to the pool their template came from, chosen by name. This is
            // why level-tag rows are renamed "m_LevelTag" after NGUITools.GetChild creates them.
            if (childList[i].name == "m_LevelTag")
                NGUITools.HideChild(itemRoot03, childList[i].gameObject);
            else
                NGUITools.HideChild(itemRoot04, childList[i].gameObject);
        }
        #endregion
        List<FB_OperationActivityGift> m_ListActivityGift = GetCommonGiftList(1);
        if (m_ListActivityGift.Count > 0)
        {
            for (int i = 0; i < m_ListActivityGift.Count; i++)
            {
                GameObject SignGiftObj = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot03, m_LevelTag);
                SignGiftObj.name = "m_LevelTag";
                OperationLevelTag gift = CheckAndAddComp<OperationLevelTag>(SignGiftObj);
                gift.Init(m_ListActivityGift[i], i, LevelLimit[i]);
            }
        }
        m_CommonGrid.Reposition();
        m_CommonScrollView.ResetPosition();
        // Releases the lock taken by the level-up tab click before scrolling to the first pending
        // row.
        m_bIsRet = true;
        MoveScrollView();
    }

    /// <summary>
    /// 公共领取界面刷新
    /// </summary>
    /// <param name="nGiftType"></param>
    private void UpdateCommonGiftList(int nGiftType)
    {
        #region 隐藏所有item
        List<Transform> childList = m_CommonGrid.GetChildList();
        for (int i = 0; i < childList.Count; i++)
        {
            if (childList[i].name == "m_LevelTag")
                NGUITools.HideChild(itemRoot03, childList[i].gameObject);
            else
                NGUITools.HideChild(itemRoot04, childList[i].gameObject);
        }
        #endregion
        List<FB_OperationActivityGift> m_ListActivityGift = GetCommonGiftList(nGiftType);
        if (m_ListActivityGift.Count > 0)
        {
            if (nGiftType != (int)EOperationActivityType.ET_LevelUpGift)
            {
                // Row i receives the sum of Param over rows 0 to i-1. With Params 5, 10 and 15,
                // the rows get 0, 5 and 15.
                int param = 0;
                for (int i = 0; i < m_ListActivityGift.Count; i++)
                {
                    if (i != 0)
                        param += m_ListActivityGift[i - 1].Param;
                    GameObject itemObj = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot04, m_CommonGiftObj);
                    CommonGiftItem gift = CheckAndAddComp<CommonGiftItem>(itemObj);
                    gift.InitItem(m_ListActivityGift[i], i, param);
                }
            }
            else
            {
                for (int i = 0; i < m_ListActivityGift.Count; i++)
                {
                    GameObject SignGiftObj = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot03, m_LevelTag);
                    SignGiftObj.name = "m_LevelTag";
                    OperationLevelTag gift = CheckAndAddComp<OperationLevelTag>(SignGiftObj);
                    // The level-up branch takes its per-row limit from PlayerDataPool instead of a
                    // server reply.
                    gift.Init(m_ListActivityGift[i], i, GameManager.gameManager.PlayerDataPool.GetLvlGiftLimit(i));
                }
            }
        }
        m_CommonGrid.Reposition();
        m_CommonScrollView.ResetPosition();
        switch (nGiftType)
        {
            case (int)EOperationActivityType.ET_SevenSign:
                SetSevenDayDone();
                break;
            case (int)EOperationActivityType.ET_LevelUpGift:
                SetLevelUpDone();
                break;
            case (int)EOperationActivityType.ET_OnLineReward:
                UpdateOnLineGiftList();
                break;
            case (int)EOperationActivityType.ET_DayPayGift:
                UpdatePayGiftDone();
                break;
            case (int)EOperationActivityType.ET_DayConsumeGift:
                UpdateConsumeGiftDone();
                break;
        }
        MoveScrollView();
        m_bIsRet = true;
    }


    /// <summary>
    /// Scrolls the common list so that the first pending row sits at the top. A pending row is a
    /// CommonGiftItem that is not done, or a level tag whose m_CanOpen object is active.
    /// </summary>
    private void MoveScrollView()
    {
        UIPanel m_Panel = m_CommonScrollView.GetComponent<UIPanel>();
        Transform tempParent = m_CommonGrid.transform;
        int nCount = tempParent.childCount;
        int result = -1;
        for (int i = 0; i < nCount; i++)
        {
            CommonGiftItem m_Com = CheckAndAddComp<CommonGiftItem>(tempParent.GetChild(i).gameObject);
            OperationLevelTag m_BM = CheckAndAddComp<OperationLevelTag>(tempParent.GetChild(i).gameObject);
            if (m_Com == null)
            {
                if (m_BM != null)
                {
                    if (!m_BM.m_CanOpen.activeSelf)
                    {
                        continue;
                    }
                    else
                    {
                        result = i;
                        // Clamps the row so the last five rows stay in view. With 10 rows and the
                        // first pending row at 7, the list scrolls to row 5.
                        if (result > nCount - 5)
                            result = nCount - 5;
                        break;
                    }
                }
                else
                {
                    return;
                }

            }
            if (m_Com.IsDone()) continue;
            result = i;
            if (result > nCount - 5)
                result = nCount - 5;
            break;
        }
        // c is the number of rows from the target row down. The list scrolls only when a target
        // was found and those rows fill the panel's height. Moving the transform up by result rows
        // while shifting clipOffset by the same amount the other way keeps the clip window in
        // place.
        int c = nCount - result;
        if (c * m_CommonGrid.cellHeight >= m_Panel.height && result != -1)
        {
            m_CommonScrollView.transform.localPosition = new Vector3(0, result * m_CommonGrid.cellHeight, 0);
            m_Panel.clipOffset = new Vector2(0, -result * m_CommonGrid.cellHeight);
        }
    }


    /// <summary>
    /// 通过类型获取某一福利类型列表
    /// </summary>
    /// <param name="nGiftType"></param>
    /// <returns></returns>
    private List<FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
    {
        List<FB_OperationActivityGift> listSign = new List<FB_OperationActivityGift>();
        List<FB_OperationActivityGift> list = FB_OperationActivityGiftProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_OperationActivityGift data = list[i];
            if (nGiftType == data.Type)
            {
                listSign.Add(data);
            }
        }
        return listSign;
    }

    /// <summary>
    /// Handler for the select-tag event: it simulates a click on every tab whose nSignType equals
    /// nIndex, so the click lock and sound apply as for a real click.
    /// </summary>
    public void SelectTag(int nIndex)
    {
        for (int i = 0; i < m_SignGrid.GetChildList().Count; i++)
        {

            if (ComponentFactory.Inst.GetComponent<SignTypeItem>(m_SignGrid.GetChildList()[i].gameObject).nSignType == nIndex)
            {
                SignTypeBtnOnClick(m_SignGrid.GetChildList()[i].gameObject);
            }
        }
    }

    /// <summary>
    /// 判断当前任务是否全部完成
    /// </summary>
    /// <param name="nNum"></param>
    private bool IsAllRewardDone(int nNum)
    {
        string str = Convert.ToString(nNum, 2);
        int size = str.Length;
        if (GetCommonGiftList((int)EOperationActivityType.ET_LevelUpGift).Count == size)
        {
            for (int i = 0; i < size; i++)
            {
                if (!BitOperator.GetBitFlag(nNum, i))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    #endregion


    #region 活动界面UI事件
    /// <summary>
    /// 等级礼包刷新
    /// </summary>
    private void SetLevelUpDone()
    {
        // Applies the level-up done bitmask to the common grid: the i-th child gets bit i. The
        // red-point events and the level-gift check then run so that badges elsewhere match.
        m_bIsRet = true;
        int nNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_LevelUp_Done);
        Transform parent = m_CommonGrid.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            OperationLevelTag vComp = CheckAndAddComp<OperationLevelTag>(parent.GetChild(i).gameObject);
            vComp.SetDone(BitOperator.GetBitFlag(nNum, i), true);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckLevelGift();
    }

    /// <summary>
    /// 每日付费礼包领取
    /// </summary>
    private void UpdatePayGiftDone()
    {
        // Applies the daily pay-gift claimed bitmask to the common grid rows, child i taking bit
        // i, then refreshes the red points.
        m_bIsRet = true;
        int nNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mess_DayPayGift_Get);
        Transform parent = m_CommonGrid.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            CommonGiftItem vComp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(i).gameObject);
            vComp.SetDone(BitOperator.GetBitFlag(nNum, i));
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    private void UpdateConsumeGiftDone()
    {
        // Same as UpdatePayGiftDone, but reads the daily consume-gift claimed bitmask.
        m_bIsRet = true;
        int nNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mess_DayConsumeGift_Get);
        Transform parent = m_CommonGrid.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            CommonGiftItem vComp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(i).gameObject);
            vComp.SetDone(BitOperator.GetBitFlag(nNum, i));
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    /// <summary>
    /// 在线领取
    /// </summary>
    private void SetOnLineDone()
    {
        m_bIsRet = true;
        int nNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mission_OnLineReward);


        int index = 0;
        int param = 0;
        Transform parent = m_CommonGrid.transform;

        for (int i = 0; i < 10; i++)
        {
            CommonGiftItem vComp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(i).gameObject);
            if (BitOperator.GetBitFlag(nNum, i))
            {
                if (vComp == null) continue;
                vComp.SetDone(true, true);
                index = i;
            }
            else
            {
                if (vComp == null) continue;

                // Available online seconds: server milliseconds divided by 1000, minus the
                // creation time in ticks divided by 10,000,000 (ticks per second), minus the
                // stored online-time mission value.
                int IsCanGetTime = (int)(ServerTimeHelper.CurServerTime / 1000 - GameManager.gameManager.PlayerDataPool.CreateTime / 10000000 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mission_OnLineTime));
                // A row becomes claimable once its own Param plus every earlier row's Param fits
                // in that time. With Params 60 and 120, the thresholds are 60 and 180.
                if (vComp.m_Data.Param + param <= IsCanGetTime)
                {
                    index = i;
                    vComp.SetDone(false, true);
                }

            }
            param = param + vComp.m_Data.Param;
        }

        // index is the last claimed or claimable row. If it is not the tenth row, the next row
        // runs its countdown; if nothing was marked, that is row 1.
        if (index < 9)
        {
            CommonGiftItem nextComp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(index + 1).gameObject);
            nextComp.StartCountDown();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    /// <summary>
    /// Builds the initial online-reward states. Claimed rows are shown done. Unclaimed rows get an
    /// active button while the cumulative Param fits the available time, and the first row that
    /// does not fit starts its countdown. b then stops any later row from being checked.
    /// </summary>
    private void UpdateOnLineGiftList()
    {
        int nNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mission_OnLineReward);
        bool b = false;
        int param = 0;
        Transform parent = m_CommonGrid.transform;

        for (int i = 0; i < 10; i++)
        {
            CommonGiftItem vComp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(i).gameObject);
            if (vComp != null)
            {
                if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mission_OnLineReward), i))
                {
                    vComp.SetDoneBtnTrue();
                    vComp.SetDone(true, true);
                }
                else
                {
                    if (!b)
                    {
                        CommonGiftItem Comp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(i).gameObject);
                        if (Comp == null) continue;

                        int IsCanGetTime = (int)(ServerTimeHelper.CurServerTime / 1000 - GameManager.gameManager.PlayerDataPool.CreateTime / 10000000 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Mission_OnLineTime));
                        if (Comp.m_Data.Param + param <= IsCanGetTime)
                        {
                            vComp.SetDoneBtnTrue();
                        }
                        else
                        {
                            vComp.StartCountDown();
                            b = true;
                        }
                    }
                }

                param = param + vComp.m_Data.Param;
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    /// <summary>
    /// 七天领取
    /// </summary>
    public void SetSevenDayDone()
    {
        m_bIsRet = true;
        int isCanGetTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_SevenDay_Time) % 100;             //扇区1


        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Keeps the last six digits of yyyymmdd, so the comparison is on yymmdd to match the
        // stored date.
        int currentTime = (nowTime.Year * 10000 + nowTime.Month * 100 + nowTime.Day) % 1000000;                                             //当前时间
        int missionTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_SevenDay_Time) / 100;    //数据库记录时间（high）
        if (currentTime > missionTime && missionTime > 0)
        {
            isCanGetTime++;
        }

        if (isCanGetTime > 7)
        {
            isCanGetTime = 7;
        }
        Transform parent = m_CommonGrid.transform;

        // Needs the grid to hold at least as many children as the count, which is at most 7.
        for (int i = 0; i < isCanGetTime; i++)
        {
            CommonGiftItem vComp = CheckAndAddComp<CommonGiftItem>(parent.GetChild(i).gameObject);
            int nDone = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_SevenDayGift_Min);    //扇区2
            vComp.SetDoneBtnTrue();
            vComp.SetDone(BitOperator.GetBitFlag(nDone, i), true);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }
    #endregion

    public void HelpBtnOnClick()
    {
        // The help text stores line breaks as a literal backslash-n, which is turned into real
        // newlines before display.
        HelpTipsUI.OpenWaitBox(
            StrDictionary.GetClientDictionaryString(8707).Replace("\\n", "\n"),
                StrDictionary.GetClientDictionaryString(8706),
                NGUIText.Alignment.Left,
                0);

    }

    /// <summary>
    /// 关闭活动界面
    /// </summary>
    public void CloseUIBtnOnClick()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        // Requests a red-point recheck before the window closes, so badges reflect whatever was
        // claimed here.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        UIManager.CloseUI(Shark.EViewType.ViewActivity);
    }

    /// <summary>
    /// 点击首充按钮
    /// </summary>
    public void FirstPuchBtnOnClick()
    {
        //播放音效        
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // Sends reward request Type 6 when the first-purchase mission value is 0 and Type 7
        // otherwise. The label refresh is left to the server's reply events.
        CG_RewardType vNetData = new CG_RewardType();
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ID_Sign_FirstPuch_Get) == 0)
        {
            vNetData.Type = 6;
        }
        else
        {
            vNetData.Type = 7;
            DeleteRedPoint();//领取最后一个奖品隐藏红点
        }
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// Clears the red point on every tab whose gift type is the first-purchase kind, leaving other
    /// tabs untouched.
    /// </summary>
    private void DeleteRedPoint()
    {
        Transform parent = m_SignGrid.transform;
        if (parent.childCount > 0)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                SignTypeItem vComp = ComponentFactory.Inst.GetComponent<SignTypeItem>(parent.GetChild(i).gameObject);
                if (vComp.TypeData.GiftType == (int)EOperationActivityType.ET_FirstPuchGift)
                {
                    vComp.SetRedPointFalse();
                }
            }
        }
    }
}
