/*
 * Drives a two-level category list and a compound screen: main pages and sub-types come from
 * FB_PeiShiCompoundType rows filtered by the secondTab given to Init. Picking a main entry fills
 * the sub grid, and the first sub-type is selected automatically. A sub-type lists its compound
 * targets as point rows, and picking a row fills the right panel with the target, its first
 * required material and a page-specific substitute material, with counts taken from the backpack.
 * The compound button checks stock and bound/unbound counts, may ask for confirmation, then sends
 * CG_NewCompound_Ask. The GC_NewCompound_Ret and item-update events play the success effect and
 * refresh the counts.
 */
using Framework.Manager;
using Games.Item;
using hotfix.FB;
using Shark;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PeiShiCompoundPanel : ComponentBase
{
    private UIItemCtrl m_tgtItemCtrl;
    private UILabel m_tgtDiamondNameLabel;
    private GameObject m_tgtContainer;
    private GameObject m_targetMask;
    private GameObject m_effectContainer;
    private GameObject m_compoundBtn;

    private UIScrollView m_newScrollView;
    private UIGrid m_mainGrid;
    private UIGrid m_subGrid;
    private GameObject m_prfbPeiShiMainTypeItem;
    private GameObject m_prfbPeiShiSubItem;

    private UIItemCtrl m_leftItemCtrl;
    private GameObject m_leftLock;
    private UIItemCtrl m_rightItemCtrl;
    private GameObject m_rightLock;
    private GameObject m_emptyPanel;
    private GameObject m_compoundPanel;
    private GameObject m_selectPointPanel;
    private GameObject m_prfbPeiShiPointTableItem;
    private UIScrollView m_peiShiPointScrollView;
    private UIGrid m_peiShiPointGrid;
    private UILabel m_compoundTargetTitleLabel;
    private UILabel m_bottomTips1Label;
    private UILabel m_bottomTips2Label;

    private CItemContainer m_backPack;

    /// <summary>
    /// Vertical offset from the selected main entry to where the sub grid is placed below it.
    /// </summary>
    private int m_yOffset = -65;

    private bool m_isOnOneCompound = false;
    /// <summary>
    /// Scroll view position captured in Awake, which InitScrollView springs back to each time the
    /// lists are rebuilt.
    /// </summary>
    private Vector2 m_orgScrollViewPos;

    private const int MAX_COMPOUND_DIAMOND_COUNT = 3;
    //是否来自背包面板
    private bool m_isFromBag;
    //镶嵌数据类
    private InlayData m_inlayData;
    /// <summary>
    /// Filters compound types by their SecondTab column; -1 until Init sets it.
    /// </summary>
    private int secondTab = -1;
    private const string COMPOUND_EFFECT_NAME = "WS_UI_hecheng_03";
    //按钮特效名
    private const string BTN_EFFECT_NAME = "WS_UI_jinengshengji_anniu";
    private string effectName = "";

    private const int RECOMMEND_HEAD_CONFIG_ID = 2801;
    private const int RECOMMEND_OTHER_CONFIG_ID = 2802;
    private const int MAIN_TYPE_NAME_FIRST_ID = 1576;
    private const int PEISHI_COMPOUND_UI_ID = 66;
    private const int MESSAGE_BOX_UI_ID = 88;

    ScrollviewItemFit m_autoSelectItem = null;

    public override void Awake()
    {
        // Must run first: it binds m_targetMask, m_newScrollView and the other references used on
        // the next lines.
        SetAttributes();
        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        m_autoSelectItem = null;

        m_isOnOneCompound = false;
        m_isFilled = false;
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;

        m_targetMask.SetActive(false);
        m_orgScrollViewPos = m_newScrollView.transform.localPosition;
    }

    public void Init(int secondTab)
    {
        // Order matters: InitScrollView fills m_dataDic and the main grid, which CheckSelectItem
        // then searches.
        this.secondTab = secondTab;
        m_dataDic = new Dictionary<int, List<int>>();
        InitScrollView();
        SetRightPanelState(ERightPanelState.Empty);
        CheckSelectItem();
    }

    //找对应id的第一个存在的页签
    private void CheckSelectItem()
    {
        // Only acts when InlayData carries an item id; the id is consumed (reset to -1) so
        // reopening the panel does not repeat the selection.
        if(m_inlayData.CurrentItemId != -1)
        {
            PeiShiMainTypeItem tempItem = null;
            m_useItemId = m_inlayData.CurrentItemId;
            m_inlayData.CurrentItemId = -1;
            m_selectMainIndex = -1;
            m_selectSubIndex = -1;

            int mainIndex = 0;
            // mainIndex counts dictionary entries in the same enumeration InitScrollView used to
            // create main grid children, so it doubles as a child index. No break is taken, so if
            // several sub-types match, the last match is kept.
            foreach(KeyValuePair<int, List<int>> pair in m_dataDic)
            {
                List<int> lst = pair.Value;
                for (int j = 0; j < lst.Count; j++)
                {
                    FB_PeiShiCompoundType tempData = FB_PeiShiCompoundTypeProvider.Instance.GetDataById(lst[j]);
                    if(IsMatch(tempData, m_useItemId))
                    {
                        m_selectMainIndex = mainIndex;
                        m_selectSubIndex = j;
                    }
                }
                mainIndex++;
            }

            if(m_selectMainIndex != -1)
            {
                if (m_selectMainIndex >= 0 && m_selectMainIndex < m_mainGrid.transform.childCount)
                {
                    tempItem = CheckAndAddComp<PeiShiMainTypeItem>(m_mainGrid.transform.GetChild(m_selectMainIndex).gameObject, true, null);
                }
            }
            else if (m_mainGrid.transform.childCount > 0)    //找推荐
            {
                FB_ClientConfig cfg1 = FB_ClientConfigProvider.Instance.GetDataById(RECOMMEND_HEAD_CONFIG_ID);
                FB_ClientConfig cfg2 = FB_ClientConfigProvider.Instance.GetDataById(RECOMMEND_OTHER_CONFIG_ID);
                if (cfg1 != null && cfg1.Param == m_useItemId)
                {
                    tempItem = CheckAndAddComp<PeiShiMainTypeItem>(m_mainGrid.transform.GetChild(0).gameObject, true, null);
                }
                else if(cfg2 != null && cfg2.Param == m_useItemId)
                {
                    if (m_mainGrid.transform.childCount > 1)
                        tempItem = CheckAndAddComp<PeiShiMainTypeItem>(m_mainGrid.transform.GetChild(1).gameObject, true, null);
                    else
                        tempItem = CheckAndAddComp<PeiShiMainTypeItem>(m_mainGrid.transform.GetChild(0).gameObject, true, null);
                }
            }

            // Selection is deferred to a coroutine; only the main entry is known here, and sub and
            // point indexes are resolved there.
            if (tempItem != null)
                AddAndProcessCoroutine(DelayToSelect(tempItem.gameObject));
        }
    }

    /// <summary>
    /// Returns true when any non -1 compound id in the type has a first required id equal to
    /// nItemId; only index 0 of each requirement list is compared.
    /// </summary>
    private bool IsMatch(FB_PeiShiCompoundType vPeiShiCompoundType, int nItemId)
    {
        List<int> tempPeiShiList = FBTools.GetListInt(vPeiShiCompoundType.GetCompoundIDList, vPeiShiCompoundType.CompoundIDListLength);
        for(int i=0; i<tempPeiShiList.Count; i++)
        {
            if (tempPeiShiList[i] == -1)
                continue;
            FB_PeiShiCompoundBase temppbase = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(tempPeiShiList[i]);
            if (temppbase.GetRequireIDList(0) == nItemId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Yielding a plain int resumes on the next frame. After that it clicks the main entry, then
    /// the remembered sub-type. After one more frame it clicks the first point row whose first
    /// requirement is m_useItemId. The point lookup is skipped if the sub index is out of range.
    /// </summary>
    private IEnumerator DelayToSelect(GameObject vGo)
    {
        yield return (int)3;
        MainTableItemOnClick(vGo);
        if(m_selectSubIndex >= 0 && m_selectSubIndex < m_subGrid.transform.childCount)
        {
            SubTableItemOnClick(m_subGrid.transform.GetChild(m_selectSubIndex).gameObject);
            yield return (int)3;
            for(int i=0; i<m_pointList.Count; i++)
            {
                if(m_pointList[i].m_peiShiCompoundBase.GetRequireIDList(0) == m_useItemId)
                {
                    PeiShiPointTableItemOnClick(m_pointList[i].gameObject);
                    break;
                }
            }
        }
    }

    private enum ERightPanelState
    {
        Empty, SelectEquipPoint, Compound
    }

    /// <summary>
    /// Each state shows exactly one of the three right-side panels.
    /// </summary>
    private void SetRightPanelState(ERightPanelState eState)
    {
        switch(eState)
        {
            case ERightPanelState.Empty:
                m_emptyPanel.SetActive(true);
                m_compoundPanel.SetActive(false);
                m_selectPointPanel.SetActive(false);
                break;
            case ERightPanelState.SelectEquipPoint:
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(false);
                m_selectPointPanel.SetActive(true);
                // Needs m_curMainTableItem to be set, since the title is formatted with the
                // current main entry's name.
                m_compoundTargetTitleLabel.text = StrDictionary.GetClientDictionaryString(1583, m_curMainTableItem.m_nameLabel.text);
                InitPeiShiPointScrollView();
                break;
            case ERightPanelState.Compound:
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(true);
                m_selectPointPanel.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Returns the type's compound ids in table order with -1 entries dropped; for example [5, -1,
    /// 8] gives [5, 8].
    /// </summary>
    private List<int> GetCurItemIdList(FB_PeiShiCompoundType vPeiShiCompoundType)
    {
        List<int> lstId = new List<int>();
        for (int j = 0; j < vPeiShiCompoundType.CompoundIDListLength; j++)
        {
            if (vPeiShiCompoundType.GetCompoundIDList(j) != -1)
            {
                lstId.Add(vPeiShiCompoundType.GetCompoundIDList(j));
            }
        }

        return lstId;
    }

    private void InitPeiShiPointScrollView()
    {
        List<int> lstId = GetCurItemIdList(m_curSubTableItem.m_peiShiCompoundType);

        // Rows are reused: with 5 ids and 3 existing children, 2 rows are created; with 2 ids and
        // 3 children, surplus rows past the second are hidden.
        int offsetCnt = lstId.Count - m_peiShiPointGrid.transform.childCount;
        GameObject go = null;
        PeiShiPointTableItem tableItem = null;
        if (offsetCnt > 0)
        {
            for (int i = 0; i < offsetCnt; i++)
            {
                go = NGUITools.GetChild(m_peiShiPointGrid.gameObject, itemRoot01, m_prfbPeiShiPointTableItem);
                tableItem = CheckAndAddComp<PeiShiPointTableItem>(go, true, null);
                // The click handler is attached only when a row is created; reused rows keep the
                // one attached earlier.
                UIEventListener.Get(tableItem.gameObject).onClick = PeiShiPointTableItemOnClick;
            }
        }
        else if (offsetCnt < 0)
        {
            NGUITools.HideChildren(m_peiShiPointGrid, itemRoot01, lstId.Count);
        }
        if (m_pointList == null)
        {
            m_pointList = new List<PeiShiPointTableItem>();
        }
        else
        {
            m_pointList.Clear();
        }
        // Every visible row is reset to unselected and rebound to its compound base and item data
        // by index, and m_pointList is rebuilt to match.
        for (int i = 0; i < lstId.Count; i++)
        {
            go = m_peiShiPointGrid.GetChild(i).gameObject;
            go.SetActive(true);
            tableItem = CheckAndAddComp<PeiShiPointTableItem>(go, true, null);
            m_pointList.Add(tableItem);

            tableItem.m_peiShiCompoundBase = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(lstId[i]);
            tableItem.Selected = false;
            CItem tempItem = new CItem();
            tempItem.ItemId = lstId[i];
            tableItem.m_commonItem = FB_CommonItemProvider.Instance.GetDataById(tempItem.ItemId);
            tableItem.m_itemCtrl.ChangeItem(tempItem);
            tableItem.m_itemCtrl.SetShowGetWay(false);
            tableItem.SetName(tableItem.m_commonItem.Name);
        }

        m_peiShiPointGrid.Reposition();
        m_peiShiPointScrollView.ResetPosition();
    }

    /// <summary>
    /// Copies the row's compound base and item into the target fields that SetRightInfo,
    /// CheckCondiction and the compound path all read.
    /// </summary>
    private void PeiShiPointTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        PeiShiPointTableItem tableItem = CheckAndAddComp<PeiShiPointTableItem>(vGo, true, null);
        m_targetPeiShiCompoundBase = tableItem.m_peiShiCompoundBase;
        m_targetItemId = tableItem.m_commonItem.Id;
        m_targetCommonItem = tableItem.m_commonItem;
        SetRightPanelState(ERightPanelState.Compound);

        SetRightInfo(m_targetCommonItem);
    }
    FB_CommonItem m_targetCommonItem;
    FB_PeiShiCompoundBase m_targetPeiShiCompoundBase;
    Vector3 m_oneCompoundOrgPos;
    int m_targetItemId;

    /// <summary>
    /// True when the compound must draw on the substitute (right) item because the required
    /// material alone is short; ContinueCompound branches on it.
    /// </summary>
    bool m_isAdditional = false;

    /// <summary>
    /// 填充右侧数据
    /// </summary>
    /// <param name="vCommonItem"></param>
    private void SetRightInfo(FB_CommonItem vCommonItem)
    {
        // The argument only gates the null check; the body reads m_targetCommonItem and
        // m_targetPeiShiCompoundBase set by PeiShiPointTableItemOnClick.
        if (vCommonItem == null) return;
        CItem commonitem = new CItem();
        commonitem.ItemId = m_targetCommonItem.Id;
        commonitem.ItemCount = 1;
        commonitem.BindFlag = false;
        m_tgtItemCtrl.ChangeItem(commonitem);
        m_tgtItemCtrl.SetShowGetWay(false);

        commonitem = new CItem();
        // Left slot shows the first required material with the backpack count; the label colour
        // compares that count with the first required amount.
        commonitem.ItemId = m_targetPeiShiCompoundBase.GetRequireIDList(0);
        commonitem.ItemCount = m_backPack.GetItemCountByDataId(commonitem.ItemId);
        m_leftItemCtrl.ChangeItem(commonitem);
        m_leftItemCtrl.SetShowGetWay(true);
        m_leftLock.SetActive(false);

        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl.m_ItemCount, commonitem.ItemCount, m_targetPeiShiCompoundBase.GetRequireNumList(0));

        commonitem = new CItem();
        // The substitute item comes from a config chosen by page: page 1 gives 2801 and page 2
        // gives 2802. If the config is missing, ItemId stays at its default.
        FB_ClientConfig cfg = FB_ClientConfigProvider.Instance.GetDataById(RECOMMEND_HEAD_CONFIG_ID + (int)(m_curMainTableItem.m_pageIndex) - 1);
        if (cfg != null)
            commonitem.ItemId = cfg.Param;
        commonitem.ItemCount = m_backPack.GetItemCountByDataId(commonitem.ItemId);
        m_rightItemCtrl.ChangeItem(commonitem);
        m_rightItemCtrl.SetShowGetWay(true);
        // Forces a visible "0" so an empty substitute stack still shows a count.
        if(commonitem.ItemCount <= 0)
        {
            m_rightItemCtrl.m_ItemCount.text = "0";
            m_rightItemCtrl.m_ItemCount.gameObject.SetActive(true);
        }
        m_rightLock.SetActive(false);

        // Shortfall of the required material: needing 10 with 6 held gives 4. If 5 substitutes are
        // held (5 >= 4), the number gets the first colour tag, otherwise the second.
        int lackNum = 0;
        if(m_leftItemCtrl.Item.ItemCount < m_targetPeiShiCompoundBase.GetRequireNumList(0))
        {
            lackNum = m_targetPeiShiCompoundBase.GetRequireNumList(0) - m_leftItemCtrl.Item.ItemCount;
        }
        string tempOffsetNum = string.Empty;
        if (m_rightItemCtrl.Item.ItemCount >= lackNum)
        {
            tempOffsetNum = "[1851a6]" + lackNum + "[-]";
        }
        else
        {
            tempOffsetNum = "[FF0A0A]" + lackNum + "[-]";
        }
        // Bottom tips use different dictionary strings for the HeadWare page and for any other
        // page.
        if (m_curMainTableItem.m_pageIndex == PeiShiMainTypeItem.EPageIndex.HeadWare)
        {
            m_bottomTips1Label.text = StrDictionary.GetClientDictionaryString(1579, m_rightItemCtrl.Item.ItemCount);
            m_bottomTips2Label.text = StrDictionary.GetClientDictionaryString(1580, tempOffsetNum);
        }
        else
        {
            m_bottomTips1Label.text = StrDictionary.GetClientDictionaryString(1581, m_rightItemCtrl.Item.ItemCount);
            m_bottomTips2Label.text = StrDictionary.GetClientDictionaryString(1582, tempOffsetNum);
        }
    }
    //大类数据字典
    private Dictionary<int, List<int>> m_dataDic;

    private PeiShiMainTypeItem m_curMainTableItem;
    private PeiShiSubTypeItem m_curSubTableItem;

    /// <summary>
    /// Pages 1 to this value are probed in InitScrollView; pages with no matching types get no main
    /// entry.
    /// </summary>
    private const int MAX_PAGE_COUNT = 2;           //大类最多个数

    private int m_useItemId;
    private int m_selectMainIndex;
    private int m_selectSubIndex;
    private List<PeiShiMainTypeItem> m_mainTypeList;
    private List<PeiShiSubTypeItem> m_subTypeList;
    private List<PeiShiPointTableItem> m_pointList;

    /// <summary>
    /// 根据大类字典初始化左侧滚动条里的所有内容
    /// </summary>
    private void InitScrollView()
    {
        m_curMainTableItem = null;
        m_curSubTableItem = null;
        // Hides all main and sub rows (keep count 0) before rebuilding, so stale entries from a
        // previous Init do not remain visible.
        NGUITools.HideChildren(m_mainGrid, itemRoot02, 0);
        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);
        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos,5);

        GameObject go = null;
        PeiShiMainTypeItem tableItem = null;
        List<int> lstPeiShi = null;
        m_mainTypeList = new List<PeiShiMainTypeItem>();
        int i = 0;
        for (i = 0; i < MAX_PAGE_COUNT; i++)
        {
            lstPeiShi = GetPeiShiSubTypesList(i + 1);
            if(lstPeiShi != null && lstPeiShi.Count > 0)
            {
                m_dataDic.Add(i + 1, lstPeiShi);
            }
        }

        i = 0;
        // Index is the entry's grid position, which ShiftMainDiamondTypeItemPosit uses to push
        // later entries down. The name id is offset by page key: key 1 gives 1576 and key 2 gives
        // 1577.
        foreach (KeyValuePair<int, List<int>> kp in m_dataDic)
        {
            go = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot02, m_prfbPeiShiMainTypeItem);
            go.SetActive(true);
            tableItem = CheckAndAddComp<PeiShiMainTypeItem>(go, true, null);
            m_mainTypeList.Add(tableItem);

            tableItem.Index = i;
            tableItem.m_pageIndex = (PeiShiMainTypeItem.EPageIndex)kp.Key;
            tableItem.m_nameLabel.text = StrDictionary.GetClientDictionaryString(MAIN_TYPE_NAME_FIRST_ID + kp.Key - 1);
            UIEventListener.Get(go).onClick = MainTableItemOnClick;
            i++;
        }
        m_mainGrid.Reposition();
    }

    private void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // Clicking the already-open entry collapses it by hiding the sub grid and re-laying out
        // the main grid.
        if (m_curMainTableItem != null && m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo)
        {
            m_curMainTableItem.Selected = false;
            m_subGrid.gameObject.SetActive(false);
            m_mainGrid.Reposition();
            return;
        }

        // Clicking the current entry while it is collapsed re-expands it without rebuilding the
        // sub grid.
        if (m_curMainTableItem != null && m_curMainTableItem.gameObject == vGo)
        {
            m_curMainTableItem.Selected = true;
            m_subGrid.gameObject.SetActive(true);
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
            return;
        }

        if (m_curMainTableItem != null)
        {
            m_curMainTableItem.Selected = false;
        }

        m_curMainTableItem = CheckAndAddComp<PeiShiMainTypeItem>(vGo, true, null);

        m_curMainTableItem.Selected = true;

        m_subGrid.gameObject.SetActive(true);

        m_mainGrid.Reposition();

        // A newly chosen entry places the sub grid m_yOffset below itself, then FillSubGrid
        // rebuilds the sub rows and selects the first.
        m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3(0, m_yOffset);

        List<int> lstPeiShi = GetPeiShiSubTypesList((int)m_curMainTableItem.m_pageIndex);

        FillSubGrid(lstPeiShi, true);
    }

    /// <summary>
    /// Returns the ids of every compound type whose SecondTab equals the panel's secondTab and
    /// whose Page equals pageIndex, in table order; the list is empty when nothing matches.
    /// </summary>
    private List<int> GetPeiShiSubTypesList(int pageIndex)
    {
        List<int> lstPeiShiSubTypes = new List<int>();
        List<FB_PeiShiCompoundType> lstPeiShiTypes = FB_PeiShiCompoundTypeProvider.Instance.ListData;
        for (int i = 0; i < lstPeiShiTypes.Count; i++)
        {
            if (lstPeiShiTypes[i].SecondTab == secondTab &&
                lstPeiShiTypes[i].Page == pageIndex)
            {
                lstPeiShiSubTypes.Add(lstPeiShiTypes[i].ID);
            }
        }

        return lstPeiShiSubTypes;
    }

    /// <summary>
    /// Hides all sub rows, then rebuilds one row per type id, with each row reset to unselected.
    /// When called from a main click, the first child is clicked, which switches the right panel to
    /// point selection. If the main entry is selected, the entries below it are then pushed down to
    /// make room.
    /// </summary>
    private void FillSubGrid(List<int> lstDiamond, bool bIsMainBtnOnClick)
    {
        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);

        if (m_subTypeList == null)
        {
            m_subTypeList = new List<PeiShiSubTypeItem>();
        }
        else
        {
            m_subTypeList.Clear();
        }

        for (int i = 0; i < lstDiamond.Count; i++)
        {
            FB_PeiShiCompoundType peiShiCompoundType = FB_PeiShiCompoundTypeProvider.Instance.GetDataById(lstDiamond[i]);
            GameObject go = NGUITools.GetChild(m_subGrid.gameObject, itemRoot03, m_prfbPeiShiSubItem);
            go.SetActive(true);
            UIEventListener.Get(go).onClick = SubTableItemOnClick;

            PeiShiSubTypeItem tableItem = go.GetComponent<PeiShiSubTypeItem>();
            m_subTypeList.Add(tableItem);
            tableItem.m_peiShiCompoundType = peiShiCompoundType;
            tableItem.Selected = false;
            tableItem.SetName(peiShiCompoundType.Name);
        }

        m_subGrid.Reposition();

        if (bIsMainBtnOnClick)
        {
            if (m_subGrid.transform.childCount > 0)
                SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
        }
        if (m_curMainTableItem.Selected)
        {
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
        }
    }

    private void ClearExceedItems()
    {
        NGUITools.HideChildren(m_subGrid, itemRoot03, 0);
    }

    /// <summary>
    /// 当打开小类型滚动条时，需要先调整类型位置
    /// </summary>
    private void ShiftMainDiamondTypeItemPosit(PeiShiMainTypeItem vDiamondTypeItem, bool bExpand)
    {
        m_subGrid.Reposition();
        m_mainGrid.Reposition();
        if (bExpand)
        {
            // Moves every main entry after the current one down by the sub grid height plus 1: 3
            // sub children with a cell height of 50 shift each by -151.
            for (int i = m_curMainTableItem.Index + 1; i < m_mainGrid.transform.childCount; i++)
            {
                m_mainGrid.transform.GetChild(i).localPosition += new Vector3(0, 
                        -1 * m_subGrid.transform.childCount * m_subGrid.cellHeight - 1);
            }
        }
    }

    private void SubTableItemOnClick(GameObject vGo)
    {
        // Hides the success effect whenever a sub-type is clicked; UpdatePeiShiCompoundInfo shows
        // it again on the next success.
        m_effectContainer.SetActive(false);
        // Re-clicking the selected sub-type is ignored, so the point list is not rebuilt.
        if (m_curSubTableItem != null && m_curSubTableItem.Selected && m_curSubTableItem.gameObject == vGo)
        {
            return;
        }
        if (m_curSubTableItem != null && m_curSubTableItem.Selected)
        {
            m_curSubTableItem.Selected = false;
        }
        m_curSubTableItem = vGo.GetComponent<PeiShiSubTypeItem>();
        m_curSubTableItem.Selected = true;
        // Switching to point selection rebuilds the point rows from this sub-type's compound ids.
        SetRightPanelState(ERightPanelState.SelectEquipPoint);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(PEISHI_COMPOUND_UI_ID, true, false, null);
    }

    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject itemRoot03;

    private void SetAttributes()
    {
        // Bindings depend on the fixed order of the attribute list, slots 0 to 24; reordering that
        // list on the prefab would bind the wrong objects.
        AttributeList attrList = GetAttrList();
        m_tgtItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0], true, null);
        m_tgtDiamondNameLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_tgtContainer = attrList.m_lstGameObj[2];
        m_targetMask = attrList.m_lstGameObj[3];
        m_effectContainer = attrList.m_lstGameObj[4];
        m_compoundBtn = attrList.m_lstGameObj[5];

        m_newScrollView = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();
        m_mainGrid = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_subGrid = attrList.m_lstGameObj[8].GetComponent<UIGrid>();
        m_prfbPeiShiMainTypeItem = attrList.m_lstGameObj[9];
        m_prfbPeiShiSubItem = attrList.m_lstGameObj[10];

        m_leftItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[11], true, null);
        m_leftLock = attrList.m_lstGameObj[12];
        m_rightItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[13], true, null);
        m_rightLock = attrList.m_lstGameObj[14];
        m_emptyPanel = attrList.m_lstGameObj[15];
        m_compoundPanel = attrList.m_lstGameObj[16];
        m_selectPointPanel = attrList.m_lstGameObj[17];
        m_prfbPeiShiPointTableItem = attrList.m_lstGameObj[18];
        m_peiShiPointScrollView = attrList.m_lstGameObj[19].GetComponent<UIScrollView>();
        m_peiShiPointGrid = attrList.m_lstGameObj[20].GetComponent<UIGrid>();
        m_compoundTargetTitleLabel = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        m_bottomTips1Label = attrList.m_lstGameObj[22].GetComponent<UILabel>();
        m_bottomTips2Label = attrList.m_lstGameObj[23].GetComponent<UILabel>();
        m_compoundBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
        attrList.m_lstGameObj[24].GetComponent<UIButton>().onClick.Add(new EventDelegate(IntroBtnOnClick));

        // Ensures the three row prefabs carry their item components before rows are instantiated
        // from them.
        CheckAndAddComp<PeiShiMainTypeItem>(m_prfbPeiShiMainTypeItem, true, null);
        CheckAndAddComp<PeiShiSubTypeItem>(m_prfbPeiShiSubItem, true, null);
        CheckAndAddComp<PeiShiPointTableItem>(m_prfbPeiShiPointTableItem, true, null);

        // Each empty node is created only once: itemRoot01 serves the point rows, itemRoot02 the
        // main rows and itemRoot03 the sub rows in the NGUITools calls.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }
        // Registers the event handlers as part of Awake setup.
        OnEnable();
    }

    /// <summary>
    /// Checks run in order, and each failure shows its own tip: a full backpack first, then no
    /// target picked, then required material plus substitute below the required amount.
    /// </summary>
    private bool CheckCondiction()
    {
        if (m_backPack.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(1512);
            return false;
        }

        if(m_targetCommonItem == null || m_targetPeiShiCompoundBase == null)
        {
            MessageTipManager.ShowTips(1575);
            return false;
        }

        if(m_leftItemCtrl.Item.ItemCount + m_rightItemCtrl.Item.ItemCount < m_targetPeiShiCompoundBase.GetRequireNumList(0))
        {
            MessageTipManager.ShowTips(1539);
            return false;
        }
        return true;
    }

    public void CompoundBtnOnClick()
    {
        if (!CheckCondiction()) return;

        StringBuilder sbName = new StringBuilder();
        sbName.Append("WSUIeffect/").Append(BTN_EFFECT_NAME);
        EffectManager.Instance.CreateEffect(sbName.ToString(), m_compoundBtn.gameObject, 0, BTN_EFFECT_NAME, 1000, null, false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1f);
        sbName = null;
        // If the required material alone covers the cost, the compound proceeds directly;
        // otherwise the player is asked to confirm spending the substitute, and OK continues into
        // ContinueCompound.
        if(m_leftItemCtrl.Item.ItemCount >= m_targetPeiShiCompoundBase.GetRequireNumList(0))
        {
            m_isAdditional = false;
            ContinueCompound();
        }
        else
        {
            m_isAdditional = true;
            AskAdditionalCompound();
        }
    }

    public void IntroBtnOnClick()
    {
        if (m_curMainTableItem == null) return;
        string titleStr = StrDictionary.GetClientDictionaryString(1554);
        string infoStr = string.Empty;
        if (m_curMainTableItem.m_pageIndex == PeiShiMainTypeItem.EPageIndex.HeadWare)
        {
            infoStr = StrDictionary.GetClientDictionaryString(1584);
        }
        else
        {
            infoStr = StrDictionary.GetClientDictionaryString(1585);
        }
            
        HelpTipsUI.OpenWaitBox(infoStr, titleStr, NGUIText.Alignment.Left, 0);
    }
    /// <summary>
    /// 合成材料不用，额外消耗非绑定的相同材料
    /// </summary>
    private void AskAdditionalCompound()
    {
        FB_CommonItem cItemTab = FB_CommonItemProvider.Instance.GetDataById(m_targetPeiShiCompoundBase.GetRequireIDList(0));
        // The message gets the material name, the shortfall (required minus held) and the
        // substitute's name.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1578, 
            cItemTab.Name, m_targetPeiShiCompoundBase.GetRequireNumList(0) - m_leftItemCtrl.Item.ItemCount, 
            m_rightItemCtrl.Item.GetCommonItemTab.Name),
            string.Empty, ContinueCompound, CancleCompound, NGUIText.Alignment.Center, -1, -1, null, null, null);
    }

    /// <summary>
    /// 合成材料是绑定的，询问是否消耗
    /// </summary>
    private void AskBindedTargetToCompound()
    {
        // Closes any open message box first, because this is reached from the OK of the substitute
        // prompt.
        if(UIManager.GetUIByUIInfo(MESSAGE_BOX_UI_ID))
        {
            UIManager.CloseUI(MESSAGE_BOX_UI_ID, true, false, null);
        }
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1547),
            string.Empty, SendCompoundMsg, CancleCompound, NGUIText.Alignment.Center, -1, -1, null, null, null);
    }    

    private void ContinueCompound()
    {
        // Counts are split by bind state for both the required material and the substitute item.
        int leftBindCount = m_backPack.GetBindItemCountByDataId(m_leftItemCtrl.Item.ItemId);
        int leftUnBindCount = m_backPack.GetUnBindItemCountByDataId(m_leftItemCtrl.Item.ItemId);
        int rightBindCount = m_backPack.GetBindItemCountByDataId(m_rightItemCtrl.Item.ItemId);
        int rightUnBindCount = m_backPack.GetUnBindItemCountByDataId(m_rightItemCtrl.Item.ItemId);
        if (!m_isAdditional)
        {
            // Sends directly only if bound or unbound stock alone covers the cost. Needing 10 with
            // 4 bound and 7 unbound meets neither, so the bound-material confirmation is shown.
            if (leftBindCount >= m_targetPeiShiCompoundBase.GetRequireNumList(0)||
                leftUnBindCount >= m_targetPeiShiCompoundBase.GetRequireNumList(0))
            {
                SendCompoundMsg();
            }
            else
            {
                AskBindedTargetToCompound();
            }
        }
        else
        {
            // Same test with the substitute added to each bind state: 4+3 bound or 7+2 unbound
            // against 10 fails, so it asks.
            if (leftBindCount + rightBindCount >= m_targetPeiShiCompoundBase.GetRequireNumList(0)||
                leftUnBindCount + rightUnBindCount >= m_targetPeiShiCompoundBase.GetRequireNumList(0))
            {
                SendCompoundMsg();
            }
            else
            {
                AskBindedTargetToCompound();
            }
        }
    }

    private void SendCompoundMsg()
    {
        CG_NewCompound_Ask vMsg = new CG_NewCompound_Ask();
        // Sends the compound base id of the chosen target, not the item id shown in the target
        // slot.
        vMsg.ItemId = m_targetPeiShiCompoundBase.ID;
        vMsg.IsAllCompound = false;
        vMsg.IsPeiShiCompound = true;
        vMsg.IsEquipCompound = false;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    private bool m_isFilled = false;

    private void CancleCompound()
    {

    }

    private void UpdatePeiShiCompoundInfo(GC_NewCompound_Ret vMsg)
    {
        if (vMsg.Result)
        {
            StringBuilder sbName = new StringBuilder();
            sbName.Append("WSUIeffect/").Append(COMPOUND_EFFECT_NAME);
            // The effect object is created once and tracked through effectName; later successes
            // only reactivate its container.
            if (effectName != COMPOUND_EFFECT_NAME)
            {
                EffectManager.Instance.CreateEffect(sbName.ToString(), m_effectContainer, 0, COMPOUND_EFFECT_NAME, 2000, null, false);
                effectName = COMPOUND_EFFECT_NAME;
            }
            m_effectContainer.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes the right-panel counts on item updates, but only after a sub-type has been picked;
    /// SetRightInfo also returns early if no target is set.
    /// </summary>
    private void UpdateItem()
    {
        if(m_curSubTableItem == null)
        {
            return;
        }

        SetRightInfo(m_targetCommonItem);
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdatePeiShiCompoundInfo, UpdatePeiShiCompoundInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
    }

    public override void OnDisable()
    {
        // Unregisters both handlers and removes the two effect groups so nothing outlives the
        // panel.
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdatePeiShiCompoundInfo, UpdatePeiShiCompoundInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME);
        EffectManager.Instance.RemoveByGroupName(BTN_EFFECT_NAME);
    }

    public override void OnDestroy()
    {
        // Routes destruction through OnDisable so the event handlers are unregistered and the
        // effects removed when the panel is destroyed.
        OnDisable();
    }
}
