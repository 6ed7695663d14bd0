/*
 * Lays out a list of fitting nodes as pages of up to nine item slots inside a centring scroll
 * view, with one page-indicator point per page. Pages and slots are reused by index and cloned
 * from templates when the list outgrows them, and any extra slots are hidden. The node whose id
 * matches the try id for the current fitting type becomes the selected unit; selecting fills the
 * description panel and sets FittingManager.CurrentFittingNode. Clicking a unit either lets
 * FittingMainLogic take it or records it as the new try id and reloads the model.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class FittingItemSelect : ComponentBase
{
    FittingDesc m_FittingDesc;
    UIGrid m_Points;
    Transform m_PointsTr;
    GameObject m_FittingItemList;
    UIGrid m_FittingItemGrid;
    Transform m_FittingItemGridTr;
    GameObject m_PointBg;
    GameObject m_DescLabel;
    FittingMainLogic m_FittingMainLogic;

    /// <summary>
    /// Nine slots per page; each page name is set to its index string so the centre callback can
    /// parse it.
    /// </summary>
    const int ItemCountPerPage = 9;    
    UICenterOnChild centerOnchild;
    FittingItemUnit m_SelectUnit;
    UIPanel m_Panel;
    UIScrollView m_ScrollView;
    public override void Awake()
    {
        InitAttr();
        centerOnchild = m_FittingItemGrid.GetComponent<UICenterOnChild>();
        m_FittingItemGridTr = m_FittingItemGrid.transform;
        centerOnchild.onCenter = OnSelectPageCenterCallback;
        OnEnable();
    }

    /// <summary>
    /// Element 0 of the attribute list is the page template that gets cloned; element 1 holds the
    /// description component.
    /// </summary>
    void InitAttr()
    {
        m_Panel = transform.Find("FittingSelect/Scroll View").GetComponent<UIPanel>();
        m_ScrollView = transform.Find("FittingSelect/Scroll View").GetComponent<UIScrollView>();
        m_Points = transform.Find("FittingSelect/Points").GetComponent<UIGrid>();
        m_PointsTr = m_Points.transform;
        m_PointBg = transform.Find("FittingSelect/PointBg").gameObject;
        m_DescLabel = transform.Find("DescBg/Label").gameObject;

        m_FittingItemGrid = transform.Find("FittingSelect/Scroll View/ItemPanel").GetComponent<UIGrid>();

        AttributeList attrList = GetAttrList();
        //所有fitting
        m_FittingItemList = attrList.m_lstGameObj[0];

        m_FittingDesc = ComponentFactory.Inst.GetComponent<FittingDesc>(attrList.m_lstGameObj[1]);
    }
    
    /// <summary>
    /// Slot i goes to page i / 9 at position i % 9, e.g. i = 10 lands on page 1, slot 1.
    /// </summary>
    public void InitFittingItemList(List<FittingNode> vList)
    {
        int i1 = -1;
        int j1 = -1;
        int nTryId = FittingManager.Instance.GetTryId(FittingManager.Instance.CurrentFittingType);
        for (int i = 0; i < vList.Count; ++i)
        {
            int i2 = i / ItemCountPerPage;
            int j2 = i % ItemCountPerPage;

            Transform tr_i2 = null;
            //创建第i页
            if (i2 >= m_FittingItemGridTr.childCount)
            {
                // Missing pages are cloned from the template under the grid; missing slots are
                // cloned from the page's first slot.
                tr_i2 = GameObject.Instantiate(m_FittingItemList, m_FittingItemGridTr).transform;
            }
            else
            {
                tr_i2 = m_FittingItemGridTr.GetChild(i2);
            }

            tr_i2.gameObject.SetActive(true);
            i1 = i2;
            j1 = j2;
            tr_i2.name = i2.ToString();
            tr_i2 = tr_i2.GetChild(0);
            GameObject go_j2 = null;
            if (j2 >= tr_i2.childCount)
            {
                go_j2 = GameObject.Instantiate(tr_i2.GetChild(0).gameObject, tr_i2);
            }
            else
            {
                go_j2 = tr_i2.GetChild(j2).gameObject;
            }

            FittingItemUnit FittingItem = CheckAndAddComp<FittingItemUnit>(go_j2);
            if (FittingItem != null)
            {
                FittingNode node = vList[i];
                if (node != null)
                {
                    FittingItem.gameObject.SetActive(true);
                    FittingItem.Init(node);
                    UIEventListener.Get(FittingItem.gameObject).onClick = OnFittingUnitClick;
                    bool bSelect = node.Id == nTryId;
                    if (bSelect)
                    {
                        // For Shoe and Glasses, a selected try item also reloads the model right
                        // away and resets the ride button.
                        if (FittingManager.Instance.CurrentFittingType == EFittingType.Shoe ||
                            FittingManager.Instance.CurrentFittingType == EFittingType.Glasses)
                        {
                            FittingManager.Instance.ReloadFittingModel(FittingManager.Instance.CurrentFittingType, FittingItem.FittingNode.Id, false);
                            m_FittingMainLogic.ResetRideBtn();
                        }
                    }
                    SetItemSelect(FittingItem, node, bSelect);
                }
            }
        }

        // i1 and j1 end as the last filled page and slot, so later slots and pages left from a
        // longer earlier list are hidden; with an empty list nothing is hidden here.
        if (i1 >= 0 && j1 >= 0)
        {
            Transform tr_i1 = m_FittingItemGridTr.GetChild(i1);
            tr_i1 = tr_i1.GetChild(0);
            for (int j = j1 + 1; j < tr_i1.childCount; j++)
            {
                tr_i1.GetChild(j).gameObject.SetActive(false);
            }
            for (int i = i1 + 1; i < m_FittingItemGridTr.childCount; i++)
            {
                m_FittingItemGridTr.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Each page's inner grid is laid out before the outer grid and the scroll view are reset
        // and recentred.
        for (int i = 0; i < m_FittingItemGridTr.childCount; i++)
        {
            m_FittingItemGridTr.GetChild(i).GetComponentInChildren<UIGrid>().Reposition();
        }

        m_FittingItemGrid.Reposition();
        m_ScrollView.ResetPosition();
        centerOnchild.Recenter();
        m_ScrollView.ResetPosition();

        if (m_SelectUnit != null)
        {
            // The selected unit's grandparent is its page, because slots sit under the page's
            // first child.
            Transform tr_i2 = m_SelectUnit.transform.parent.parent;
            int i = 0;
            if (int.TryParse(tr_i2.name, out i) && i != 0)
            {
                // For any page after the first, the view is scrolled by -286 per page index and
                // the indicator point is updated to match.
                UIManager.SetScrollViewOffset(m_ScrollView, 0, true, -286 * i);
                OnSelectPageCenterCallback(tr_i2.gameObject);
            }
        }
    }
    
    public void Init(FittingMainLogic vFittingMainLogic, List<FittingNode> vList)
    {
        m_SelectUnit = null;
        m_FittingMainLogic = vFittingMainLogic;
        InitFittingItemList(vList);
        // Page count is max(0, n - 1) / 9 + 1, e.g. 0 or 9 nodes give 1 and 10 give 2; a single
        // page shows no indicator points.
        int nCount = (Mathf.Max(0, vList.Count - 1) / ItemCountPerPage + 1);
        if (nCount <= 1)
        {
            InitPoints(0);            
        }
        else
        {
            InitPoints(nCount);
        }        
    }

    /// <summary>
    /// If FittingMainLogic.ChangeItemSelect returns true, the method returns early and skips the
    /// selection, try id, reload and ride-button reset.
    /// </summary>
    void OnFittingUnitClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        FittingItemUnit FittingItem = ComponentFactory.Inst.GetComponent<FittingItemUnit>(go);
        if (FittingItem != null)
        {
            if (m_FittingMainLogic.ChangeItemSelect(FittingItem.FittingNode.Id))
            {
                return;
            }
            SetFittingItemViewSelect(FittingItem.FittingNode);
            FittingManager.Instance.SetTryId(FittingManager.Instance.CurrentFittingType, FittingItem.FittingNode.Id);
            FittingManager.Instance.ReloadFittingModel(FittingManager.Instance.CurrentFittingType, FittingItem.FittingNode.Id, false);
        }
        m_FittingMainLogic.ResetRideBtn();
    }

    /// <summary>
    /// Walks every slot on every page, including hidden ones, and selects only the unit whose Id
    /// equals the node's id.
    /// </summary>
    public void SetFittingItemViewSelect(FittingNode vFittingNode)
    {
        for (int i = 0; i < m_FittingItemGridTr.childCount; ++i)
        {            
            Transform tr_i = m_FittingItemGridTr.GetChild(i).GetChild(0);
            for (int j = 0; j < tr_i.childCount; j++)
            {
                Transform tr_j = tr_i.GetChild(j);
                FittingItemUnit FittingItem = ComponentFactory.Inst.GetComponent<FittingItemUnit>(tr_j.gameObject);
                if (FittingItem != null)
                {
                    bool bSelect = FittingItem.Id == vFittingNode.Id;
                    SetItemSelect(FittingItem, vFittingNode, bSelect);
                }
            }
        }
    }

    /// <summary>
    /// Only the selected branch uses vNode, for the description and FittingManager's current node.
    /// </summary>
    void SetItemSelect(FittingItemUnit vItemUnit, FittingNode vNode, bool bSelect)
    {
        if (bSelect)
        {
            m_SelectUnit = vItemUnit;
            vItemUnit.SetSelect(true);
            m_FittingDesc.Init(vNode);
            FittingManager.Instance.CurrentFittingNode = vNode;
        }
        else
        {
            vItemUnit.SetSelect(false);
        }
        
    }

    /// <summary>
    /// Page objects are named with their index, so a name that parses gives the point to highlight.
    /// </summary>
    void OnSelectPageCenterCallback(GameObject go)
    {
        int i = -1;
        if (go == null)
        {
            return;
        }
        if (int.TryParse(go.name, out i))
        {
            SetPointSelect(i);
        }
    }

    /// <summary>
    /// Shows the first nPageCount points and hides the rest; 0 hides them all.
    /// </summary>
    void InitPoints(int nPageCount)
    {
        for (int i = 0; i < m_PointsTr.childCount; ++i)
        {
            GameObject go_point = m_PointsTr.GetChild(i).gameObject;
            if (i < nPageCount)
            {
                go_point.SetActive(true);
            }
            else
            {
                go_point.SetActive(false);
            }
        }
        m_Points.Reposition();
    }

    void SetPointSelect(int nPageIndex)
    {
        for (int i = 0; i < m_PointsTr.childCount; ++i)
        {
            GameObject go_point = m_PointsTr.GetChild(i).gameObject;
            if (i == nPageIndex)
            {
                go_point.transform.Find("Select").gameObject.SetActive(true);
            }
            else
            {
                go_point.transform.Find("Select").gameObject.SetActive(false);
            }
        }
    }
}
