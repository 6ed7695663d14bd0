/*
 * Shows the player's old-god diamond bag as a scrolling grid of six-slot rows, filtered by two
 * dropdowns, one for step and one for god. Awake looks up the prefab references, builds both
 * dropdown lists, subscribes to the bag-update event, then creates the wrap-content helper and
 * runs the first refresh. Each refresh copies and sorts GuShenData.DiamondBagList, keeps the units
 * that pass the filter held in m_SelectIndex, cuts them into rows in m_BagList, and has the helper
 * draw rows through OnRenderWrapContent. The two dropdown click handlers write m_SelectIndex and
 * then refresh.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class GuShenDiamondBagTip : ComponentBase
{
    UICustomWrapContent m_BagWrapContent;
    UIWrapContentHelper m_WrapContentHelper;
    UILabel m_DesLabel;

    UIButton m_GuShenOpenBtn;
    UILabel m_GuShenLabel;
    GameObject m_GuShenPanel;
    UIScrollView m_GuShenScrollView;
    UIGrid m_GuShenGrid;
    GameObject m_GuShenUnit;

    UIButton m_StepOpenBtn;
    UILabel m_StepLabel;
    GameObject m_StepPanel;
    UIScrollView m_StepScrollView;
    UIGrid m_StepGrid;

    UICommonTitle m_title;

    /// <summary>
    /// Rows of the filtered bag, each holding at most BAG_COLUMNS units; GetBagListBySelect
    /// rebuilds it on every refresh.
    /// </summary>
    List<List<SMDOldGodDiamondUnit>> m_BagList;
    List<SMDOldGodDiamondUnit> m_SortBagList;
    List<SMDOldGodDiamondUnit> m_SelectBagList;
    List<SMDOldGodDiamondUnit> m_OtherBagList;
    /// <summary>
    /// Reused holder for the last, partly filled row. This same instance is put into m_BagList, so
    /// each refresh clears and refills it rather than making a new list.
    /// </summary>
    List<SMDOldGodDiamondUnit> m_ResidueBagList;

    /// <summary>
    /// Six columns and 600 slots give 100 rows. That fixed row count is passed to the wrap-content
    /// helper whatever the bag holds.
    /// </summary>
    int BAG_COLUMNS;
    int BAG_CAPACITY;

    /// <summary>
    /// Filter state: element 0 is the step and element 1 the god id, and -1 in either means no
    /// filter on it. Both start at -1, so the first refresh keeps every unit that has a config
    /// entry.
    /// </summary>
    List<int> m_SelectIndex;

    private GuShenData GuShenData { get { return GameManager.gameManager.PlayerDataPool.GuShenData; } }

    public override void Awake()
    {
        InitVariables();
        // InitInspector must run before the two panel builders, which use the grids, the template
        // and the open buttons it looks up.
        InitInspector();
        InitStepPanel();
        InitGuShenSelectPanel();
        OnEnable();  //这里要用优先于unity的OnEnable,任务界面时序用
        // RefreshBagBySelectType below needs this helper, so it must be created before that call.
        m_WrapContentHelper = UIWrapContentHelper.Create(m_BagWrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        RefreshBagBySelectType();
    }

    private void InitVariables()
    {
        m_BagList = new List<List<SMDOldGodDiamondUnit>>();
        m_SortBagList = new List<SMDOldGodDiamondUnit>();
        m_SelectBagList = new List<SMDOldGodDiamondUnit>();
        m_OtherBagList = new List<SMDOldGodDiamondUnit>();
        m_ResidueBagList = new List<SMDOldGodDiamondUnit>();
        BAG_COLUMNS = 6;
        BAG_CAPACITY = 600;
        m_SelectIndex = new List<int> { -1, -1 };
    }

    void InitInspector()
    {
        // The attribute lists are read by fixed position, so the order of objects, labels and
        // buttons set on the prefab must match these indices.
        var attrs = GetAttrList();
        var goList = attrs.m_lstGameObj;
        m_BagWrapContent = goList[0].GetComponent<UICustomWrapContent>();
        var trans = m_BagWrapContent.transform;
        // Gives every slot in every prebuilt row of the wrap content its item controller up front.
        for (var i = 0; i < trans.childCount; i++)
        {
            var trans2 = trans.GetChild(i);
            for (var j = 0; j < trans2.childCount; j++)
            {
                this.CheckAndAddComp<GuShenDiamondItemCtrl>(trans2.GetChild(j).gameObject);
            }
        }

        m_GuShenOpenBtn = goList[1].GetComponent<UIButton>();
        m_GuShenOpenBtn.onClick.Add(new EventDelegate(OpenGuShenPanel));

        m_title = this.CheckAndAddComp<UICommonTitle>(goList[2]);

        m_title.Init(UIInfo.GuShenDiamondBagTip, true, false, MONEYTYPE.MDT_TIANJINGSTONE,
            MONEYTYPE.MDT_OLD_GOD_PROTECT_STONE, MONEYTYPE.MDT_BINDGOLD);

        m_GuShenLabel = goList[3].GetComponent<UILabel>();
        m_GuShenPanel = goList[4];
        m_GuShenScrollView = goList[5].GetComponent<UIScrollView>();
        m_GuShenGrid = goList[6].GetComponent<UIGrid>();
        m_GuShenUnit = goList[7];

        m_StepOpenBtn = goList[8].GetComponent<UIButton>();
        m_StepOpenBtn.onClick.Add(new EventDelegate(OpenStepPanel));

        m_StepLabel = goList[10].GetComponent<UILabel>();
        m_StepPanel = goList[11];
        m_StepScrollView = goList[12].GetComponent<UIScrollView>();
        m_StepGrid = goList[13].GetComponent<UIGrid>();

        // Wires the step entries that already sit under the grid; InitStepPanel later sets the
        // same handler on the entries it creates.
        for (var i = 0; i < m_StepGrid.transform.childCount; i++)
        {
            var child = m_StepGrid.GetChild(i);
            UIEventListener.Get(child.gameObject).onClick = OnStepBtnClick;
        }

        var labels = attrs.m_lstLabel;
        m_DesLabel = labels[0];

        var btns = attrs.m_lstUIButton;
        btns[1].onClick.Add(new EventDelegate(CloseGuShenPanel));
        btns[2].onClick.Add(new EventDelegate(OnGetDiamondBtnClick));
        btns[3].onClick.Add(new EventDelegate(CloseStepPanel));

        UIManager.SetLabel(m_DesLabel, StrDictionary.GetClientDictionaryString(26661));
    }

    /// <summary>
    /// Also called directly from Awake. OnDisable removes the same handler.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondBagUpdate, UpdateBagInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondBagUpdate, UpdateBagInfo);
    }

    private void UpdateBagInfo()
    {
        RefreshBagBySelectType();
    }

    private void RefreshBagBySelectType()
    {
        // m_BagList is cleared here because GetBagListBySelect only appends rows to it.
        m_WrapContentHelper.ResetScroll();
        m_BagList.Clear();
        GetBagListBySelect();
        // Refresh is given 100 rows, not m_BagList.Count, so rows past the filtered units still
        // draw as empty slots.
        m_WrapContentHelper.Refresh(BAG_CAPACITY / BAG_COLUMNS);
    }

    /// <summary>
    /// Fills one row object of the wrap content, where nIndex is the row number. The row object
    /// must have at least BAG_COLUMNS children, one per slot.
    /// </summary>
    private void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        if (vObj == null) return;
        vObj.SetActive(true);
        // Rows inside the filtered data show their units, and slots past the row's length show an
        // empty slot with its background. For example, a last row of two units shows units in
        // slots 0 and 1 and empty slots 2 to 5.
        if (nIndex < m_BagList.Count)
        {
            var vRowUnit = m_BagList[nIndex];
            if (vRowUnit != null)
            {
                for (int i = 0; i < BAG_COLUMNS; i++)
                {
                    GameObject uItem = vObj.transform.GetChild(i).gameObject;
                    uItem.SetActive(true);
                    if (i < vRowUnit.Count)
                    {
                        SMDOldGodDiamondUnit cell = vRowUnit[i];
                        if (cell != null)
                        {
                            var item = this.CheckAndAddComp<GuShenDiamondItemCtrl>(uItem);
                            item.IsShowBagItemBg = false;
                            item.ChangeItem(cell);
                            // The item's button is turned on only when function-open bit 290 is
                            // set for the player.
                            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 290))
                            {
                                item.IsShowBtn(true);
                            }
                            item.CanShowCombatArrow(false);
                            item.SetDefaultButtonClick();
                        }
                    }
                    else
                    {
                        var item = this.CheckAndAddComp<GuShenDiamondItemCtrl>(uItem);
                        item.IsShowBagItemBg = true;
                        item.ChangeItem(null);
                        item.CanShowCombatArrow(false);
                        item.SetDefaultButtonClick();
                    }
                }
            }
        }
        else
        {
            // Rows past the filtered data draw all six slots as empty backgrounds.
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject uItem = vObj.transform.GetChild(i).gameObject;
                uItem.SetActive(true);
                var item = this.CheckAndAddComp<GuShenDiamondItemCtrl>(uItem);
                item.IsShowBagItemBg = true;
                item.ChangeItem(null);
                item.CanShowCombatArrow(false);
                item.SetDefaultButtonClick();
            }
        }
    }

    /// <summary>
    /// Rebuilds m_BagList from the current bag and filter. Units are first sorted by
    /// GuShenData.CompareToDiamondBag, so rows follow that order. Units with no entry in
    /// FB_OldGodDiamondBaseProvider are dropped.
    /// </summary>
    void GetBagListBySelect()
    {
        m_SelectBagList.Clear();
        m_SortBagList.Clear();
        m_SortBagList.AddRange(GuShenData.DiamondBagList);
        m_SortBagList.Sort((x, y) =>
        {
            return GuShenData.CompareToDiamondBag(x, y);
        });
        for (var i = 0; i < m_SortBagList.Count; i++)
        {
            SMDOldGodDiamondUnit diamondUnit = m_SortBagList[i];
            var itemBase = FB_OldGodDiamondBaseProvider.Instance.GetDataById(diamondUnit.Id);
            if(itemBase != null)
            {
                // A unit passes when the step filter is -1 or equals its Step, and the god filter
                // is -1 or equals its GodId; units with GodId 0 pass any god filter. For example,
                // with filter {3, 5}, a step-3 unit of god 0 is kept but a step-3 unit of god 4 is
                // not.
                if (m_SelectIndex[0] == -1)
                {
                    if(m_SelectIndex[1] != -1)
                    {
                        if(itemBase.GodId == m_SelectIndex[1] || itemBase.GodId == 0)
                        {
                            m_SelectBagList.Add(m_SortBagList[i]);
                        }
                    }
                    else
                    {
                        m_SelectBagList.Add(m_SortBagList[i]);
                    }
                }
                else if(itemBase.Step == m_SelectIndex[0])
                {
                    if(m_SelectIndex[1] != -1)
                    {
                        if(itemBase.GodId == m_SelectIndex[1] || itemBase.GodId == 0)
                        {
                            m_SelectBagList.Add(m_SortBagList[i]);
                        }
                    }
                    else
                    {
                        m_SelectBagList.Add(m_SortBagList[i]);
                    }
                }
            }
        }
        // For example, 14 kept units give rowLen 2 and residue 2: two full rows of six, then a row
        // holding units 12 and 13.
        var rowLen = m_SelectBagList.Count / BAG_COLUMNS;
        var residue = m_SelectBagList.Count % BAG_COLUMNS;
        for (var i = 0; i < rowLen; i++)
        {
            var tmpList = new List<SMDOldGodDiamondUnit>();
            for (var j = 0; j < BAG_COLUMNS; j++)
            {
                tmpList.Add(m_SelectBagList[i * BAG_COLUMNS + j]);
            }
            m_BagList.Add(tmpList);
        }

        if (residue > 0)
        {
            m_ResidueBagList.Clear();
            for (var i = 0; i < residue; ++i)
            {
                m_ResidueBagList.Add(m_SelectBagList[rowLen * BAG_COLUMNS + i]);
            }
            m_BagList.Add(m_ResidueBagList);
        }
    }

    /// <summary>
    /// Builds the step dropdown: entries named and labelled 9 down to 1, then an entry named -1 for
    /// all steps. OnStepBtnClick parses the entry name into the filter, so names must stay
    /// integers.
    /// </summary>
    void InitStepPanel()
    {        
        int nCount = 0;
        for (int i = 9; i > 0; i--)
        {
            // Step entries are built from the same template object as the god entries.
            GameObject AnnounceItem = UITool.GetOrCreateGo(nCount, m_StepGrid.transform, m_GuShenUnit);
            AnnounceItem.name = i.ToString();
            var label = AnnounceItem.transform.GetChild(0);
            if (label != null)
            {
                var temp = label.gameObject.GetComponent<UILabel>();
                if (temp != null)
                {
                    UIManager.SetLabel(temp, i.ToString() + StrDictionary.GetClientDictionaryString(1662355));
                }
            }
            UIEventListener.Get(AnnounceItem).onClick = OnStepBtnClick;
            nCount++;
        }

        //全部
        GameObject AAnnounceItem = UITool.GetOrCreateGo(nCount, m_StepGrid.transform, m_GuShenUnit);
        AAnnounceItem.name = "-1";
        var Lab = AAnnounceItem.transform.GetChild(0);
        if (Lab != null)
        {
            var temp = Lab.gameObject.GetComponent<UILabel>();
            if (temp != null)
            {
                UIManager.SetLabel(temp, StrDictionary.GetClientDictionaryString(1662112));
            }
        }
        UIEventListener.Get(AAnnounceItem).onClick = OnStepBtnClick;
        nCount++;

        // nCount is 10 here: nine steps plus the entry for all steps.
        UITool.SetChildActiveFalse(nCount, m_StepGrid.transform);
        m_StepGrid.Reposition();
        m_StepScrollView.ResetPosition();

        // The open button starts on the same dictionary text as the entry for all steps, matching
        // the initial -1 filter.
        m_StepOpenBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662112);
    }

    /// <summary>
    /// Parses the clicked entry's name into the step filter and copies its Label text onto the open
    /// button. A name that is not an integer would make int.Parse throw.
    /// </summary>
    void OnStepBtnClick(GameObject go)
    {
        m_SelectIndex[0] = int.Parse(go.name);
        m_StepOpenBtn.transform.Find("Label").GetComponent<UILabel>().text = go.transform.Find("Label").GetComponent<UILabel>().text;
        CloseStepPanel();
        RefreshBagBySelectType();
    }

    void OpenStepPanel()
    {
        m_StepPanel.SetActive(true);
        // The arrow on the open button is turned 180 degrees while the list is shown, and
        // CloseStepPanel turns it back to 0.
        m_StepOpenBtn.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    void CloseStepPanel()
    {
        m_StepPanel.SetActive(false);
        m_StepOpenBtn.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// Builds the god dropdown with one entry per record from FB_OldGodUnitBaseProvider, named by
    /// its key, then an entry named -1 for all gods. The key becomes the god filter compared
    /// against a diamond's GodId.
    /// </summary>
    void InitGuShenSelectPanel()
    {
        int nCount = 0;
        foreach (var guShen in FB_OldGodUnitBaseProvider.Instance.GetData())
        {
            var guShenItem = UITool.GetOrCreateGo(nCount, m_GuShenGrid.transform, m_GuShenUnit);
            guShenItem.name = guShen.Key.ToString();
            var label = guShenItem.transform.GetChild(0);
            if (label != null)
            {
                var temp = label.gameObject.GetComponent<UILabel>();
                if (temp != null)
                {
                    UIManager.SetLabel(temp, guShen.Value.Name);
                }
            }
            UIEventListener.Get(guShenItem).onClick = OnGuShenBtnClick;
            nCount++;
        }

        //全部
        GameObject AAnnounceItem = UITool.GetOrCreateGo(nCount, m_GuShenGrid.transform, m_GuShenUnit);
        AAnnounceItem.name = "-1";
        var Lab = AAnnounceItem.transform.GetChild(0);
        if (Lab != null)
        {
            var temp = Lab.gameObject.GetComponent<UILabel>();
            if (temp != null)
            {
                UIManager.SetLabel(temp, StrDictionary.GetClientDictionaryString(1662112));
            }
        }
        UIEventListener.Get(AAnnounceItem).onClick = OnGuShenBtnClick;
        nCount++;

        UITool.SetChildActiveFalse(nCount, m_GuShenGrid.transform);
        m_GuShenGrid.Reposition();
        m_GuShenScrollView.ResetPosition();
        
        m_GuShenOpenBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662112);
    }

    /// <summary>
    /// Works like OnStepBtnClick, but writes the god filter into element 1.
    /// </summary>
    void OnGuShenBtnClick(GameObject go)
    {
        var godId = go.name;
        m_SelectIndex[1] = int.Parse(godId);
        m_GuShenOpenBtn.transform.Find("Label").GetComponent<UILabel>().text = go.transform.Find("Label").GetComponent<UILabel>().text;
        CloseGuShenPanel();
        RefreshBagBySelectType();
    }

    void OpenGuShenPanel()
    {
        m_GuShenPanel.SetActive(true);
        m_GuShenOpenBtn.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    void CloseGuShenPanel()
    {
        m_GuShenPanel.SetActive(false);
        m_GuShenOpenBtn.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// Plays the close sound before closing. In this class it is reached through
    /// OnGetDiamondBtnClick.
    /// </summary>
    void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(UIInfo.GuShenDiamondBagTip);
    }

    void OnGetDiamondBtnClick()
    {
        // Closes this tip first, then opens UI 628 and fires Event_OnDiamondTabSelect with value 3
        // from its show callback.
        OnCloseBtnClick();
        UIManager.ShowUI(628, (bool bsync, object[] args) =>
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 3);
        });
    }
}
