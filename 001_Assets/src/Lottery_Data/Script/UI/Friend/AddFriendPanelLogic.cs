/*
 * Drives the add-friend search panel: InitInspector pulls its panels, widgets and buttons from the
 * AttributeList, and enabling the panel requests recommended players from FriendManager and
 * subscribes to three events. Search results arrive through those events as a single unit or as a
 * list, and each handler rebuilds the grid rows from the m_SearchItemObj template, wiring drag
 * scrolling and click selection on every row. A friend update triggers a new recommendation
 * request once every row in the grid is already a friend. The back button hides the panel and
 * fires friend and recent update events so those lists redraw.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class AddFriendPanelLogic : ComponentBase
{
    private GameObject m_FriendPanel;
    private UnityEngine.GameObject m_AddFriendPanel;
    private GameObject m_SendMessagePanel;
    private GameObject m_SendGiftPanel;


    private UIScrollView m_SearchScrollView;
    private UIGrid m_SearchGrid;
    private Transform m_SearchGridTr;
    private GameObject m_SearchItemObj;
    private UILabel m_SearchCondition;

    /// <summary>
    /// Parent node passed with the grid to HideChildren and GetChild; it is created once in
    /// InitInspector and kept across enables.
    /// </summary>
    private GameObject itemRoot01 = null;

    /// <summary>
    /// Relies on a fixed AttributeList layout: objects 0-3 are the four panels, 4 the scroll view,
    /// 5 the grid, 6 the row template, 7 the search label, and buttons 0-2 are search, recommend
    /// and back. Reordering these lists on the prefab breaks every binding below.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attributeList = transform.GetComponent<AttributeList>();
        List<GameObject> gameObjects = attributeList.m_lstGameObj;
        m_FriendPanel = gameObjects[0];
        m_AddFriendPanel = gameObjects[1];
        m_SendMessagePanel = gameObjects[2];
        m_SendGiftPanel = gameObjects[3];

        m_SearchScrollView = gameObjects[4].GetComponent<UIScrollView>();
        m_SearchGrid = gameObjects[5].GetComponent<UIGrid>();
        m_SearchGridTr = m_SearchGrid.transform;
        m_SearchItemObj = gameObjects[6];

        m_SearchCondition = gameObjects[7].GetComponent<UILabel>();

        // Created only when missing, so a second call does not add another node.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(SearchBtnOnClick));
        attributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(RecommendBtnOnClick));
        attributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(ForBackBtnOnClick));
    }
    /// <summary>
    /// InitInspector has to run before OnEnable, because OnEnable uses m_SearchGrid and itemRoot01,
    /// which are set there.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        this.OnEnable();
    }
    public override void OnEnable()
    {
        NGUITools.HideChildren(m_SearchGrid, itemRoot01);
        // The grid is filled later, when Event_UpdateSearchByRecommend delivers a list to
        // UpdateSearchByRemmenc.
        GameManager.gameManager.FriendManager.SearchByRemmend();
        CEventManager.Instance.RegisterEvent<SearchUnit>(EEventType.Event_UpdateSearchByNameOrGuid, UpdateSearchByNameOrGuid);
        CEventManager.Instance.RegisterEvent<List<SearchUnit>>(EEventType.Event_UpdateSearchByRecommend, UpdateSearchByRemmenc);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSearchFriend, UpdateSearchFriend);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<SearchUnit>(EEventType.Event_UpdateSearchByNameOrGuid, UpdateSearchByNameOrGuid);
        CEventManager.Instance.UnRegisterEvent<List<SearchUnit>>(EEventType.Event_UpdateSearchByRecommend, UpdateSearchByRemmenc);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSearchFriend, UpdateSearchFriend);
    }

    /// <summary>
    /// Unregisters the three handlers so no event reaches a destroyed panel.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// Checks every row under the grid. If FriendManager reports each row's Guid as a friend, or
    /// the grid has no rows, a new recommendation request replaces the current results. A single
    /// non-friend row keeps the current results.
    /// </summary>
    private void UpdateSearchFriend()
    {
        bool bFlag = true;
        for (int i = 0; i < this.m_SearchGridTr.childCount; i++)
        {
            SearchItem item = this.CheckAndAddComp<SearchItem>(this.m_SearchGridTr.GetChild(i).gameObject, true);
            if (!GameManager.gameManager.FriendManager.IsFriend(item.Guid))
            {
                bFlag = false;
            }
        }
        if (bFlag)
        {
            RecommendBtnOnClick();
        }
    }

    /// <summary>
    /// Shows one name or guid match. A null unit skips row creation, and the grid is still
    /// repositioned.
    /// </summary>
    public void UpdateSearchByNameOrGuid(SearchUnit vSearchUnit)
    {
        NGUITools.HideChildren(m_SearchGrid, itemRoot01);

        if (vSearchUnit != null)
        {
            GameObject Obj = NGUITools.GetChild(m_SearchGridTr.gameObject, itemRoot01, m_SearchItemObj);
            SearchItem item = this.CheckAndAddComp<SearchItem>(Obj, true);
            item.SetSearchitem(vSearchUnit);

            // The drag component is added only when the row lacks one, so a row never gets a
            // second one. It is pointed at the search scroll view, so dragging a row scrolls the
            // list.
            UIDragScrollView dragScrollView = Obj.GetComponent<UIDragScrollView>();
            if (dragScrollView == null)
            {
                dragScrollView = Obj.AddComponent<UIDragScrollView>();
            }
            dragScrollView.scrollView = m_SearchScrollView;
            // Assigned rather than appended, so a row reached again still has only one click
            // handler.
            UIEventListener.Get(Obj).onClick = SearchItemBtnOnClick;
        }

        m_SearchGrid.RepositionNow = true;
        m_SearchGrid.Reposition();
    }

    /// <summary>
    /// Builds one row per unit in list order. A null or empty list skips row creation and only
    /// repositions the grid.
    /// </summary>
    public void UpdateSearchByRemmenc(List<SearchUnit> vSearchUnits)
    {
        NGUITools.HideChildren(m_SearchGrid, itemRoot01);


        if (vSearchUnits != null && vSearchUnits.Count > 0)
        {
            for (int i = 0; i < vSearchUnits.Count; i++)
            {
                GameObject Obj = NGUITools.GetChild(m_SearchGridTr.gameObject, itemRoot01, m_SearchItemObj);
                SearchItem item = this.CheckAndAddComp<SearchItem>(Obj, true);
                item.SetSearchitem(vSearchUnits[i]);

                UIDragScrollView dragScrollView = Obj.GetComponent<UIDragScrollView>();
                if (dragScrollView == null)
                {
                    dragScrollView = Obj.AddComponent<UIDragScrollView>();
                }
                dragScrollView.scrollView = m_SearchScrollView;
                UIEventListener.Get(Obj).onClick = SearchItemBtnOnClick;
            }
        }

        m_SearchGrid.RepositionNow = true;
        m_SearchGrid.Reposition();
    }

    public void SearchBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // Rejects an empty label, or one whose text equals client dictionary string 2002142, by
        // showing tip 2731 instead of sending a search.
        if (string.IsNullOrEmpty(m_SearchCondition.text) || m_SearchCondition.text.Equals(StrDictionary.GetClientDictionaryString(2002142)))
        {
            MessageTipManager.ShowTips(2731);
            return;
        }

        GameManager.gameManager.FriendManager.SearchByName(m_SearchCondition.text);
    }

    public void RecommendBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        GameManager.gameManager.FriendManager.SearchByRemmend();
    }

    /// <summary>
    /// Single selection: the clicked row gets IsSelect true, and every other row in the grid gets
    /// false.
    /// </summary>
    public void SearchItemBtnOnClick(GameObject go)
    {
        for (int i = 0; i < this.m_SearchGridTr.childCount; i++)
        {
            GameObject Obj = this.m_SearchGridTr.GetChild(i).gameObject;
            SearchItem item = this.CheckAndAddComp<SearchItem>(Obj, true);

            if (Obj != go)
            {
                item.IsSelect = false;
            }
            else
            {
                item.IsSelect = true;
            }

        }
    }

    /// <summary>
    /// Hides the panel through SetRootObjActive, then fires friend and recent update events so
    /// those lists redraw.
    /// </summary>
    public void ForBackBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        this.SetRootObjActive(false);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFriend);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecent);
    }

    private void ClosePanel()
    {
        m_AddFriendPanel.SetActive(false);
    }

}
