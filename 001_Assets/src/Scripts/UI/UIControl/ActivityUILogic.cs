/*
 * Runs the activity window: it builds a row of activity-type tabs from the type table, and for the
 * selected tab it sorts that type's activities into sections that are laid out as pooled items in
 * a two-column scroll grid. The sections are can-join, permanent, not-open-today, done, not-open
 * and level-gated. UpdateDataList fills the six shared section lists and then calls
 * UpdateActivityItemList to draw them, so the lists only hold meaning for the tab that was built
 * last. Clicking an item stores its table row in the player data pool and opens the detail window,
 * and a pending JumpToActivityId makes OnShow switch tab and scroll to that item after a short
 * delay. The point bar and the reward chests read packed mission values: the high digits are a
 * refresh-time stamp and the low digits a count or state. Clicking a chest either sends a claim
 * message to the server or shows an item tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using hotfix.FB;

using UnityEngine;
using UnityToolbag;
using Shark;

/// <summary>
/// Awake builds the view and then calls OnEnable and Start itself, so event registration and the
/// first list build happen during Awake.
/// </summary>
public class ActivityUILogic : ComponentBase
{
    /// <summary>
    /// Scroll view that holds the row of activity-type tabs.
    /// </summary>
    private UIScrollView m_ActivityScrollView;

    /// <summary>
    /// Grid for the type tabs; m_ActivityTypeObj is the template cloned for each tab.
    /// </summary>
    private UIGrid m_ActivityTypeGrid;
    private GameObject m_ActivityTypeObj;

    /// <summary>
    /// Scroll view, grid and template for the activity items on the right; items come from the
    /// "ActivityItem" pool.
    /// </summary>
    private UIScrollView m_ItemScrollView;
    private UIGrid m_ActivityItemGrid;
    private Transform m_ActivityItemGridTran;
    private GameObject m_ActivityItemObj;


    /// <summary>
    /// Section lists for the current tab. UpdateActivityItemList draws them in this order: can
    /// join, permanent, today-not-open, done, not-open, then vShowNoOpendList.
    /// </summary>
    private List<Shark.FB_ActivityBase> vCanJionList = new List<Shark.FB_ActivityBase>();
    private List<Shark.FB_ActivityBase> vPermanentList = new List<Shark.FB_ActivityBase>();
    private List<Shark.FB_ActivityBase> vNoOpenList = new List<Shark.FB_ActivityBase>();
    private List<Shark.FB_ActivityBase> vDoneList = new List<Shark.FB_ActivityBase>();
    /// <summary>
    /// Filled as a side effect of GetFiltDataList, from the level-gated branch that runs while the
    /// data for a tab is gathered.
    /// </summary>
    private List<Shark.FB_ActivityBase> vShowNoOpendList = new List<Shark.FB_ActivityBase>();
    /// <summary>
    /// Drawn only when the cached tab is the time-limited type.
    /// </summary>
    private List<Shark.FB_ActivityBase> vTodayNoOpenList = new List<Shark.FB_ActivityBase>();

    private GameObject m_RightList;
    private GameObject m_RightDown;

    private UISprite m_ActivityPercent;
    private UISprite m_SpriteBar;
    private GameObject m_GiftParent;
    private UILabel m_ActivityLabel;
    private GameObject m_ActivityEffect;
    /// <summary>
    /// Material of the sorting-layer renderer, driven with the point percentage. Because it is the
    /// renderer's sharedMaterial, setting a value changes every renderer that uses it.
    /// </summary>
    private Material m_ActivityMat;
    private UILabel m_lblOCTime;
    private UISprite m_AddTimeBtn;
    private GameObject m_WeekInfo_1;
    private GameObject m_WeekInfo_2;

    private GameObject m_AvatarRedPoint;

    private GameObject m_commonEffectPrefab;

    /// <summary>
    /// Current activity points, the value modulo 1000 of the packed mission value. Chest clicks and
    /// chest effects compare it with each reward's RewardPoint.
    /// </summary>
    private int m_ActivityValue;
    /// <summary>
    /// Item that currently shows the selected highlight; it is moved whenever another item is
    /// selected.
    /// </summary>
    ActivityItem m_CurAcItem;
    /// <summary>
    /// Item from the latest click, compared with m_CurAcItem to decide whether the highlight has to
    /// move.
    /// </summary>
    ActivityItem m_SelectAcItem;
    private float m_Percent;
    int nStage;

    GameObject m_CommonItemPrefab;

    private UILabel m_TopTitle;

    /// <summary>
    /// Replaced in Awake with the result of Utils.GetBitNumOfItemShowTypeList.
    /// </summary>
    private int m_activityItemCtrlBitNum = 1048575;

    /// <summary>
    /// Values are compared both with type-table Ids and with the ActivityType field of activity
    /// rows, so each must match the configured number.
    /// </summary>
    enum EActivityType
    {
        Type_Daily = 1,

        Type_TimeLimit = 2,

        Type_Festival = 3,

        Type_NoOpen = 4,

        Type_Future = 5,

        Type_CopyScene = 6,

        Type_FindReward = 7,

        Type_CSQXuan = 9,

    }

    /// <summary>
    /// Id of the tab whose lists were built last, -1 before any build; UpdateActivityItemList reads
    /// it to decide whether the today-not-open section is shown.
    /// </summary>
    int m_CacheActivityType = -1;

    /// <summary>
    /// Binds widgets by fixed index into the attribute lists of the prefab, so reordering those
    /// lists on the prefab would bind the wrong objects; GameObject slots 12 to 15 are not read
    /// here.
    /// </summary>
    void InitAttr()
    {
        AttributeList tAttr = GetAttrList();

        this.m_ActivityScrollView = tAttr.m_lstGameObj[0].GetComponent<UIScrollView>();
        this.m_ActivityTypeGrid = tAttr.m_lstGameObj[1].GetComponent<UIGrid>();
        this.m_ActivityTypeObj = tAttr.m_lstGameObj[2];

        this.m_ItemScrollView = tAttr.m_lstGameObj[3].GetComponent<UIScrollView>();
        this.m_ActivityItemGrid = tAttr.m_lstGameObj[4].GetComponent<UIGrid>();
        this.m_ActivityItemGridTran = this.m_ActivityItemGrid.transform;
        this.m_ActivityItemObj = tAttr.m_lstGameObj[5];

        this.m_RightList = tAttr.m_lstGameObj[6];
        this.m_RightDown = tAttr.m_lstGameObj[7];
        this.m_GiftParent = tAttr.m_lstGameObj[8];
        this.m_WeekInfo_1 = tAttr.m_lstGameObj[9];
        this.m_WeekInfo_2 = tAttr.m_lstGameObj[10];
        this.m_AvatarRedPoint = tAttr.m_lstGameObj[11];

        this.m_commonEffectPrefab = tAttr.m_lstGameObj[16];


        // The material is looked up only when a SortingLayerExposed exists below slot 17;
        // otherwise m_ActivityMat stays null.
        var tSortLayer = tAttr.m_lstGameObj[17].GetComponentInChildren<SortingLayerExposed>();
        if (tSortLayer != null)
        {
            m_ActivityMat = tSortLayer.GetComponent<MeshRenderer>().sharedMaterial;
        }

        this.m_ActivityPercent = tAttr.m_lstSprite[0];
        this.m_SpriteBar = tAttr.m_lstSprite[1];
        this.m_AddTimeBtn = tAttr.m_lstSprite[2];

        this.m_ActivityLabel = tAttr.m_lstLabel[0];
        this.m_lblOCTime = tAttr.m_lstLabel[1];
        // Label 2 receives a fixed dictionary string once and is not kept as a field.
        tAttr.m_lstLabel[2].text = StrDictionary.GetClientDictionaryString(36102);
        this.m_TopTitle = tAttr.m_lstLabel[3];

        // Buttons 0 to 3 open the week plan, the OC shop, the avatar window and the step reward
        // window.
        tAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(ShowWeekPlanUI));
        tAttr.m_lstUIButton[1].onClick.Add(new EventDelegate(AddOCBtnOnClick));
        tAttr.m_lstUIButton[2].onClick.Add(new EventDelegate(ShowActivityAvatarUI));
        tAttr.m_lstUIButton[3].onClick.Add(new EventDelegate(StepRewardBtnOnClick));
    }

    /// <summary>
    /// Order matters here: widgets are bound first, the list must exist before
    /// UpdateActivityTypeList adds tabs to it, and OnEnable, which calls OnShow, needs the tabs in
    /// place.
    /// </summary>
    public override void Awake()
    {
        this.InitAttr();

        m_activityItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1801);
        m_CommonItemPrefab = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Small);

        // Created once; UpdateActivityTypeList only adds to it, and InitActivityItemList and
        // JumpTarget pick tabs from it by index 0 and 1.
        ActivityTypeList = new List<ActivityTypeItem>();

        UpdateActivityTypeList();
        UpdateActivityNum();

        // Called directly so that registration and the first list build run within Awake.
        this.OnEnable();
        this.Start();
    }
    protected void Start()
    {
        UpdateOCTime();
    }

    /// <summary>
    /// Refreshes the avatar red point, subscribes the six handlers that OnDisable removes with the
    /// same signatures, and then shows the default or the requested list.
    /// </summary>
    public override void OnEnable()
    {
        CheckAvatarRedPoint();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateActivityNum);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ReceiveFuLiDaTingReward, UpdateActivityNum);
        // Uses the two-int form, so InitActivityItemList takes a second int even though it builds
        // the list from the first one only.
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_InitActivityItemList, InitActivityItemList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOCTime, UpdateOCTime);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AfterAvatarLevelUp, AfterAvatarLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateActivityRedPoint, UpdateActivityTypeListRedpoint);

        OnShow();
    }

    /// <summary>
    /// Every subscription made in OnEnable is removed with the matching signature.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateActivityNum);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ReceiveFuLiDaTingReward, UpdateActivityNum);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_InitActivityItemList, InitActivityItemList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOCTime, UpdateOCTime);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AfterAvatarLevelUp, AfterAvatarLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateActivityRedPoint, UpdateActivityTypeListRedpoint);

        // Clears any pending jump so that reopening the window starts on the daily tab.
        GameManager.gameManager.PlayerDataPool.JumpToActivityId = -1;
    }

    /// <summary>
    /// Returns pooled ActivityItem children of the item grid to the pool under the "ActivityItem"
    /// key before destruction.
    /// </summary>
    public override void OnPreDestroy()
    {
        base.OnPreDestroy();

        if (null != m_ActivityItemGridTran)
        {
            GameObjPool.Instance.PutAllChild<ActivityItem>("ActivityItem", m_ActivityItemGridTran);
        }
    }

    /// <summary>
    /// Unsubscribes through OnDisable so no handler outlives the component.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// A JumpToActivityId of 0 or more means another window asked to focus one activity; otherwise
    /// the daily tab is built.
    /// </summary>
    public void OnShow()
    {
        var jumpActivityId = GameManager.gameManager.PlayerDataPool.JumpToActivityId;
        if (jumpActivityId >= 0)
        {
            JumpTargetActivity(jumpActivityId);
            // Cleared right away, before the coroutine runs. When JumpTarget later calls
            // InitActivityItemList, that method therefore sees no jump and selects tab 0 before
            // JumpTarget picks the tab it needs.
            GameManager.gameManager.PlayerDataPool.JumpToActivityId = -1;
        }
        else
        {
            InitActivityItemList((int)EActivityType.Type_Daily);
        }
    }

    private void JumpTargetActivity(int nActivityID)
    {
        // Started through the shared coroutine runner, not through this component.
        StartCoroutineManager.inst.StartCoroutine(JumpTarget(nActivityID));
    }

    /// <summary>
    /// Waits 0.1 seconds, rebuilds the daily or time-limited list to match the activity's type,
    /// highlights the matching tab, then finds the item in the grid and scrolls to it.
    /// </summary>
    IEnumerator JumpTarget(int nActivityID)
    {
        yield return new WaitForSeconds(0.1f);

        var tActiveData = Shark.FB_ActivityBaseProvider.Instance.GetDataById(nActivityID);
        if (tActiveData != null)
        {
            // Only the daily and time-limited types rebuild the list and choose a tab; for any
            // other type the search below runs over the items already in the grid.
            switch (tActiveData.ActivityType)
            {
                case (int)EActivityType.Type_Daily:
                    this.InitActivityItemList((int)EActivityType.Type_Daily);
                    for (var j = 0; j < ActivityTypeList.Count; j++)
                    {
                        ActivityTypeList[j].SetSelectFalse();
                    }
                    ActivityTypeList[0].SetSelectTrue();
                    break;
                case (int)EActivityType.Type_TimeLimit:
                    this.InitActivityItemList((int)EActivityType.Type_TimeLimit);
                    for (var j = 0; j < ActivityTypeList.Count; j++)
                    {
                        ActivityTypeList[j].SetSelectFalse();
                    }
                    ActivityTypeList[1].SetSelectTrue();
                    break;
            }

            // Searches the grid children in display order. The previous highlight is cleared on
            // each pass, and the loop stops at the first item whose Id matches. When nothing
            // matches, nPos stays 0 and the view scrolls to the first row.
            int nPos = 0;
            for (int i = 0; i < m_ActivityItemGridTran.childCount; i++)
            {
                var tItemGo = m_ActivityItemGridTran.GetChild(i).gameObject;
                var tItem = ComponentFactory.Inst.GetComponent<ActivityItem>(tItemGo);

                if (m_CurAcItem != null)
                    m_CurAcItem.SetSelectFalse();

                if (tItem.Id == nActivityID)
                {
                    tItem.SetSelectTrue();
                    m_CurAcItem = tItem;
                    nPos = i;
                    break;
                }
            }

            // MoveScrollView expects a 1-based position, so index 4 becomes 5.
            MoveScrollView(nPos + 1);
        }
    }
    /// <summary>
    /// Treats the grid as two items per row and computes the row as nIndex divided by 2, rounded
    /// up. For example, 5 gives row 3 and 8 gives row 4.
    /// </summary>
    void MoveScrollView(int nIndex)
    {
        int tRow = 0;
        if (nIndex % 2 == 0)
        {
            tRow = nIndex / 2;
        }
        else
        {
            tRow = nIndex / 2 + 1;
        }

        //计算活动滚动条的位移
        UIPanel tPanel = m_ItemScrollView.GetComponent<UIPanel>();
        // If the rows up to the target fit inside the panel, the view is simply reset to the top.
        // With cellHeight 120 and panel height 400, row 3 needs 360, which fits.
        if (tRow * m_ActivityItemGrid.cellHeight < tPanel.height)
        {
            m_ActivityItemGrid.Reposition();
            m_ItemScrollView.ResetPosition();
        }
        else
        {
            // Scrolls just far enough to bring the target row into view. With row 4, cellHeight
            // 120, panel height 400 and softness 10, the offset is 480 - 400 + 10 = 90.
            float offset = tRow * m_ActivityItemGrid.cellHeight - tPanel.height + tPanel.clipSoftness.y;
            SpringPanel.Begin(m_ItemScrollView.gameObject, new Vector3(0, offset, 0), 1000);
        }

    }

    /// <summary>
    /// Returns the tab rows in table order. The future tab is kept only when it has at least one
    /// activity, and the festival tab only when its filtered list is not empty; every other type is
    /// always kept.
    /// </summary>
    private List<Shark.FB_ActivityType> GetActivityTypeList()
    {
        var tList = Shark.FB_ActivityTypeProvider.Instance.ListData;

        var tShowList = new List<Shark.FB_ActivityType>();
        for (var i = 0; i < tList.Count; i++)
        {
            var tData = tList[i];
            if (tData.Id == (int)EActivityType.Type_Future)
            {
                if (CheckFutureActivity() > 0)
                {
                    tShowList.Add(tData);
                }
            }
            else if (tData.Id == (int)EActivityType.Type_Festival)
            {
                if (CheckFestivalActivity(tData) > 0)
                {
                    tShowList.Add(tData);
                }
            }
            else
            {
                tShowList.Add(tData);
            }
        }

        return tShowList;
    }

    /// <summary>
    /// Number of activities the future tab would list; GetActivityTypeList uses it only as a test
    /// for more than zero.
    /// </summary>
    private int CheckFutureActivity()
    {
        var tNoOpenList = GetFutureActivityList();
        return tNoOpenList.Count;
    }

    /// <summary>
    /// Collects rows for the future tab by scanning every activity and keeping those for which
    /// ActivityUtils.ActivityLimit(data, false) returns false. Ids 50 and 63, ActivityType -1 and
    /// the CSQXuan type are always excluded.
    /// </summary>
    private List<Shark.FB_ActivityBase> GetFutureActivityList()
    {
        var tNoOpenList = new List<Shark.FB_ActivityBase>();

        var tDataList = Shark.FB_ActivityBaseProvider.Instance.ListData;
        var tAvatarLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        for (var i = 0; i < tDataList.Count; i++)
        {
            Shark.FB_ActivityBase tData = tDataList[i];
            if (tData.ID != 50 && tData.ID != 63 && tData.ActivityType != -1
                && tData.ActivityType != (int)EActivityType.Type_CSQXuan && !ActivityUtils.ActivityLimit(tData, false))
            {
                tNoOpenList.Add(tData);
            }
        }

        // Ascending by SortWeight through subtraction; for example, weights 3 and 10 give -7, so 3
        // comes first.
        tNoOpenList.Sort((x, y) =>
        {
            return x.SortWeight - y.SortWeight;
        });

        return tNoOpenList;
    }


    /// <summary>
    /// Counts the festival activities that pass GetFiltDataList, which applies the same rules the
    /// festival list uses.
    /// </summary>
    private int CheckFestivalActivity(Shark.FB_ActivityType vTypeDate)
    {
        var tTempIdList = hotfix.FB.FBTools.GetListInt(vTypeDate.GetActiveIDList, vTypeDate.ActiveIDListLength);
        var tList = GetFiltDataList(tTempIdList, (int)EActivityType.Type_Festival);
        return tList.Count;
    }

    /// <summary>
    /// Recomputes each tab's red point from the same filtered data that would build its list. The
    /// result of GetActivityTypeList is only checked for being non-empty.
    /// </summary>
    private void UpdateActivityTypeListRedpoint()
    {
        var tData = GetActivityTypeList();
        if (tData != null && tData.Count > 0)
        {
            for (var i = 0; i < ActivityTypeList.Count; i++)
            {
                var tItem = ActivityTypeList[i];
                var tTempData = new List<Shark.FB_ActivityBase>();
                if (tItem.ActivityTypeData != null)
                {
                    tTempData = GetTempDataList(tItem.ActivityTypeData);
                }
                tItem.InitRedPoint(tTempData);
            }
        }

    }

    /// <summary>
    /// One entry per created tab in grid order, filled by UpdateActivityTypeList and never cleared.
    /// </summary>
    List<ActivityTypeItem> ActivityTypeList;

    /// <summary>
    /// Builds one tab per visible type, attaches its red point, and sends clicks on the copy-scene
    /// tab to CopySceneItemBtnOnClick and every other tab to ActivityTypeBtnOnClick.
    /// </summary>
    void UpdateActivityTypeList()
    {
        // Removes the old tab objects before cloning new ones from m_ActivityTypeObj.
        NGUITools.DestroyChildren(m_ActivityTypeGrid.transform);

        var tShowList = GetActivityTypeList();
        if (tShowList != null && tShowList.Count > 0)
        {
            for (var i = 0; i < tShowList.Count; i++)
            {
                GameObject itemGo = NGUITools.AddChild(m_ActivityTypeGrid.gameObject, m_ActivityTypeObj);

                // CheckAndAddComp returns the ActivityTypeItem for the new object, adding it if
                // needed; the Contains test keeps one list entry per component.
                ActivityTypeItem tItem = this.CheckAndAddComp<ActivityTypeItem>(itemGo);
                if (!ActivityTypeList.Contains(tItem))
                {
                    ActivityTypeList.Add(tItem);
                }
                tItem.InitItem(tShowList[i]);

                // GetTempDataList returns null for types other than daily, festival, time-limited
                // and future, and that value goes to InitRedPoint as is.
                var tTempData = GetTempDataList(tShowList[i]);
                tItem.InitRedPoint(tTempData);
                var tData = tShowList[i];

                if (tData.Id != (int)EActivityType.Type_CopyScene)
                {
                    UIEventListener.Get(itemGo).onClick = ActivityTypeBtnOnClick;
                }
                else
                {
                    UIEventListener.Get(itemGo).onClick = CopySceneItemBtnOnClick;
                }

            }
        }
        m_ActivityTypeGrid.Reposition();
        m_ActivityScrollView.ResetPosition();
        m_TopTitle.text = StrDictionary.GetClientDictionaryString(2040411);
        // Moves the title right by 146 units for each tab from wherever it stands now. With 4
        // tabs, one call adds 584 on x.
        m_TopTitle.transform.localPosition = m_TopTitle.transform.localPosition + new Vector3(146 * tShowList.Count, 0, 0);
    }

    /// <summary>
    /// Handles a click on an activity item: stores its table row as SelectActivityItem, moves the
    /// highlight when a different item was clicked, then opens the detail window. If the Id has no
    /// table row, the method returns before opening anything.
    /// </summary>
    public void ShowBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        m_SelectAcItem = ComponentFactory.Inst.GetComponent<ActivityItem>(go);

        var tData = Shark.FB_ActivityBaseProvider.Instance.GetDataById(m_SelectAcItem.Id);
        if (tData == null)
            return;

        GameManager.gameManager.PlayerDataPool.SelectActivityItem = tData;

        // Switches the highlight only on a new item, so clicking the highlighted item again just
        // reopens the details.
        if (m_CurAcItem != m_SelectAcItem)
        {
            var tData1 = Shark.FB_ActivityBaseProvider.Instance.GetDataById(m_SelectAcItem.Id);
            if (tData1 == null)
                return;
            GameManager.gameManager.PlayerDataPool.SelectActivityItem = tData1;
            m_SelectAcItem.SetSelectTrue();
            if (m_CurAcItem != null)
                m_CurAcItem.SetSelectFalse();
            m_CurAcItem = m_SelectAcItem;
        }

        UIManager.ShowUI(UIInfo.ActivityItemDetailUI);
    }


    /// <summary>
    /// Same tab handling as ActivityTypeBtnOnClick, but the list is built by UpdateCopySceneList,
    /// and m_CacheActivityType and m_CurAcItem are left untouched.
    /// </summary>
    void CopySceneItemBtnOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        m_RightList.SetActive(true);
        m_RightDown.SetActive(true);
        m_WeekInfo_1.SetActive(true);
        m_WeekInfo_2.SetActive(true);

        for (var i = 0; i < ActivityTypeList.Count; i++)
        {
            ActivityTypeList[i].SetSelectFalse();
        }
        var tItem = ComponentFactory.Inst.GetComponent<ActivityTypeItem>(vGo);

        tItem.SetSelectTrue();
        var tData = tItem.ActivityTypeData;
        UpdateCopySceneList(tData);
    }

    /// <summary>
    /// Lists every activity id configured on the type row without the time, level or state filters
    /// of the other tabs. Ids with no table row are skipped, and the rest are sorted by SortWeight.
    /// </summary>
    void UpdateCopySceneList(Shark.FB_ActivityType vData)
    {
        var tList = hotfix.FB.FBTools.GetListInt(vData.GetActiveIDList, vData.ActiveIDListLength);
        var tDataList = new List<Shark.FB_ActivityBase>();
        for (var j = 0; j < tList.Count; j++)
        {
            var tActivityData = Shark.FB_ActivityBaseProvider.Instance.GetDataById(tList[j]);
            if (tActivityData != null) tDataList.Add(tActivityData);
        }

        tDataList.Sort((x, y) =>
        {
            return x.SortWeight - y.SortWeight;
        });

        // Clears the grid with NGUITools.DestroyChildren, not with the pool return that
        // UpdateActivityItemList uses.
        NGUITools.DestroyChildren(m_ActivityItemGrid.transform);
        for (var j = 0; j < tDataList.Count; j++)
        {
            var tItem = GameObjPool.Instance.AddChild<ActivityItem>("ActivityItem", m_ActivityItemGrid.transform, objPrefab: m_ActivityItemObj);
            // The state argument -1 matches none of the EActivityState values used elsewhere in
            // this class.
            tItem.InitItem(tDataList[j], -1);
            UIEventListener.Get(tItem.gameObject).onClick = ShowBtnOnClick;
        }
        m_ActivityItemGrid.Reposition();
        m_ItemScrollView.ResetPosition();
    }

    /// <summary>
    /// Returns rows that have a ShowType other than -1 but that ActivityCanShow rejects for the
    /// player's current level or realm.
    /// </summary>
    private List<Shark.FB_ActivityBase> GetShowNoOpenList()
    {
        var tNoOpenList = new List<Shark.FB_ActivityBase>();

        var tDataList = Shark.FB_ActivityBaseProvider.Instance.ListData;
        for (var i = 0; i < tDataList.Count; i++)
        {
            var tData = tDataList[i];
            if (tData.ShowType != -1)
            {
                if (!ActivityCanShow(tData))
                {
                    tNoOpenList.Add(tData);
                }
            }
        }

        return tNoOpenList;
    }


    /// <summary>
    /// Event and OnShow entry point: builds the lists for a type id and resets the tab highlight.
    /// The type row must exist, because its Id is read straight away.
    /// </summary>
    void InitActivityItemList(int nTypeID, int ActivityItemId = -1)
    {
        //左侧数据
        m_SelectAcItem = null;
        var tTypeData = Shark.FB_ActivityTypeProvider.Instance.GetDataById(nTypeID);
        // Cached before UpdateDataList, because UpdateActivityItemList reads it to decide whether
        // the today-not-open section is drawn.
        m_CacheActivityType = tTypeData.Id;
        UpdateDataList(tTypeData);

        for (var i = 0; i < ActivityTypeList.Count; i++)
        {
            ActivityTypeList[i].SetSelectFalse();
        }

        // During a jump the tab highlight is left to the jump code; otherwise tab 0 is marked,
        // whatever type was built.
        if (GameManager.gameManager.PlayerDataPool.JumpToActivityId < 0)
        {
            ActivityTypeList[0].SetSelectTrue();
        }
    }


    /// <summary>
    /// Tab click: shows the right-hand panels, moves the tab highlight to the clicked tab, forgets
    /// the current item and rebuilds the lists for that type.
    /// </summary>
    void ActivityTypeBtnOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        m_RightList.SetActive(true);
        m_RightDown.SetActive(true);
        m_WeekInfo_1.SetActive(true);
        m_WeekInfo_2.SetActive(true);

        for (var i = 0; i < ActivityTypeList.Count; i++)
        {
            ActivityTypeList[i].SetSelectFalse();
        }
        var tItem = ComponentFactory.Inst.GetComponent<ActivityTypeItem>(vGo);

        tItem.SetSelectTrue();
        var tData = tItem.ActivityTypeData;
        // Cleared because the old item object goes back to the pool during the rebuild.
        this.m_CurAcItem = null;
        m_CacheActivityType = tData.Id;
        UpdateDataList(tData);
    }

    /// <summary>
    /// Returns all current items to the pool, then adds one item per entry, section by section in
    /// the fixed order. It highlights the first child and stores its data as SelectActivityItem.
    /// </summary>
    void UpdateActivityItemList()
    {
        // The null-conditional passes a null parent when the grid is missing instead of throwing
        // here.
        GameObjPool.Instance.PutAllChild<ActivityItem>("ActivityItem", m_ActivityItemGrid?.transform);

        //未开启的放下面
        if (vCanJionList.Count > 0)
        {
            vCanJionList.Sort((x, y) =>
            {
                return x.SortWeight - y.SortWeight;
            });

            for (var i = 0; i < vCanJionList.Count; i++)
            {
                InitItem(vCanJionList[i], (int)ActivityItem.EActivityState.CANCALL);
            }
        }
        if (vPermanentList.Count > 0)
        {
            vPermanentList.Sort((x, y) =>
            {
                return x.SortWeight - y.SortWeight;
            });

            for (var i = 0; i < vPermanentList.Count; i++)
            {
                InitItem(vPermanentList[i], (int)ActivityItem.EActivityState.PERMANENT);
            }
        }

        //今日未开启活动
        if (m_CacheActivityType == (int)EActivityType.Type_TimeLimit && vTodayNoOpenList.Count > 0)
        {
            // These items are fetched unparented so they can be sorted by the SortTime that
            // InitItem sets, before being placed in the grid.
            var tTempList = new List<ActivityItem>();
            for (var i = 0; i < vTodayNoOpenList.Count; i++)
            {
                var tItem = GameObjPool.Instance.Get<ActivityItem>("ActivityItem");
                tItem.InitItem(vTodayNoOpenList[i], (int)ActivityItem.EActivityState.NOOPENED);
                UIEventListener.Get(tItem.gameObject).onClick = ShowBtnOnClick;
                tTempList.Add(tItem);
            }
            // Ascending SortTime; for example, 1200 comes before 1800 because 1200 - 1800 is
            // negative.
            tTempList.Sort((x, y) =>
            {
                return x.SortTime - y.SortTime;
            });

            for (var i = 0; i < tTempList.Count; i++)
            {
                GameObject vItem = tTempList[i].gameObject;
                // Attached in sorted order and given the grid's layer so they are drawn and laid
                // out with the other items; this section therefore follows the permanent section.
                vItem.SetParent(m_ActivityItemGrid.gameObject, true);
                vItem.layer = m_ActivityItemGrid.gameObject.layer;
            }
        }

        if (vDoneList.Count > 0)
        {
            vDoneList.Sort((x, y) =>
            {
                return x.SortWeight - y.SortWeight;
            });

            for (var i = 0; i < vDoneList.Count; i++)
            {
                InitItem(vDoneList[i], (int)ActivityItem.EActivityState.DONE);
            }
        }

        if (vNoOpenList.Count > 0)
        {
            // Sorted by join limit type first and then by limit value, not by SortWeight like the
            // other sections.
            vNoOpenList.Sort(NoOpenActivityCompare);

            for (var i = 0; i < vNoOpenList.Count; i++)
            {
                InitItem(vNoOpenList[i], (int)ActivityItem.EActivityState.NOOPENED);
            }
        }

        if (vShowNoOpendList.Count > 0)
        {
            vShowNoOpendList.Sort((x, y) =>
            {
                return x.SortWeight - y.SortWeight;
            });
            for (var i = 0; i < vShowNoOpendList.Count; i++)
            {
                var tData = vShowNoOpendList[i];
                // Rows with InitLogic of 7 or more are left out of this section.
                if(tData.InitLogic >= 7)
                {
                    continue;
                }
                ActivityItem tItem = GameObjPool.Instance.AddChild<ActivityItem>("ActivityItem", m_ActivityItemGrid.transform, objPrefab: m_ActivityItemObj);
                tItem.InitItem(tData, (int)ActivityItem.EActivityState.NOOPEN);
                UIEventListener.Get(tItem.gameObject).onClick = ShowBtnOnClick;
            }
        }

        // After a rebuild the first visible item becomes the selection, so the detail window
        // always has data when the grid is not empty.
        if (m_ActivityItemGridTran.childCount > 0)
        {
            var tChildGo = m_ActivityItemGridTran.GetChild(0).gameObject;
            var tCurItem = ComponentFactory.Inst.GetComponent<ActivityItem>(tChildGo);
            if (tCurItem != null)
            {
                m_CurAcItem = tCurItem;
                m_CurAcItem.SetSelectTrue();
                GameManager.gameManager.PlayerDataPool.SelectActivityItem = m_CurAcItem.ItemData;
            }
        }

        m_ActivityItemGrid.Reposition();
        m_ItemScrollView.ResetPosition();
    }

    /// <summary>
    /// Takes an item from the pool under the grid, fills it with a row and a state, and wires it to
    /// ShowBtnOnClick.
    /// </summary>
    void InitItem(Shark.FB_ActivityBase vData, int nType)
    {
        ActivityItem tItem = GameObjPool.Instance.AddChild<ActivityItem>("ActivityItem", m_ActivityItemGrid.transform, objPrefab: m_ActivityItemObj);
        tItem.InitItem(vData, nType);
        UIEventListener.Get(tItem.gameObject).onClick = ShowBtnOnClick;
    }

    /// <summary>
    /// Decides whether an activity's end times have passed. With a PrepareTime, only end time 0 is
    /// checked as a fixed time.
    /// </summary>
    bool CheckActivityIsPast(Shark.FB_ActivityBase vData)
    {
        if (vData.PrepareTime != -1)
        {
            if (Shark.TimeCheckHelp.Instance.IsTrigger_BeginTime(Shark.ETimeType.EFixedTime, vData.GetEndTimeList(0)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Without a PrepareTime, only slots where both the open and end time are set count,
            // each judged with the row's OpenTimeType.
            var tIsTrigger = new List<bool>();
            for (var i = 0; i < vData.OpenTimeListLength; i++)
            {
                if (vData.GetOpenTimeList(i) != -1 && vData.GetEndTimeList(i) != -1)
                {
                    if (Shark.TimeCheckHelp.Instance.IsTrigger_BeginTime((Shark.ETimeType)vData.OpenTimeType, vData.GetEndTimeList(i)))
                    {
                        tIsTrigger.Add(true);
                    }
                    else
                    {
                        tIsTrigger.Add(false);
                    }
                }
            }

            // tNum keeps the first slot that has not ended, so the activity counts as past only if
            // every counted slot has ended. For example, [true, false] returns false, and no
            // counted slot at all returns true.
            int tNum = -1;
            for (var i = 0; i < tIsTrigger.Count; i++)
            {
                if (!tIsTrigger[i])
                {
                    tNum = i;
                    break;
                }
            }

            if (tNum == -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Decides whether a row opens on the current server day.
    /// </summary>
    bool IsTodayActivity(Shark.FB_ActivityBase vData)
    {
        // The server time is multiplied by 10000 to form DateTime ticks. Sunday, which DayOfWeek
        // gives as 0, is mapped to 7, so Monday through Sunday become 1 to 7.
        var tTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        //不然判断的是今天的日期
        var tTodayVData = tTime.DayOfWeek == 0 ? 7 : (int)tTime.DayOfWeek;

        var tIsToday = false;

        // An always-open row counts for every day.
        if (vData.OpenTimeType == (int)ETimeType.EAlways)
        {
            tIsToday = true;
        }
        else
        {
            // For this type, the day is the open time divided by 10000 and is compared with the
            // server-open day count, not the weekday.
            if (vData.OpenTimeType == (int)ETimeType.EServerOpenThreeDay)
            {
                var tDay = (int)(vData.GetOpenTimeList(0) / 10000);
                int nOpenDays, nOpenHours;
                ActivityUtils.SeverOpenedThreeDay(out nOpenDays, out nOpenHours);
                if (nOpenDays == tDay)
                {
                    tIsToday = true;
                }
            }
            else
            {
                // Any set open time whose value divided by 10000 equals today's number makes this
                // true. For example, 31230 gives day 3, which is Wednesday in the 1 to 7 mapping.
                for (var j = 0; j < vData.OpenTimeListLength; j++)
                {
                    if (vData.GetOpenTimeList(j) != -1)
                    {
                        var tDay = (int)(vData.GetOpenTimeList(j) / 10000);
                        if (tTodayVData == tDay)
                        {
                            tIsToday = true;
                            break;
                        }
                    }
                }
            }
        }

        return tIsToday;
    }

    /// <summary>
    /// 未开启的活动
    /// </summary>
    /// <param name="vDataList">活动配置数据</param>
    /// <param name="vNoOpenList">未开启活动</param>
    /// <param name="vTodayNoOpenList">未开启的当日活动</param>
    public void GetNoOpenList(List<Shark.FB_ActivityBase> vDataList, ref List<Shark.FB_ActivityBase> vNoOpenList, ref List<Shark.FB_ActivityBase> vTodayNoOpenList)
    {
        // Splits the rows that CanInsertActivity accepts, id 50 excepted, between the two lists. A
        // time-limited row that opens today goes to vTodayNoOpenList, and anything else that is
        // not running goes to vNoOpenList. Neither list is cleared here.
        for (var i = 0; i < vDataList.Count; i++)
        {
            var tData = vDataList[i];
            if (ActivityUtils.CanInsertActivity(tData))
            {
                if (tData.ID != 50)
                {
                    var tToday = IsTodayActivity(tData);
                    var tIsActivity = tData.ActivityType == (int)EActivityType.Type_TimeLimit;
                    // When ActivityLimit(data, false) returns false, the row is listed no matter
                    // whether its time has come.
                    if (!ActivityUtils.ActivityLimit(tData, false))
                    {
                        if (tIsActivity && tToday)
                        {
                            vTodayNoOpenList.Add(tData);
                        }
                        else
                        {
                            vNoOpenList.Add(tData);
                        }
                    }
                    else
                    {
                        // For a row that passes ActivityLimit, a row for today is listed only
                        // while IsActivityTime is false; one that is in its time now is added to
                        // neither list.
                        if (tToday)
                        {
                            //是活动 并且 处于状态中，要做特殊处理，会显示在可加入里面
                            if (!ActivityUtils.IsActivityTime(tData.ID))
                            {
                                if (tIsActivity)
                                {
                                    vTodayNoOpenList.Add(tData);
                                }
                                else
                                {
                                    vNoOpenList.Add(tData);
                                }
                            }
                        }
                        else
                        {
                            vNoOpenList.Add(tData);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取永久活动
    /// </summary>
    /// <param name="vDataList">配置数据</param>
    /// <param name="vPermanentList">永久开放</param>
    /// <param name="vDoneList">活动完成的</param>
    public void GetPermanentList(List<Shark.FB_ActivityBase> vDataList, ref List<Shark.FB_ActivityBase> vPermanentList, ref List<Shark.FB_ActivityBase> vDoneList)
    {
        // Checks only ESelfTime rows. TomorrowActivity reports through its return value whether
        // the row is done and gives the rounds played; the two are combined with the point cap.
        for (var i = 0; i < vDataList.Count; i++)
        {
            var tData = vDataList[i];
            if (tData.OpenTimeType == (int)ETimeType.ESelfTime)
            {
                var rounds = 0;
                var tIsDone = ActivityUtils.TomorrowActivity(tData, out rounds);

                if (!tIsDone)
                {
                    // Below the point cap the row stays permanent. With ActivityPoint 10,
                    // TotalPoint 50 and 3 rounds, 30 < 50 means permanent.
                    if (tData.TotalPoint != 0 && rounds * tData.ActivityPoint < tData.TotalPoint)
                    {
                        vPermanentList.Add(tData);
                    }
                    else if (tData.TotalPoint == 0 || tData.Rounds == 0)
                    {
                        vPermanentList.Add(tData);
                    }
                    else if (tData.TotalPoint != 0 && rounds * tData.ActivityPoint >= tData.TotalPoint)
                    {
                        vDoneList.Add(tData);
                    }
                }
                else
                {
                    // When TomorrowActivity returns true, the row is still shown as permanent, and
                    // the Contains test stops a second entry.
                    if (!vPermanentList.Contains(tData))
                    {
                        vPermanentList.Add(tData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Final pass over vDoneList. It adds rows that are capped, out of rounds or past their end
    /// time, and removes those that the other sections or the limit check keep. It runs after the
    /// other three builders because it reads and edits their lists.
    /// </summary>
    private void GetDoneList(List<Shark.FB_ActivityBase> vDataList, ref List<Shark.FB_ActivityBase> vDoneList)
    {
        for (var i = 0; i < vDataList.Count; i++)
        {
            var tData = vDataList[i];
            // Id 56 is done only when the FuLiDaTing data list has entries and
            // ActivityUtils.IsFuLiDaTingActivityDone returns true.
            if (tData.ID == 56)
            {
                if ((GameManager.gameManager.PlayerDataPool.FuLiDaTing.FuLiDataList.Count > 0) &&
                    ActivityUtils.IsFuLiDaTingActivityDone() && !vDoneList.Contains(tData))
                {
                    vDoneList.Add(tData);
                }
            }
            else
            {
                // Only rows that pass ActivityLimit(data, false) and for which TomorrowActivity
                // returns false are judged; any other row is removed from done.
                var tActivityOpen = ActivityUtils.ActivityLimit(tData, false);
                var rounds = 0;
                var tIsTomorrow = ActivityUtils.TomorrowActivity(tData, out rounds);
                if (tActivityOpen && !tIsTomorrow)
                {
                    //完成部分
                    if (tData.TotalPoint != 0 && tData.Rounds != 0 && rounds * tData.ActivityPoint >= tData.TotalPoint)
                    {
                        // Capped rows leave today-not-open. They stay in done unless they are also
                        // in can-join, which takes priority.
                        vTodayNoOpenList.Remove(tData);
                        if (!vDoneList.Contains(tData))
                        {
                            vDoneList.Add(tData);
                        }

                        if (vCanJionList.Contains(tData))
                        {
                            vDoneList.Remove(tData);
                        }
                    }
                    else if (tData.Rounds != 0 && rounds >= tData.Rounds)
                    {
                        if (!vDoneList.Contains(tData))
                        {
                            vDoneList.Add(tData);
                        }
                    }
                    else
                    {
                        //过期活动
                        var tIsPast = new List<bool>();
                        // Records, for each set end time, whether it has passed under the row's
                        // OpenTimeType.
                        for (var j = 0; j < tData.EndTimeListLength; j++)
                        {
                            if (tData.GetEndTimeList(j) != -1)
                            {
                                if (Shark.TimeCheckHelp.Instance.IsTrigger_BeginTime((Shark.ETimeType)tData.OpenTimeType, tData.GetEndTimeList(j)))
                                {
                                    tIsPast.Add(true);
                                }
                                else
                                {
                                    tIsPast.Add(false);
                                }
                            }
                        }

                        // tFind ends true if any recorded end time has passed.
                        bool tFind = false;

                        for (var n = 0; n < tIsPast.Count; n++)
                        {
                            if (tIsPast[n])
                            {
                                tFind = true;
                                break;
                            }
                            else
                            {
                                tFind = false;
                            }
                        }

                        // A past row is kept out of done while it is in either not-open list or in
                        // can-join; otherwise it is added once.
                        if (tFind)
                        {
                            if (vNoOpenList.Contains(tData) || vTodayNoOpenList.Contains(tData))
                            {
                                vDoneList.Remove(tData);
                            }
                            else if (!vDoneList.Contains(tData))
                            {
                                vDoneList.Add(tData);
                            }

                            if (vCanJionList.Contains(tData))
                            {
                                vDoneList.Remove(tData);
                            }
                        }
                    }
                }
                else
                {
                    // This also removes entries that GetPermanentList placed in vDoneList.
                    vDoneList.Remove(tData);
                }
            }
        }
    }

    /// <summary>
    /// Reports a day change: true when CheckRefreshTime with ECallZero gives back a different value
    /// than the stored refresh time, and that time is not 0.
    /// </summary>
    bool IsAcrissDay()
    {
        var tLastRefreshTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_MainCityLastRefreshTime);

        var tServerTime = Shark.TimeCheckHelp.CheckRefreshTime(tLastRefreshTime, Shark.ERefreshType.ECallZero);
        if (tServerTime != tLastRefreshTime && tLastRefreshTime != 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Updates the point label, bar and material from the packed player-point value, then refreshes
    /// the chests. It runs on open and on the buy-count and reward events.
    /// </summary>
    void UpdateActivityNum()
    {
        int nOldValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_PlayerActivityPoint);

        var tTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // The packed value holds a time stamp in its thousands and the points below. For example,
        // 123456 gives stamp 123 and 456 points.
        var tOldHour = nOldValue / 1000;
        var tServerTime = Shark.TimeCheckHelp.CheckRefreshTime(tOldHour, Shark.ERefreshType.ECallZero);

        // When the stamp is set but CheckRefreshTime no longer returns it, the points shown are
        // treated as zero.
        if (tServerTime != tOldHour && tOldHour != 0)
        {
            m_ActivityLabel.text = "0";
            m_ActivityMat.SetFloat(ShaderProp.Value, 0f);
            m_ActivityPercent.fillAmount = 0;
            m_SpriteBar.fillAmount = 0;
            m_ActivityValue = 0;
        }
        else
        {
            //显示活跃值
            var tRewardList = GetActivityGiftData();
            float tTempPercent = 0f;
            if (tRewardList.Count > 0)
            {
                // Points divided by the highest RewardPoint, which is the last entry because the
                // list is sorted ascending. For example, 60 of 150 gives 0.4. With no rewards the
                // ratio stays 0.
                tTempPercent = (float)((nOldValue % 1000)) / (float)(tRewardList[tRewardList.Count - 1].RewardPoint);
            }

            m_ActivityLabel.text = (nOldValue % 1000) + "";
            m_ActivityValue = (nOldValue % 1000);
            // Negative ratios are clamped to 0; values above 1 are not changed here.
            if (tTempPercent <= 0)
                tTempPercent = 0;

            m_Percent = (tTempPercent);
            m_ActivityPercent.fillAmount = m_Percent;
            m_ActivityMat.SetFloat(ShaderProp.Value, m_Percent);
            m_SpriteBar.fillAmount = m_Percent;
            m_ActivityPercent.SetDirty();
        }

        // Chests are refreshed on both paths, and they use m_ActivityValue as set just above.
        InitActivityGift();
    }

    /// <summary>
    /// Fills the chest slots under m_GiftParent with rewards in ascending RewardPoint order. Each
    /// chest's claim state is read from the mission value chosen by the number in the slot's name.
    /// </summary>
    void InitActivityGift()
    {
        List<Shark.FB_ActivityPoint> tRewardList = GetActivityGiftData();

        if (tRewardList.Count > 0)
        {
            // Advances only when a reward has an item row, so a reward without one does not use up
            // a slot. The parent must have a child for every reward that has an item.
            int tLength = 0;
            Transform tTempParent = m_GiftParent.transform;
            for (var i = 0; i < tRewardList.Count; i++)
            {
                var tReward = tRewardList[i];
                // The Label is written before the item lookup, so a reward without an item row
                // writes its text into the slot that the next reward then reuses.
                var tItemObj = tTempParent.GetChild(tLength);
                var tLabel = tItemObj.Find("Label");
                if (tLabel != null)
                {
                    UIManager.SetLabel(tLabel.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2000011, tReward.RewardPoint));
                }

                var tItemData = Shark.FB_CommonItemProvider.Instance.GetDataById(tReward.RewardID);
                if (tItemData != null)
                {
                    Games.Item.CItem tItem = new Games.Item.CItem();
                    tItem.ItemId = tItemData.Id;

                    var uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(tItemObj.gameObject);
                    if (uiItemCtrl.IsInited)
                    {
                        uiItemCtrl.ChangeItem(tItem);
                    }
                    uiItemCtrl.ClearQualityEffect();


                    UIEventListener.Get(tItemObj.gameObject).onClick = GiftItemBtnOnClick;

                    // The slot name must contain an underscore followed by a number; only 1 to 5
                    // select a mission value, and any other number leaves tGiftNum at 0.
                    var tIndex = int.Parse(tItemObj.transform.name.Split('_')[1]);
                    var tGiftNum = 0;
                    switch (tIndex)
                    {
                        case 1:
                            tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod1);
                            break;
                        case 2:
                            tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod2);
                            break;
                        case 3:
                            tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod3);
                            break;
                        case 4:
                            tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod4);
                            break;
                        case 5:
                            tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod5);
                            break;
                    }
                    // The chest value holds a time stamp in its hundreds and a state below. For
                    // example, 12301 gives stamp 123 and state 1.
                    var tEffect = tItemObj.transform.Find("CommonEffect").gameObject;
                    var tDataTime = Shark.TimeCheckHelp.CheckRefreshTime((int)(tGiftNum / 100), Shark.ERefreshType.ECallZero);
                    // A stamp that CheckRefreshTime no longer returns is handled like an unclaimed
                    // chest: the mark is hidden and the effect is added when points are enough.
                    if (tGiftNum != 0 && (int)(tGiftNum / 100) != tDataTime)
                    {
                        var tMark = tItemObj.transform.Find("Mark").gameObject;
                        tMark.SetActive(false);
                        if (m_ActivityValue >= tReward.RewardPoint)
                        {
                            NGUITools.DestroyChildren(tEffect.transform);
                            NGUITools.AddChild(tEffect, m_commonEffectPrefab, true);
                        }
                    }
                    else
                    {
                        // With a current stamp, state 1 shows the mark; any other state hides it
                        // and adds the effect when points reach the chest's RewardPoint.
                        var tNum = tGiftNum % 100;
                        if (tNum == 1)
                        {
                            var tMark = tItemObj.transform.Find("Mark").gameObject;
                            tMark.SetActive(true);
                        }
                        else
                        {
                            var tMark = tItemObj.transform.Find("Mark").gameObject;
                            tMark.SetActive(false);
                            if (m_ActivityValue >= tReward.RewardPoint)
                            {
                                NGUITools.DestroyChildren(tEffect.transform);
                                NGUITools.AddChild(tEffect, m_commonEffectPrefab, true);
                            }

                        }
                    }
                    tLength++;
                }
            }
        }
    }

    /// <summary>
    /// Selects the point rewards whose ID divided by 10 equals the player's reward group. For
    /// example, group 2 takes IDs 20 to 29, sorted by RewardPoint.
    /// </summary>
    private List<Shark.FB_ActivityPoint> GetActivityGiftData()
    {
        var tRewardList = new List<Shark.FB_ActivityPoint>();

        var tPage = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_PlayerActivityGroup);

        var tGiftList = Shark.FB_ActivityPointProvider.Instance.ListData;
        for (var i = 0; i < tGiftList.Count; i++)
        {
            var tGiftData = tGiftList[i];
            if (tGiftData.ID / 10 == tPage)
            {
                tRewardList.Add(tGiftData);
            }
        }
        // Several callers depend on this ascending order: the bar reads the last entry as the
        // maximum, and chest numbers index into it.
        tRewardList.Sort((left, right) =>
        {
            return left.RewardPoint - right.RewardPoint;
        });

        return tRewardList;
    }

    /// <summary>
    /// Chest click: claims the chest when it is claimable and the points are enough, and otherwise
    /// shows the reward item's tip next to the chest.
    /// </summary>
    void GiftItemBtnOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        // The number in the name is used 1-based: chest_3 reads entry 2 of the sorted list, so it
        // must not exceed the reward count.
        var index = int.Parse(vGo.transform.name.Split('_')[1]);

        var tRewardList = GetActivityGiftData();
        var tIndexReward = tRewardList[index - 1];
        if (tIndexReward != null)
        {
            var tGiftNum = 0;
            switch (index)
            {
                case 1:
                    tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod1);
                    break;
                case 2:
                    tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod2);
                    break;
                case 3:
                    tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod3);
                    break;
                case 4:
                    tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod4);
                    break;
                case 5:
                    tGiftNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_ActivityPointRewrod5);
                    break;
            }
            // Uses the same stamp and state split as InitActivityGift, so the click and the
            // drawing agree on which chests are claimable.
            var tDataTime = Shark.TimeCheckHelp.CheckRefreshTime((int)(tGiftNum / 100), Shark.ERefreshType.ECallZero);
            if (tGiftNum != 0 && (int)(tGiftNum / 100) != tDataTime)
            {
                if (m_ActivityValue >= tIndexReward.RewardPoint)
                {
                    var tMark = vGo.transform.Find("Mark").gameObject;
                    tMark.SetActive(true);
                    vGo.transform.Find("CommonEffect")?.transform?.DestroyChildren();
                    // Tells the server which chest to claim by its slot number; the mark and
                    // effect change locally before any reply.
                    var tMsg = new Shark.CG_CheckActivityNum();
                    //通知服务器
                    tMsg.Type = index;
                    Shark.NetworkSystem.Instance.SendMessage(tMsg);
                }
            }
            else
            {
                // With a current stamp, a state of 0 or less is claimable, and a positive state
                // only shows the tip.
                var tNum = tGiftNum % 100;
                if (tNum <= 0)
                {
                    //领取
                    if (m_ActivityValue >= tIndexReward.RewardPoint)
                    {
                        var tMark = vGo.transform.Find("Mark").gameObject;
                        tMark.SetActive(true);
                        vGo.transform.Find("CommonEffect")?.transform?.DestroyChildren();
                        var tMsg = new Shark.CG_CheckActivityNum();
                        //通知服务器
                        tMsg.Type = index;
                        Shark.NetworkSystem.Instance.SendMessage(tMsg);
                    }
                    else
                    {
                        var item = new Games.Item.CItem();
                        item.ItemId = tIndexReward.RewardID;
                        item.ItemGuid = -1;

                        // Turns the chest position into root-local space to decide which side the
                        // tip opens on.
                        var tPos = UIRoot.list[0].transform.InverseTransformPoint(vGo.transform.position);
                        var tIsLeft = true;
                        // A chest on the right half puts the tip to its left edge, and one on the
                        // left puts it to its right edge; the tip is also raised by half the chest
                        // height.
                        if (tPos.x > 0)
                        {
                            tPos.x = tPos.x - vGo.GetComponent<UIWidget>().width / 2;
                            tIsLeft = false;
                        }
                        else
                        {
                            tPos.x = tPos.x + vGo.GetComponent<UIWidget>().width / 2;
                        }
                        tPos.y = tPos.y + vGo.GetComponent<UIWidget>().height / 2;
                        TipsManager.Instance.ShowCommonItemTips(item, tIsLeft,tPos);
                    }
                }
                else
                {
                    var item = new Games.Item.CItem();
                    item.ItemId = tIndexReward.RewardID;
                    item.ItemGuid = -1;

                    var tPos = UIRoot.list[0].transform.InverseTransformPoint(vGo.transform.position);
                    var tIsLeft = true;
                    if (tPos.x > 0)
                    {
                        tPos.x = tPos.x - vGo.GetComponent<UIWidget>().width / 2;
                        tIsLeft = false;
                    }
                    else
                    {
                        tPos.x = tPos.x + vGo.GetComponent<UIWidget>().width / 2;
                    }
                    tPos.y = tPos.y + vGo.GetComponent<UIWidget>().height / 2;
                    TipsManager.Instance.ShowCommonItemTips(item, tIsLeft,tPos);
                }
            }
        }
    }

    /// <summary>
    /// Fires the red point refresh and puts the main city scan view back at the origin if it is
    /// open, then closes this window.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Close, 1f);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        if (UIManager.GetUIByUIInfo((int)UIInfo.MainCityScanRookUI) != null)
        {
            UIManager.GetUIByUIInfo((int)UIInfo.MainCityScanRookUI).transform.localPosition = new Vector3(0, 0, 0);
        }
        UIManager.CloseUI(UIInfo.ActivityUI);
    }

    public void ShowWeekPlanUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        UIManager.ShowUI(UIInfo.WeekPlanUI);
    }

    /// <summary>
    /// Opens the step reward window only while the reward group is below 3; at 3 or above it shows
    /// tip 1802.
    /// </summary>
    public void StepRewardBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        var tNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMID_PlayerActivityGroup);
        if (tNum >= 3)
        {
            MessageTipManager.ShowTips(1802);
            return;
        }

        UIManager.ShowUI(UIInfo.StepRewardActivityShowUI);
    }
    /// <summary>
    /// 检查头像红点
    /// </summary>
    private void CheckAvatarRedPoint()
    {
        // Red point when the avatar data can either level up or unlock.
        var canShow = GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CanLevelUp() || GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CanUnLock();
        m_AvatarRedPoint.SetActive(canShow);
    }
    /// <summary>
    /// After a level-up only the level-up check is used to refresh the red point.
    /// </summary>
    private void AfterAvatarLevelUp()
    {
        var tNum = GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CanLevelUp();
        m_AvatarRedPoint.SetActive(tNum);
    }
    public void ShowActivityAvatarUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Button_Select, 1f);
        UIManager.ShowUI(UIInfo.ActivityAvatarUILogic);
        // Rechecks the red point after the avatar window is opened.
        CheckAvatarRedPoint();
    }

    public void AddOCBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.CommonSoundId.UI_Ack, 1f);

        // Opens the OC shop when the OCSilver function bit is set; otherwise shows that function's
        // locked tip, if its row exists.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionOpen.OCSilver))
        {
            UIManager.ShowUI(UIInfo.OCSliverShopUI);
        }
        else
        {
            var tFunctionData = Shark.FB_FunctionBaseProvider.Instance.GetDataById((int)EnumFunctionOpen.OCSilver);
            if (tFunctionData != null)
            {
                MessageTipManager.ShowTips(tFunctionData.LockedTipsID);
            }
        }
    }

    /// <summary>
    /// Formats OC minutes as hours and minutes padded to two digits. For example, 125 gives "02:05"
    /// and 600 gives "10:00".
    /// </summary>
    public void UpdateOCTime()
    {
        var tOCNum = GameManager.Instance.PlayerDataPool.OCMinutes;

        var tHour = tOCNum / 60;
        var tMinutes = tOCNum % 60;

        var tStrBuilder = MyStrBuilder.Get();
        if (tHour < 10)
            tStrBuilder.Append("0");
        tStrBuilder.Append(tHour);
        tStrBuilder.Append(":");
        if (tMinutes < 10)
            tStrBuilder.Append("0");
        tStrBuilder.Append(tMinutes);

        this.m_lblOCTime.text = tStrBuilder.ToString();

        // The pooled builder is recycled only after ToString has copied the text.
        MyStrBuilder.Recycle(tStrBuilder);
    }

    /// <summary>
    /// ShowType 0 compares the player's level with ShowLevel, and ShowType 1 compares the realm
    /// advanced ID with it. Any other ShowType returns false.
    /// </summary>
    public bool ActivityCanShow(Shark.FB_ActivityBase vData)
    {
        bool tOpen = false;
        switch (vData.ShowType)
        {
            case 0:
                tOpen = GameManager.gameManager.PlayerDataPool.AttrData.Level >= vData.ShowLevel;
                break;
            case 1:
                tOpen = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= vData.ShowLevel;
                break;
        }
        return tOpen;
    }

    /// <summary>
    /// Ascending by JoinLimitType, then by JoinLimit. For example, (1, 30) sorts before (1, 40),
    /// and both before (2, 10).
    /// </summary>
    public int NoOpenActivityCompare(Shark.FB_ActivityBase x, Shark.FB_ActivityBase y)
    {
        if (x.JoinLimitType == y.JoinLimitType)
        {
            return x.JoinLimit - y.JoinLimit;
        }
        else
        {
            return x.JoinLimitType - y.JoinLimitType;
        }
    }

    /// <summary>
    /// 获取临时数据
    /// </summary>
    /// <param name="vData"></param>
    private List<Shark.FB_ActivityBase> GetTempDataList(Shark.FB_ActivityType vData)
    {
        // Daily, festival and time-limited ids go through GetFiltDataList with their own type, and
        // the future id uses GetFutureActivityList; any other id returns null.
        List<Shark.FB_ActivityBase> tDataList = null;
        switch (vData.Id)
        {
            case (int)EActivityType.Type_Daily:
                {
                    var tTempIdList = hotfix.FB.FBTools.GetListInt(vData.GetActiveIDList, vData.ActiveIDListLength);
                    tDataList = GetFiltDataList(tTempIdList, (int)EActivityType.Type_Daily);
                    break;
                }
            case (int)EActivityType.Type_Festival:
                {
                    var tTempIdList = hotfix.FB.FBTools.GetListInt(vData.GetActiveIDList, vData.ActiveIDListLength);
                    tDataList = GetFiltDataList(tTempIdList, (int)EActivityType.Type_Festival);
                    break;
                }
            case (int)EActivityType.Type_TimeLimit:
                {
                    var tTempIdList = hotfix.FB.FBTools.GetListInt(vData.GetActiveIDList, vData.ActiveIDListLength);
                    tDataList = GetFiltDataList(tTempIdList, (int)EActivityType.Type_TimeLimit);
                    break;
                }
            case (int)EActivityType.Type_Future:
                {
                    tDataList = GetFutureActivityList();
                    break;
                }
        }

        return tDataList;
    }

    /// <summary>
    /// Rebuilds the six section lists for one type and redraws the grid.
    /// </summary>
    void UpdateDataList(Shark.FB_ActivityType vData)
    {
        //右侧活动列表
        vCanJionList.Clear();
        // All lists are emptied before GetTempDataList runs, because GetFiltDataList may add to
        // vShowNoOpendList while building the data.
        vPermanentList.Clear();
        vNoOpenList.Clear();
        vDoneList.Clear();
        vTodayNoOpenList.Clear();
        vShowNoOpendList.Clear();
        m_SelectAcItem = null;

        // The future tab fills only the not-open section.
        if (vData.Id == (int)EActivityType.Type_Future)
        {
            vNoOpenList.AddRange(GetFutureActivityList());
        }
        else
        {
            var tDataList = GetTempDataList(vData);
            // Order matters: GetDoneList reads the can-join and both not-open lists, and removes
            // rows from them, after they are filled.
            ActivityUtils.GetCanJoinList(tDataList, ref vCanJionList, false);
            GetPermanentList(tDataList, ref vPermanentList, ref vDoneList);
            GetNoOpenList(tDataList, ref vNoOpenList, ref vTodayNoOpenList);
            GetDoneList(tDataList, ref vDoneList);
        }

        UpdateActivityItemList();
    }

    /// <summary>
    /// 获取过滤之后的数据
    /// </summary>
    /// <param name="vIdList"></param>
    /// <param name="nType"></param>
    /// <returns></returns>
    List<Shark.FB_ActivityBase> GetFiltDataList(List<int> vIdList, int nType)
    {
        // Keeps the configured ids, skipping -1, whose rows exist, have type nType and pass the
        // open-day, insert and show checks, and then applies a time rule for each type.
        var tDataList = new List<Shark.FB_ActivityBase>();
        for (int i = 0; i < vIdList.Count; i++)
        {
            if (vIdList[i] != -1)
            {
                var tData = Shark.FB_ActivityBaseProvider.Instance.GetDataById(vIdList[i]);
                if (tData != null && tData.ActivityType == nType)
                {
                    // All three checks have to pass before the special cases and the per-type rule
                    // are even considered.
                    if (ActivityUtils.CanJoinAfterSomeDayOpen(vIdList[i]) && ActivityUtils.CanInsertActivity(tData) && ActivityCanShow(tData))
                    {
                        //福利打厅处理
                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
                            (int)EnumFunctionOpen.FuLiDaTing) && GameManager.gameManager.PlayerDataPool.FuLiDaTing.FuLiDataList.Count > 0)
                        {
                            // With the FuLiDaTing function open and its list not empty, its own
                            // activities are left out here.
                            if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(vIdList[i]))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Otherwise id 56 never enters the result: at or below ShowLevel it is
                            // dropped, and above it it goes to vShowNoOpendList.
                            if (tData.ID == 56)
                            {
                                if (GameManager.gameManager.PlayerDataPool.AttrData.Level <= tData.ShowLevel)
                                {
                                    continue;
                                }
                                else
                                {
                                    vShowNoOpendList.Add(tData);
                                    continue;
                                }
                            }
                        }

                        // Any other nType leaves this false, so nothing is added for it.
                        var tIsTrue = false;
                        switch ((EActivityType)nType)
                        {
                            case EActivityType.Type_Daily:
                                {
                                    // Weekly daily rows are kept only while CheckActivityIsPast is
                                    // false; other time types are always kept.
                                    if (tData.OpenTimeType == (int)ETimeType.EWeek)
                                    {
                                        if (!CheckActivityIsPast(tData))
                                        {
                                            tIsTrue = true;
                                        }
                                    }
                                    else
                                    {
                                        tIsTrue = true;
                                    }
                                    break;
                                }
                            case EActivityType.Type_TimeLimit:
                                {
                                    tIsTrue = true;
                                    // Decided by SeverOpenedFixedAct; the true set on the line
                                    // before is replaced.
                                    tIsTrue = SeverOpenedFixedAct(tData);
                                    break;
                                }
                            case EActivityType.Type_Festival:
                                {
                                    // Festival rows need a PrepareTime whose fixed time has been
                                    // reached; without one they are left out.
                                    if (tData.PrepareTime != -1)
                                    {
                                        tIsTrue = Shark.TimeCheckHelp.Instance.IsTrigger_BeginTime(Shark.ETimeType.EFixedTime, tData.PrepareTime);
                                    }
                                    break;
                                }
                        }

                        if (tIsTrue)
                        {
                            tDataList.Add(tData);
                        }
                    }
                }
            }
        }
        return tDataList;
    }

    /// <summary>
    /// True when ActivityUtils.SeverOpenedThreeDay returns true or
    /// ActivityUtils.SeverOpenedFixedAct rejects the row; false only when the first is false and
    /// the second accepts it.
    /// </summary>
    private bool SeverOpenedFixedAct(Shark.FB_ActivityBase vData)
    {
        int nOpenDays, nOpenHours;
        if (ActivityUtils.SeverOpenedThreeDay(out nOpenDays, out nOpenHours) || !ActivityUtils.SeverOpenedFixedAct(vData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
