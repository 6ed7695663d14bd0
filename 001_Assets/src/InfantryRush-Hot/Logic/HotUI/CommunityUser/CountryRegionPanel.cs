/*
 * Shows a scrollable list of area codes as a picker and reports the chosen entry back to an
 * AccountBindingPanel. Awake wires the three buttons and then runs Start, which builds one
 * CountryRegionItem per FB_AreaCode record, so the list exists before any Init call. Init scrolls
 * to and highlights the remembered choice, and each item reports clicks through Select. OK passes
 * the chosen 1-based list position to the binding panel and hides the picker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class CountryRegionPanel : ComponentBase
{
    #region 界面属性
    GameObject ListItemPrefab;
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    GameObject itemRoot01;

    private AccountBindingPanel m_AccountBindingPanel;
    private List<CountryRegionItem> m_ItemList = new List<CountryRegionItem>();

    /// <summary>
    /// This is a 1-based position in m_ItemList, not an area-code key. Init never resets it, so
    /// each Init reopens on the last choice.
    /// </summary>
    int m_SelectID = 1;

    #endregion
    #region 界面功能

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        ListItemPrefab = attrList.m_lstGameObj[0];
        m_ScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOK));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickCancel));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickClose));

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public override void Awake()
    {
        this.InitInspector();
        OnEnable();
        Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    void Start()
    {
        Dictionary<int, Shark.FB_AreaCode> lst = FB_AreaCodeProvider.Instance.GetData();
        // Items follow the dictionary's enumeration order, and that order decides the 1-based
        // index that Select stores.
        foreach (int key in lst.Keys)
        {
            GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, ListItemPrefab);
            CountryRegionItem item = CheckAndAddComp<CountryRegionItem>(go);
            item.Init(this, string.Format("{0}（+{1}）", lst[key].Name, lst[key].FrontNumber));
            m_ItemList.Add(item);
        }
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    public void Init(AccountBindingPanel panel)
    {
        m_ScrollView.ResetPosition();
        // Offsets by 45 units for each row beyond the third. For example, m_SelectID 10 moves 7 *
        // 45 = 315, while 1 to 3 stay at 0.
        m_ScrollView.MoveRelative(new Vector3(0, Math.Max(m_SelectID - 3, 0) * 45, 0));
        // Start must already have filled at least m_SelectID items.
        Select(m_ItemList[m_SelectID - 1]);

        m_AccountBindingPanel = panel;
    }

    void OnClickOK()
    {
        m_AccountBindingPanel.SetSelection(m_SelectID);

        SetRootObjActive(false);
    }

    void OnClickCancel()
    {
        SetRootObjActive(false);
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    public void Select(CountryRegionItem o)
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // Every item is told whether it is the match, so only the chosen one stays
            // highlighted. An item not in the list clears every highlight and leaves m_SelectID
            // unchanged.
            m_ItemList[i].Select(m_ItemList[i] == o);
            if (m_ItemList[i] == o)
            {
                m_SelectID = i + 1;
            }
        }
    }
    #endregion
}
