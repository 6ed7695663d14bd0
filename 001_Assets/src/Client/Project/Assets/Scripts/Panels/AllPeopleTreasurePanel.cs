/*
 * Shows the treasure-hunt mission list. Each row gets its mission's name, its condition text, one
 * reward icon, and a button or marker chosen by the mission's status. Rows are built from the
 * shared TreasureActivityData and from table rows read through FB_TreasureHuntMissionsProvider.
 * Awake builds state and cached references, registers for two refresh events and fills the list
 * once; either event later refills it through SetItemList and FillListInfo. Each row's GameObject
 * name carries its mission id, and the click handlers parse that name back to look the mission up
 * before sending a claim request or opening another UI. Update redraws an end-time countdown from
 * the server clock.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;
using Games.GlobeDefine;

public class AllPeopleTreasurePanel : ComponentBase
{
    /// <summary>
    /// Read from the player data pool on every access rather than cached, so the panel sees
    /// whatever object the pool holds at that moment.
    /// </summary>
    private TreasureActivityData m_TreasureActivityData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.TreasureActivityData;
        }
    }

    private GameObject m_ItemPanel;
    private UIScrollView m_ItemSV;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemUnit;
    private GameObject m_SquareItem;
    private UILabel m_TimeLabel;
    /// <summary>
    /// Gates the grid relayout and scroll reset in FillListInfo; nothing in this class sets it
    /// false, so that reset runs on every fill.
    /// </summary>
    private bool m_IsFirst;
    /// <summary>
    /// Reused buffer, cleared and refilled from GetMissionList on every refresh, so rows follow the
    /// order the data returns.
    /// </summary>
    private List<SMDBonusStatus> m_ShowList;
    private int m_ItemShowType;
    /// <summary>
    /// Seconds component of the last countdown drawn; the starting value of -1 never matches a real
    /// seconds value, so the first Update always draws.
    /// </summary>
    private int nTime1;

    private void InitVariables()
    {
        CreateUpdateTimer(UpdateTimerType.OneThousand);
        m_IsFirst = true;
        m_ShowList = new List<SMDBonusStatus>();
        m_ItemShowType = Utils.GetBitNumOfItemShowTypeList((int)eItemShowType.GIFT);
        nTime1 = -1;
    }

    private void InitInspector()
    {
        // Element order in the inspector list is fixed: 0 panel, 1 scroll view, 2 grid, 3 row
        // template, 4 reward icon template, 5 countdown label; reordering the list breaks these
        // lookups.
        AttributeList attrList = GetAttrList();
        List<GameObject> goList = attrList.m_lstGameObj;
        m_ItemPanel = goList[0];
        m_ItemSV = goList[1].GetComponent<UIScrollView>();
        m_ItemGrid = goList[2].GetComponent<UIGrid>();
        m_ItemUnit = goList[3];
        m_SquareItem = goList[4];
        m_TimeLabel = goList[5].GetComponent<UILabel>();
    }

    public override void Awake()
    {
        // Order matters: InitVariables creates m_ShowList and InitInspector caches the grid before
        // Start fills the list, and OnEnable is called by hand so the refresh events are
        // registered before the first fill.
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }

    private void Start()
    {
        OnShow();
    }

    //----------监听---------
    public override void OnEnable()
    {
        // Both events run the same refresh, so either a general treasure-activity update or this
        // panel's own event rebuilds the list.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAllPeopleTreasurePanel, UpdatePanelInfo);
    }

    public override void Update()
    {
        // Runs every Update, but UpdateCountDown only rewrites the label when the seconds
        // component changes.
        UpdateCountDown();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAllPeopleTreasurePanel, UpdatePanelInfo);
    }

    private void Dispose()
    {
    }

    //---------销毁---------
    public override void OnDestroy()
    {
        // OnDisable is called here so both event handlers are removed when the component is
        // destroyed.
        Dispose();
        OnDisable();
    }

    public void OnShow()
    {
        SetItemList();
    }

    public void OnHide()
    {

    }
    
    private void SetItemList()
    {
        // Clearing before AddRange keeps entries from earlier refreshes out of the list.
        m_ShowList.Clear();
        m_ShowList.AddRange(m_TreasureActivityData.GetMissionList());

        FillListInfo(m_ShowList);
    }

    private void FillListInfo(List<SMDBonusStatus> vList)
    {
        // Rows are pooled under the grid: entry i reuses child i if it exists, otherwise a copy of
        // m_ItemUnit is made, so existing rows are reused and new ones are only created when the
        // list outgrows them.
        int curCount = 0;
        int len = vList.Count;
        for (int i = 0; i < len; ++i)
        {
            SMDBonusStatus unit = vList[i];
            GameObject itemGo = null;
            if (curCount < m_ItemGrid.transform.childCount)
            {
                itemGo = m_ItemGrid.transform.GetChild(curCount).gameObject;
            }
            if (itemGo == null)
            {
                itemGo = UnityEngine.Object.Instantiate(m_ItemUnit, m_ItemGrid.transform);
            }
            itemGo.SetActive(true);
            // The row name stores the mission id; OnGetBtnClick and OnGoBtnClick parse it from the
            // clicked button's parent to find the mission.
            itemGo.name = unit.Id.ToString();

            SetItemUnitInfo(itemGo.transform, unit);

            curCount += 1;
        }

        //隐藏多余的
        for (int i = curCount; i < m_ItemGrid.transform.childCount; ++i)
        {
            // Rows beyond the list are hidden and renamed "-1", so their name parses to -1 and the
            // id < 0 check in the click handlers rejects it.
            Transform trans = m_ItemGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }

        if (m_IsFirst)
        {
            // Lays the grid out again for the active rows and returns the scroll view to its
            // start.
            m_ItemGrid.Reposition();
            m_ItemSV.ResetPosition();
        }
    }

    private void SetItemUnitInfo(Transform trans, SMDBonusStatus vUnit)
    {
        // A row with a null status or no table entry is left untouched and keeps whatever the
        // pooled row last showed.
        if (vUnit == null)
            return;

        FB_TreasureHuntMissions item = FB_TreasureHuntMissionsProvider.Instance.GetDataById(vUnit.Id);
        if (item == null)
            return;

        // 名称
        UILabel label = null;
        Transform tfName = trans.Find("Name");
        if (tfName != null)
        {
            label = tfName.GetComponent<UILabel>();
            UIManager.SetLabel(label, item.Name);
        }
        // 完成条件
        Transform tfCondition = trans.Find("Condition");
        if (tfCondition != null)
        {
            label = tfCondition.GetComponent<UILabel>();
            // Login and EXCHANGE_ORX missions show the dictionary string as is; other types pass
            // Progress and Target as format arguments, e.g. 3 and 10.
            if(item.LogicType == (int)SMDBonusCondition.LOGIN ||
                item.LogicType == (int)SMDBonusCondition.EXCHANGE_ORX)
            {
                UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(item.StrId));
            }
            else
            {
                UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(item.StrId, vUnit.Progress, vUnit.Target));
            }
        }
        // 道具
        Transform tfGrid = trans.Find("Grid");
        if (tfGrid != null)
        {
            GameObject itemBack = null;
            // Reuses the Grid's first child icon if it has one, else instantiates the icon
            // template, so each row holds a single reward icon.
            if (tfGrid.childCount > 0)
            {
                itemBack = tfGrid.GetChild(0).gameObject;
            }
            else
            {
                itemBack = UnityEngine.Object.Instantiate(m_SquareItem, tfGrid);
            }
            UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(itemBack, true, null);
            CItem cur = ctrl.Item;
            if (cur == null)
                cur = new CItem();
            // The CItem already on the control is reused; CleanUp clears its old fields before the
            // reward id and count are set, so nothing from a previous mission remains.
            cur.CleanUp();
            cur.ItemId = item.RewardItem;
            cur.ItemCount = item.RewardCount;
            ctrl.ChangeItem(cur, m_ItemShowType);
            ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // 领取完毕
        Transform tfGet = trans.Find("Get");
        if (tfGet != null)
        {
            // Status 0 shows GoBtn, 1 shows GetBtn and 2 shows the claimed marker; any other value
            // hides all three.
            tfGet.gameObject.SetActive(vUnit.Status == 2);
        }
        // 领取
        Transform tfGetBtn = trans.Find("GetBtn");
        if (tfGetBtn != null)
        {
            if (vUnit.Status == 1)
            {
                tfGetBtn.gameObject.SetActive(true);
                // Assigning onClick replaces the delegate rather than adding to it, so refreshing
                // a pooled row does not stack handlers.
                UIEventListener.Get(tfGetBtn.gameObject).onClick = OnGetBtnClick;
            }
            else
            {
                tfGetBtn.gameObject.SetActive(false);
            }
        }
        // 前往
        Transform tfGoBtn = trans.Find("GoBtn");
        if (tfGoBtn != null)
        {
            if (vUnit.Status == 0)
            {
                tfGoBtn.gameObject.SetActive(true);
                UIEventListener.Get(tfGoBtn.gameObject).onClick = OnGoBtnClick;
            }
            else
            {
                tfGoBtn.gameObject.SetActive(false);
            }
        }
    }

    private void UpdateCountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.TreasureHuntEndTime;
        // DateTime ticks are 100 ns, so multiplying by 10000 treats CurServerTime as milliseconds
        // counted from DateTime's zero point.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curTime < endTime)
        {
            TimeSpan span = endTime - curTime;
            // Only the seconds component is compared, so the label is rebuilt about once per
            // second even though it shows no seconds.
            if (nTime1 != span.Seconds)
            {
                nTime1 = span.Seconds;
                // Shows the two largest units starting from the first nonzero one: 1 day 5 h gives
                // days and hours, 0 days 3 h 20 min gives hours and minutes, and 45 min gives
                // minutes only.
                if(span.Days != 0)
                    m_TimeLabel.text = span.Days + Utils.Day + span.Hours + Utils.Hour;
                else if (span.Hours != 0)
                    m_TimeLabel.text = span.Hours + Utils.Hour + span.Minutes + Utils.Minute;
                else
                    m_TimeLabel.text = span.Minutes + Utils.Minute;
            }
        }
        else
        {
            // Past the end time the label shows a fixed dictionary string on every Update, and
            // nTime1 is left unchanged.
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    private void UpdatePanelInfo()
    {
        SetItemList();
    }

    //---------------------Callback---------------------
    private void OnGetBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // 找id
        int id = -1;
        // The button must be a direct child of the row whose name FillListInfo set to the mission
        // id; a name that does not parse aborts the click.
        if (!int.TryParse(vGo.transform.parent.name, out id))
            return;
        if (id < 0)
            return;

        // 查找项
        SMDBonusStatus item = m_TreasureActivityData.GetMissionUnit(id);
        if (item == null)
            return;

        // 表检查
        if (FB_TreasureHuntMissionsProvider.Instance.GetDataById(item.Id) == null)
            return;

        // 发送领取
        CG_TreasureHunt_Ask ask = new CG_TreasureHunt_Ask();
        // Action 1 with the mission id is the claim request; TreasureActivityUI sends Action 0 to
        // ask for data, and the shop's buy sends Action 2.
        ask.Action = 1;
        ask.Param = id;
        NetworkSystem.Instance.SendMessage(ask);
    }

    private void OnGoBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // 找id
        int id = -1;
        if (!int.TryParse(vGo.transform.parent.name, out id))
            return;
        if (id < 0)
            return;

        // 查找项
        SMDBonusStatus item = m_TreasureActivityData.GetMissionUnit(id);
        if (item == null)
            return;

        // 表检查
        FB_TreasureHuntMissions tData = FB_TreasureHuntMissionsProvider.Instance.GetDataById(item.Id);
        // Missions with no table row or with a negative UIInfoId do nothing on click.
        if (tData == null || tData.UIInfoId < 0)
            return;

        // 跳转到功能界面
        UIManager.ShowUI(tData.UIInfoId);
    }
}
