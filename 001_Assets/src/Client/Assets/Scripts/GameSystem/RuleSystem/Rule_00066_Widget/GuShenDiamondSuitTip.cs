/*
 * Builds a two-level tab tree of suit configurations from FB_OldGodSuitBaseProvider, grouped by
 * god id, and shows the attributes of the chosen suit. Awake binds the widgets from the attribute
 * list, then OnInitTabData fills m_SuitBaseDic and the main grid, and a coroutine selects the
 * first main tab and the first sub tab. Clicking a main tab fills the sub grid under it and pushes
 * the later main tabs down. Clicking a sub tab stores it and rebuilds the attribute table from its
 * config. The handlers share the selection through m_curMainTableItem and m_curSubTableItem.
 */
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class GuShenDiamondSuitTip : ComponentBase
{
    private UIScrollView m_LeftScrollView;
    private UIGrid m_MainGrid;
    private UIGrid m_SubGrid;
    private GameObject m_MainTabInfo;
    private GameObject m_SubTabIinfo;

    private UIScrollView m_AttrScrollView;
    private UITable m_AttrTable;
    private GameObject m_AttrInfo;

    private UICommonTitle m_title;
    private GuShenDiamondSuitMainInfo m_curMainTableItem;
    private GuShenDiamondSuitSubInfo m_curSubTableItem;

    /// <summary>
    /// Vertical offset added to the selected main tab's local position to place the sub grid; Awake
    /// sets it to 164.
    /// </summary>
    private int m_yOffset;
    private Vector3 m_oneCompoundOrgPos;
    private bool m_bIsInited;
    private List<FB_ItemCompoundType> m_itemCompoundTypeList = null;
    /// <summary>
    /// Maps each god id to its suit ids, with no duplicates per god; it is filled once in
    /// OnInitTabData and read when a main tab is clicked.
    /// </summary>
    private Dictionary<int, List<int>> m_SuitBaseDic;

    public override void Awake()
    {
        m_yOffset = 164;
        m_bIsInited = false;
        m_SuitBaseDic = new Dictionary<int, List<int>>();
        // SetAttributes must run first, because building the tabs uses the grids and templates it
        // binds.
        SetAttributes();
        OnInitTabData();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjList = attrList.m_lstGameObj;
        // The indices into the object list are fixed: 0 to 7 are bound here and 8 holds the title.
        m_LeftScrollView = gameObjList[0].GetComponent<UIScrollView>();
        m_MainGrid = gameObjList[1].GetComponent<UIGrid>();
        m_SubGrid = gameObjList[2].GetComponent<UIGrid>();
        m_MainTabInfo = gameObjList[3];
        m_SubTabIinfo = gameObjList[4];
        m_AttrScrollView = gameObjList[5].GetComponent<UIScrollView>();
        m_AttrTable = gameObjList[6].GetComponent<UITable>();
        m_AttrInfo = gameObjList[7];
        m_title = CheckAndAddComp<UICommonTitle>(gameObjList[8]);
        m_title.Init((int)UIWIDGET.GUSHEN_DIAMOND_INFO,
                     true,
                     false,
                     MONEYTYPE.COIN,
                     MONEYTYPE.MONEYTYPE_CF,
                     MONEYTYPE.DIAMOND,
                     MONEYTYPE.MONEYTYPE_END);

        UIManager.SetLabel(attrList.m_lstLabel[0], StrDictionary.GetClientDictionaryString(26662));
    }

    void OnInitTabData()
    {
        int count = 0;
        var iter = FB_OldGodSuitBaseProvider.Instance.GetData().GetEnumerator();
        while (iter.MoveNext())
        {
            var value = iter.Current.Value;
            var key = iter.Current.Key;
            int godId = value.GodId;
            int suitId = key;

            // Groups suit ids by GodId; for example, suits 101 and 102 that both have GodId 5 give
            // the entry 5 -> [101, 102].
            if (!m_SuitBaseDic.ContainsKey(godId))
            {
                m_SuitBaseDic.Add(godId, new List<int> { suitId });
            }
            else
            {
                if (!m_SuitBaseDic[godId].Contains(suitId))
                {
                    m_SuitBaseDic[godId].Add(suitId);
                }
            }
        }
        count = 0;
        var miter = m_SuitBaseDic.GetEnumerator();
        while (miter.MoveNext())
        {
            var key = miter.Current.Key;
            // Creates one main tab per god id, reusing the child at position count or creating one
            // from the template; count is also passed as the tab's index, which the shift logic
            // reads later.
            GameObject mainTabObj = UITool.GetOrCreateGo(count, m_MainGrid.transform, m_MainTabInfo);
            GuShenDiamondSuitMainInfo info = CheckAndAddComp<GuShenDiamondSuitMainInfo>(mainTabObj);
            info.OnInitData(key, count);
            UIEventListener.Get(mainTabObj).onClick = MainTableItemOnClick;
            count++;
        }
        // Hides leftover children from an earlier fill that had more tabs.
        UITool.SetChildActiveFalse(count, m_MainGrid.transform);
        m_MainGrid.Reposition();
        AddAndProcessCoroutine(DelayToSelect(m_MainGrid.transform.GetChild(0).gameObject));
    }

    private void FillSubGrid(List<int> lstSuit,bool bIsMainBtnOnClick)
    {
        GameObject subTabObj;
        int count = 0;
        for (int i = 0; i < lstSuit.Count; i++)
        {
            subTabObj = UITool.GetOrCreateGo(i, m_SubGrid.transform, m_SubTabIinfo);
            GuShenDiamondSuitSubInfo info = CheckAndAddComp<GuShenDiamondSuitSubInfo>(subTabObj);
            info.OnInitData(lstSuit[i]);
            UIEventListener.Get(subTabObj).onClick = SubTableItemOnClick;
            count++;
        }
        // Hides surplus sub tabs left over from a god that had more suits.
        UITool.SetChildActiveFalse(lstSuit.Count, m_SubGrid.transform);
        m_SubGrid.Reposition();
        // Only a main-tab click auto-selects the first sub tab, which refreshes the attribute
        // panel.
        if (bIsMainBtnOnClick && m_SubGrid.transform.childCount > 0)
        {
            SubTableItemOnClick(m_SubGrid.transform.GetChild(0).gameObject);
        }

        // When the main tab is expanded, the main tabs below it are pushed down to make room for
        // the sub list.
        if (m_curMainTableItem.Selected)
        {
            ShiftMainGuShenDiamondSuitMainInfoPosit(m_curMainTableItem, true, lstSuit.Count);
        }
    }

    private void ShiftMainGuShenDiamondSuitMainInfoPosit(GuShenDiamondSuitMainInfo vGuShenDiamondSuitMainInfo, bool bExpand, int nCount)
    {
        m_SubGrid.Reposition();
        m_MainGrid.Reposition();
        if (bExpand)
        {
            // Reposition has just restored the grid layout, so the shift does not add up over
            // repeated calls; with cellHeight 60 and 3 suits, each later tab moves by -(3*60)-1 =
            // -181.
            for (int i = m_curMainTableItem.Index + 1; i < m_MainGrid.transform.childCount; i++)
            {
                m_MainGrid.transform.GetChild(i).localPosition += new Vector3(0, -1 * nCount * m_SubGrid.cellHeight - 1);
            }
        }
    }

    /// <summary>
    /// Rebuilds the attribute rows from the selected sub tab's config, and returns without change
    /// when no sub tab is selected or its config is null.
    /// </summary>
    private void UpdateAttrPanel()
    {
        if (m_curSubTableItem == null)
        {
            return;
        }

        FB_OldGodSuitBase suitBase = m_curSubTableItem.BaseConfig;
        if (suitBase == null)
        {
            return;
        }
        GameObject attrObj;
        int count = 0;

        for (int i = 0; i < suitBase.SuitIDListLength; i++)
        {
            // Ids of 0 or below are skipped, so there can be fewer rows than SuitIDListLength; i
            // is passed along so each row keeps its slot position.
            if (suitBase.GetSuitIDList(i) > 0)
            {
                attrObj = UITool.GetOrCreateGo(count, m_AttrTable.transform, m_AttrInfo);
                GuShenDiamondSuitAttr info = CheckAndAddComp<GuShenDiamondSuitAttr>(attrObj);
                info.OnInitData(suitBase.GetSuitIDList(i), i);
                count++;
            }
        }
        
        UITool.SetChildActiveFalse(count, m_AttrTable.transform);
        m_AttrTable.Reposition();
        // Scrolls the attribute view back to its start after the rows change.
        m_AttrScrollView.ResetPosition();
    }

    private void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUNDDEFINE.CS_MENUSHRINK);

        // Clicking the tab that is already open collapses it: this hides the sub grid, resets the
        // scroll view position and clip offset, springs the panel, and clears the selection, so
        // the next click takes the fresh-selection path.
        if (m_curMainTableItem != null && m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo)
        {
            m_curMainTableItem.Selected = false;
            m_SubGrid.gameObject.SetActive(false);

            m_LeftScrollView.RestrictWithinBounds(true);
            m_LeftScrollView.transform.localPosition = new Vector3(-32, -18);
            m_LeftScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            m_MainGrid.Reposition();

            SpringPanel.Begin(m_LeftScrollView.panel.gameObject, m_LeftScrollView.transform.localPosition + new Vector3(0, 0.1f, 0), 20);
            m_curMainTableItem = null;
            return;
        }
        else if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo)
        {
            // The same tab is current but collapsed: it reopens without refilling the sub grid,
            // and calling the shift with bExpand false only re-lays out the grids.
            m_curMainTableItem.Selected = true;
            m_SubGrid.gameObject.SetActive(true);
            ShiftMainGuShenDiamondSuitMainInfoPosit(m_curMainTableItem, false, 0);
            return;
        }
        else
        {
            if (m_curMainTableItem != null)
            {
                // A different tab was clicked, so the old one is deselected before the new one
                // takes its place.
                m_curMainTableItem.Selected = false;
            }
        }

        m_curMainTableItem = CheckAndAddComp<GuShenDiamondSuitMainInfo>(vGo);
        m_curMainTableItem.Selected = true;
        m_SubGrid.gameObject.SetActive(true);
        m_MainGrid.Reposition();
        // Places the sub grid relative to the newly selected main tab.
        m_SubGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);

        // Passing true makes FillSubGrid click the first sub tab by itself.
        FillSubGrid(m_SuitBaseDic[m_curMainTableItem.GodId], true);
    }

    private void SubTableItemOnClick(GameObject vGo)
    {
        // Deselects the previous sub tab before the new one is selected and the attribute panel is
        // refreshed.
        if (m_curSubTableItem != null && m_curSubTableItem.Selected)
        {
            m_curSubTableItem.Selected = false;
        }

        m_curSubTableItem = CheckAndAddComp<GuShenDiamondSuitSubInfo>(vGo);
        m_curSubTableItem.Selected = true;
        UpdateAttrPanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUNDDEFINE.CS_MENUSHRINK);
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI((int)UIWIDGET.GUSHEN_DIAMOND_INFO);
    }

    IEnumerator DelayToSelect(GameObject vGo, int subIndex = 0)
    {
        // Yields once so the first selection runs after initialization returns; the sub tab at
        // subIndex is then clicked on top of the automatic first-sub selection.
        yield return 3;
        MainTableItemOnClick(vGo);
        Transform t = m_SubGrid.transform.GetChild(subIndex);
        if (t != null)
        {
            SubTableItemOnClick(t.gameObject);
        }
        else
        {
            SubTableItemOnClick(m_SubGrid.transform.GetChild(0).gameObject);
        }
    }

}
