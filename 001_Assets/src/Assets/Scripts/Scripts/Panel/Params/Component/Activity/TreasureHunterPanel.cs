/*
 * Fills an activity panel with reward tiers from the player's TreasureActivityData, a countdown to
 * the server-configured hunt end time and a count label. Awake sets the fields, registers the two
 * refresh events and fills the panel by calling OnEnable and Start itself; OnDestroy calls
 * OnDisable to unregister. Each row and each reward slot reuses an existing grid child before a
 * new one is instantiated, and spare children are hidden and renamed "-1". Row names carry the
 * tier Id so that the claim button can send it to the server.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;
using Object = UnityEngine.Object;

public class TreasureHunterPanel : ComponentBase
{
    /// <summary>
    /// Read through the game manager on every access, so the panel reflects whatever data the pool
    /// currently holds.
    /// </summary>
    private TreasureActivityData m_TreasureActivityData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.TreasureActivityData;
        }
    }

    #region Inspector

    private GameObject m_ItemPanel;

    private UIScrollView m_ItemSV;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemUnit;
    private GameObject m_SquareItem;

    private UILabel m_TimeLabel;
    private UILabel m_CountLabel;
    #endregion

    #region Variables

    /// <summary>
    /// True until the first fill. Only that fill repositions the grid and resets the scroll view,
    /// so later refreshes keep the player's scroll position.
    /// </summary>
    private bool m_IsFirst;
    private List<SMDBonusStatus> m_ShowList;
    private int m_ItemShowType;
    /// <summary>
    /// Seconds component last shown by the countdown; -1 makes the first update write the label.
    /// </summary>
    private int nTime1;

    /// <summary>
    /// m_ShowList is allocated here, so this must run before any refresh.
    /// </summary>
    private void InitVariables()
    {
        CreateUpdateTimer(UpdateTimerType.OneThousand);

        m_IsFirst = true;
        m_ShowList = new List<SMDBonusStatus>();
        m_ItemShowType = Utils.GetBitNumOfItemShowTypeList(3701);
        nTime1 = -1;
    }
    #endregion

    #region Initialize

    /// <summary>
    /// Attribute list indices are fixed: 0 panel, 1 scroll view, 2 grid, 3 row template, 4 reward
    /// slot template, 5 time label, 6 count label.
    /// </summary>
    private void InitInspector()
    {
        var attributeList = GetAttrList();
        var gameObjs = attributeList.m_lstGameObj;
        var labels = attributeList.m_lstLabel;
        var buttons = attributeList.m_lstUIButton;

        m_ItemPanel = gameObjs[0];
        m_ItemSV = gameObjs[1].GetComponent<UIScrollView>();
        m_ItemGrid = gameObjs[2].GetComponent<UIGrid>();
        m_ItemUnit = gameObjs[3];
        m_SquareItem = gameObjs[4];

        m_TimeLabel = gameObjs[5].GetComponent<UILabel>();
        m_CountLabel = gameObjs[6].GetComponent<UILabel>();
    }

    /// <summary>
    /// The order matters: fields must be set before OnEnable registers handlers that refresh them,
    /// and Start runs OnShow so the panel is filled immediately.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }

    void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureHunterPanel, UpdatePanelInfo);
    }
    #endregion

    #region Update

    public override void Update()
    {
        UpdateCountDown();
    }
    #endregion

    #region UnRegister

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePanelInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureHunterPanel, UpdatePanelInfo);
    }
    #endregion

    #region Dispose

    private void Dispose()
    {
    }

    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }
    #endregion

    #region Show && Hide

    public void OnShow()
    {
        SetItemList();
        SetCountInfo();
    }

    public void OnHide()
    {
    }
    #endregion

    #region Main

    #region Sub Function

    private void SetItemList()
    {
        m_ShowList.Clear();
        m_ShowList.AddRange(m_TreasureActivityData.GetHuntList());

        FillListInfo(m_ShowList);
    }

    /// <summary>
    /// Fills one grid child per entry in order, reusing child i for entry i. With 5 children and 3
    /// entries, children 0-2 show the entries and 3-4 are hidden and named "-1". With 2 children
    /// and 3 entries, a third row is instantiated.
    /// </summary>
    private void FillListInfo(List<SMDBonusStatus> vList)
    {
        var useInfo = 0;
        //填充
        for (var i = 0; i < vList.Count; i++)
        {
            var huntUnit = vList[i];
            GameObject nextBtn = null;

            if (useInfo < m_ItemGrid.transform.childCount)
                nextBtn = m_ItemGrid.transform.GetChild(useInfo).gameObject;
            if (nextBtn == null)
                nextBtn = Object.Instantiate(m_ItemUnit, m_ItemGrid.transform);

            nextBtn.SetActive(true);
            // The row name holds the tier Id; OnGetBtnClick parses it back from the button's
            // parent.
            nextBtn.name = huntUnit.Id.ToString();

            SetItemUnitInfo(nextBtn.transform, huntUnit);

            useInfo++;
        }

        //多余的部分
        for (var i = useInfo; i < m_ItemGrid.transform.childCount; i++)
        {
            var noUseUnit = m_ItemGrid.transform.GetChild(i);
            noUseUnit.gameObject.SetActive(false);
            noUseUnit.name = "-1";
        }

        if (m_IsFirst)
        {
            m_IsFirst = false;
            m_ItemGrid.Reposition();
            m_ItemSV.ResetPosition();
        }
    }

    /// <summary>
    /// A missing entry or award config leaves the row as it was. The name label comes from the
    /// award config's dictionary id, and the condition text is formatted with the tier's Target.
    /// </summary>
    private void SetItemUnitInfo(Transform trans, SMDBonusStatus vUnit)
    {
        if (vUnit == null) return;

        var cfg = FB_SYHXianYuShengHuiAwardProvider.Instance.GetDataById(vUnit.Id);
        if (cfg == null) return;

        var tempTrans = trans.Find("Name");
        if (tempTrans != null)
        {
            string sName = StrDictionary.GetClientDictionaryString(cfg.DicId);
            UIManager.SetLabel(tempTrans.GetComponent<UILabel>(), sName);
        }

        tempTrans = trans.Find("Condition");
        if (tempTrans != null)
        {
            string sName = StrDictionary.GetClientDictionaryString(30077001, vUnit.Target);
            UIManager.SetLabel(tempTrans.GetComponent<UILabel>(), sName);
        }

        tempTrans = trans.Find("Grid");
        if (tempTrans != null)
        {
            var itemBonus_cfg = FB_SYHBonusByStageProvider.Instance.GetDataById(cfg.AwardIdex);
            // Returning here also skips the status markers and the claim button below.
            if (itemBonus_cfg == null) return;

            int childrenCout = 0;
            GameObject nextBtn = null;
            for (int i = 0; i < itemBonus_cfg.ItemIDListLength; i++)
            {
               
                // Non-positive item ids are skipped without using a slot, so childrenCout counts
                // only the rewards that are shown.
                if (itemBonus_cfg.GetItemIDList(i) <= 0)
                    continue;
                
                if (tempTrans.childCount > childrenCout)
                    nextBtn = tempTrans.GetChild(childrenCout).gameObject;
                else
                    nextBtn = Object.Instantiate(m_SquareItem, tempTrans);

                nextBtn.SetActive(true);
                nextBtn.name = itemBonus_cfg.GetItemIDList(i).ToString();

                var ctrl = CheckAndAddComp<UIItemCtrl>(nextBtn);
                var item = ctrl.Item;
                // The control's existing CItem is reused when present and cleared before the new
                // id and count are set.
                if (item == null)
                    item = new CItem();
                item.CleanUp();
                item.ItemId = itemBonus_cfg.GetItemIDList(i);
                item.ItemCount = itemBonus_cfg.GetItemNumList(i);
                ctrl.ChangeItem(item, m_ItemShowType);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();

                childrenCout++;
            }

            for (int i = childrenCout; i < tempTrans.childCount; i++)
            {
                var unit = tempTrans.GetChild(i);
                unit.gameObject.SetActive(false);
                unit.name = "-1";
            }
        }

        tempTrans = trans.Find("Get");
        if (tempTrans != null)
        {
            // Status selects the row decoration: 2 shows "Get", 0 shows "No", and 1 shows an
            // active GetBtn.
            tempTrans.gameObject.SetActive(vUnit.Status == 2);
        }

        tempTrans = trans.Find("No");
        if (tempTrans != null)
        {
            tempTrans.gameObject.SetActive(vUnit.Status == 0);
        }
        tempTrans = trans.Find("GetBtn");
        if (tempTrans != null)
        {
            if (vUnit.Status == 1)
            {
                tempTrans.gameObject.SetActive(true);
                // Assigning onClick rather than adding to it keeps one handler per button across
                // repeated refreshes.
                UIEventListener.Get(tempTrans.gameObject).onClick = OnGetBtnClick;
            }
            else
                tempTrans.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Converts server time, treated as milliseconds, to DateTime ticks and compares it with the
    /// end time. The label is rewritten only when the seconds component of the remaining time
    /// changes. It shows days and hours when at least a day remains, hours and minutes when at
    /// least an hour remains, and otherwise minutes only. For example, 1d 3h 20m shows
    /// "1"+Day+"3"+Hour, and 45 seconds shows "0"+Minute. At or after the end time a dictionary
    /// text replaces the countdown.
    /// </summary>
    private void UpdateCountDown()
    {
        var endTime = GameManager.gameManager.ServerCfg.TreasureHuntEndTime;
        var nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (nowTime < endTime)
        {
            var time = endTime - nowTime;

            if (nTime1 != time.Seconds)
            {
                nTime1 = time.Seconds;

                if (time.Days != 0)
                {
                    m_TimeLabel.text = time.Days + Utils.Day + time.Hours + Utils.Hour;
                }
                else if (time.Hours != 0)
                {
                    m_TimeLabel.text = time.Hours + Utils.Hour + time.Minutes + Utils.Minute;
                }
                else
                {
                    m_TimeLabel.text = time.Minutes + Utils.Minute;
                }
            }
        }
        else
        {
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    private void SetCountInfo()
    {
        int tempCount = m_TreasureActivityData.GetTreasureTimes();
        UIManager.SetLabel(m_CountLabel,StrDictionary.GetClientDictionaryString(160046, tempCount));
    }
    #endregion

    #region Event

    /// <summary>
    /// Handler for both registered events; rebuilds the rows and the count from current data.
    /// </summary>
    private void UpdatePanelInfo()
    {
        SetItemList();
        SetCountInfo();
    }

    /// <summary>
    /// Parses the tier Id from the row name; hidden rows named "-1" fail the index check. The unit
    /// and its award config must both exist before a CG_TreasureHunt_Ask with Action 3 and the Id
    /// as Param is sent.
    /// </summary>
    private void OnGetBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        var index = -1;
        if (!int.TryParse(vGo.transform.parent.name, out index)) return;
        if (index < 0) return;
        var unit = this.m_TreasureActivityData.GetHuntUnit(index);
        if (unit == null) return;
        var cfg = FB_SYHXianYuShengHuiAwardProvider.Instance.GetDataById(unit.Id);
        if (cfg == null) return;
        var msg = new CG_TreasureHunt_Ask();
        msg.Action = 3;
        msg.Param = index;
        NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion

    #endregion
}
