/*
 * Drives a panel with a left main list, a pop-up secondary scroll list, a bottom item row, a right
 * title sprite and an optional combat-power widget, all switched by a show mode (MainObject or
 * SubObject) and a group id. UpdateView is the entry point: it stores the mode and group, then
 * rebuilds the left main list, right title, bottom list and red points. Clicks on main and
 * secondary items arrive as events registered in OnEnable: a main click records the world and hero
 * ids, then fills and opens the secondary scroll. A secondary click waits through a short
 * animation, closes the scroll and fires a result event carrying a group id or hero id. Every list
 * reuses existing child objects and only instantiates a prefab when it runs out, hiding what is
 * left over.
 */
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ShenWangOverviewLogic : ComponentBase
{
    private UIScrollView m_Scroll_ShenWangList;
    private UIGrid m_Grid_ShenWangMainList;
    private UIGrid m_Grid_ShenWangSecList;
    private UIScrollView m_ScrollSV;
    private UIGrid m_ScrollGrid;

    private UIGrid m_Grid_ShenWangFourthList;

    private UIGrid m_Grid_BottomShenWangRoot;

    private GameObject m_CombatObj;
    /// <summary>
    /// Decides what every list shows: MainObject lists worlds and groups, SubObject lists the
    /// heroes of m_GroupId and their equipment.
    /// </summary>
    private ShenWangDianCameraShowItemType m_ShowModelType; //镜头类型
    /// <summary>
    /// The four ids start at -1 in InitData; m_GroupId stays -1 when UpdateView gets no group,
    /// which hides the right title.
    /// </summary>
    private int m_WorldId;
    private int m_GroupId;
    private int m_HeroId;
    private int m_JiBanId;

    /// <summary>
    /// Component caches kept in the same order as the children of their container, so cache index i
    /// is child i as long as items are requested from index 0 upward.
    /// </summary>
    private List<ShenWangItemMainLogic> m_MainItemList;
    private List<ShenWangItemSecondLogic> m_SecItemList;
    private List<ShenWangItemThirdLogic> m_BottomItemList;
    private CombatShow m_CombatShow;
    private ShenWangDianData m_ShenWangDianData;
    private ShenWangItemMainLogic m_CurMainItem;
    private ShenWangItemSecondLogic m_CurrentSelectHeroItem;
    /// <summary>
    /// Number of items filled by UpdateLeftFourthItemList, multiplied by a cell height to get the
    /// vertical gap the fourth list takes up.
    /// </summary>
    private float m_ShowFourthItemCount;

    private GameObject m_Obj_CombatRoot;
    private GameObject m_Panel_ShenWangScroll;
    private GameObject m_Panel_ShenWangMainList;
    private GameObject m_Panel_ShenWangSecList;
    private GameObject m_Panel_ShenWangFourthList;
    private GameObject m_Item_ShenWangMain;
    private GameObject m_Item_ShenWangSub;
    private GameObject m_Item_ShenWangFourth;
    private GameObject m_Panel_LeftScroll;
    private GameObject m_Obj_Scroll1;
    private GameObject m_Obj_Scroll2;
    private GameObject m_Panel_ScrollSV;
    private GameObject m_Panel_ScrollGrid;
    private GameObject m_Item_ShenWangItemThird;
    private GameObject m_Panel_ShenWangRoot;
    private GameObject m_Obj_BtnAttr;
    private UILabel m_Lb_Title;
    private UILabel m_Lb_SubTitle;
    private UIButton m_Btn_ScrollClose;
    private UIButton m_Btn_Attr;
    private UIButton m_Btn_Help;
    private UISprite m_Sp_ScrollBg;
    private UISprite m_Sp_ScrollUp;
    private UISprite m_Sp_ScrollDown;
    private UISprite m_Sp_RightTitle;

    /// <summary>
    /// Needs InitAttributes to have run, since every GetComponent call here reads a panel object it
    /// assigned; a missing UIGrid or UIScrollView leaves the matching field null.
    /// </summary>
    private void InitData()
    {
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
        m_ShowModelType = ShenWangDianCameraShowItemType.MainObject; 
        m_WorldId = -1;
        m_GroupId = -1;
        m_HeroId = -1;
        m_JiBanId = -1;
        m_ShowFourthItemCount = 0;

        m_MainItemList = new List<ShenWangItemMainLogic>();
        m_SecItemList = new List<ShenWangItemSecondLogic>();
        m_BottomItemList = new List<ShenWangItemThirdLogic>();
        m_Scroll_ShenWangList = m_Panel_ShenWangScroll.GetComponent<UIScrollView>();
        m_Grid_ShenWangMainList = m_Panel_ShenWangMainList.GetComponent<UIGrid>();
        m_Grid_ShenWangSecList = m_Panel_ShenWangSecList.GetComponent<UIGrid>();
        m_ScrollSV = m_Panel_ScrollSV.GetComponent<UIScrollView>();
        m_ScrollGrid = m_Panel_ScrollGrid.GetComponent<UIGrid>();

        m_Grid_ShenWangFourthList = m_Panel_ShenWangFourthList.GetComponent<UIGrid>();
        m_Grid_BottomShenWangRoot = m_Panel_ShenWangRoot.GetComponent<UIGrid>();

        m_CurMainItem = null;
        m_CurrentSelectHeroItem = null;
        // The secondary scroll starts hidden and is only opened by a main-item click.
        UIChecker.SetActive(m_Panel_LeftScroll, false);
    }
  
    /// <summary>
    /// Order matters: references come first, then the caches and grids built from them, then button
    /// handlers; OnEnable is called directly so both item-click events are registered.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }
    
    void Start()
    {
    }
    public override void OnEnable()
    {
        // The handlers are method groups, so OnDisable can unregister the same delegates.
        CEventManager.Instance.RegisterEvent<ShenWangItemMainLogic>(EEventType.Event_ShenWangMainItemSelect, OnMainItemClick);
        CEventManager.Instance.RegisterEvent<ShenWangItemSecondLogic>(EEventType.Event_ShenWangSecondItemSelect, OnSecItemClick);
    }

    public override void Update()
    {
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<ShenWangItemMainLogic>(EEventType.Event_ShenWangMainItemSelect, OnMainItemClick);
        CEventManager.Instance.UnRegisterEvent<ShenWangItemSecondLogic>(EEventType.Event_ShenWangSecondItemSelect, OnSecItemClick);
    }

    /// <summary>
    /// Clears the prefab references and then unregisters the event handlers.
    /// </summary>
    public override void OnDestroy()
    {
        PartMemberDispose();
        OnDisable();
    }

    /// <summary>
    /// Also hides the fourth list on every refresh, so it never carries over from the previous
    /// group or mode.
    /// </summary>
    public void UpdateView(ShenWangDianCameraShowItemType showModelType, int vGroupId = -1)
    {
        m_ShowModelType = showModelType;
        m_GroupId = vGroupId;

        UIChecker.SetActive(m_Panel_ShenWangFourthList, false);
        UpdateLeftMainList();
        UpdateRightTitle();
        UpdateBottomList();
        UpdateBottomItemRedPoint();
    }

    /// <summary>
    /// With no argument every cached main item is deselected and m_CurMainItem becomes null;
    /// otherwise only the item equal to vItem is selected.
    /// </summary>
    private void SetSelectMainItem(ShenWangItemMainLogic vItem = null)
    {
        m_CurMainItem = vItem;

        for (int i = 0; i < m_MainItemList.Count; i++)
        {
            if (vItem != null && vItem == m_MainItemList[i])
            {
                vItem.SetSelect(true);
            }
            else
            {
                m_MainItemList[i].SetSelect(false);
            }
        }

    }

    #region 左边主列表

    /// <summary>
    /// MainObject hides the combat widget and lists worlds; SubObject shows it and lists the heroes
    /// of m_GroupId. Any selection is cleared, and the grid is laid out one frame later so newly
    /// activated children are included.
    /// </summary>
    private void UpdateLeftMainList()
    {
        switch (m_ShowModelType)
        {
            case ShenWangDianCameraShowItemType.MainObject:
                SetCombat(false);
                UpdateLeftMainItemList();
                break;
            case ShenWangDianCameraShowItemType.SubObject:
                SetCombat(true);
                UpdateLeftMainItemList(m_WorldId, m_GroupId);
                break;
        }

        SetSelectMainItem();
        AddAndProcessCoroutine(DelayCall(m_Grid_ShenWangMainList, m_Scroll_ShenWangList));
    }

    /// <summary>
    /// 更新战力
    /// </summary>
    /// <param name="isShow"></param>
    private void SetCombat(bool isShow)
    {
        // Hiding only deactivates the root. When showing, an empty root first gets a pooled
        // "Combat" child; if the pool returns nothing, UI sub-panel 614 is loaded asynchronously
        // and the callback finishes setup. A root that already has a child just refreshes the
        // value.
        if (!isShow)
        {
            UIChecker.SetActive(m_Obj_CombatRoot, false);
            return;
        }
        UIChecker.SetActive(m_Obj_CombatRoot, true);
        if (m_Obj_CombatRoot.transform.childCount <= 0)
        {
            var combat = GameObjPool.Instance.AddChild<CombatShow>("Combat", m_Obj_CombatRoot, true);
            if (combat != null)
            {
                OnLoadCombatShowRootOverCallBack(combat.gameObject, null);
                return;
            }

            UIManager.LoadUISubPanel(614, OnLoadCombatShowRootOverCallBack, null);
        }
        else
        {
            SetCombatValue();
        }
    }
    private void OnLoadCombatShowRootOverCallBack(GameObject resItem, object param1)
    {
        // The load may finish after the root is cleared, or after another path already set
        // m_CombatObj; in both cases the new object is recycled so the root keeps at most one
        // combat object.
        if (m_Obj_CombatRoot == null || m_CombatObj != null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }
        m_CombatObj = resItem;

        ShenWangDianManager.ResetLoadUI(resItem, m_Obj_CombatRoot.transform);
        m_CombatShow = ComponentFactory.Inst.CheckAndCreateComponent(resItem, typeof(CombatShow)) as CombatShow;
        // Shows the combat value of m_GroupId at load time; later changes go through
        // SetCombatValue.
        m_CombatShow.SetCombat(m_ShenWangDianData.GetGroupCombatValue(m_GroupId));
    }
    //设置战力
    private void SetCombatValue()
    {
        // When the component is not cached yet, it is taken from the root's first child; with no
        // child there is nothing to update and the call returns.
        if (m_CombatShow == null)
        {
            if (m_Obj_CombatRoot.transform.childCount <= 0)
            {
                return;
            }
            m_CombatShow = ComponentFactory.Inst.CheckAndCreateComponent(m_Obj_CombatRoot.transform.GetChild(0).gameObject, typeof(CombatShow)) as CombatShow;
        }
        m_CombatShow.SetCombat(m_ShenWangDianData.GetGroupCombatValue(m_GroupId));
    }
    //更新左边主列表项
    private void UpdateLeftMainItemList()
    {
        // Builds one item per run of equal WorldId in table order, so rows of one world must be
        // adjacent: WorldIds 1,1,2,2 give two items (1 and 2), while 1,2,1 gives three. nWorldId
        // starts at 0, so a first row with WorldId 0 starts no item.
        var nListGroup = FB_HuanJingTypeProvider.Instance.ListData;
        int nIndex = 0;
        int nWorldId = 0;
        for (int i = 0; i < nListGroup.Count; i++)
        {
            if (nWorldId != nListGroup[i].WorldId)
            {
                nWorldId = nListGroup[i].WorldId;
                GetMainItem(nIndex).InitItem(ShenWangDianCameraShowItemType.MainObject, nIndex, nListGroup[i].WorldId);
                nIndex++;
            }
        }

        // nIndex is the number of items filled in this pass.
        ShenWangDianManager.HideNoUseItem(m_Panel_ShenWangMainList.transform, nIndex);
    }

    private void UpdateLeftMainItemList(int vWorldId, int vGroupId)
    {
        // A null hero list leaves nIndex at 0, so no items are filled for that group.
        var nListHeroId = m_ShenWangDianData.GetHerosByType(vGroupId);
        int nIndex = 0;
        if (nListHeroId != null)
        {
            for (int i = 0; i < nListHeroId.Count; i++)
            {
                GetMainItem(nIndex).InitItem(ShenWangDianCameraShowItemType.SubObject, nIndex, vWorldId, nListHeroId[i].Id);
                nIndex++;
            }
        }

        ShenWangDianManager.HideNoUseItem(m_Panel_ShenWangMainList.transform, nIndex);
    }
    /// <summary>
    /// Cached items are reactivated and returned. Past the cache, an existing child at the same
    /// index is reused before a new prefab instance is added, and the new component is appended to
    /// the cache.
    /// </summary>
    private ShenWangItemMainLogic GetMainItem(int vIndex)
    {
        if (vIndex < m_MainItemList.Count)
        {
            UIChecker.SetActive(m_MainItemList[vIndex].gameObject, true);
            return m_MainItemList[vIndex];
        }
        else
        {
            GameObject nObj;
            if (vIndex < m_Panel_ShenWangMainList.transform.childCount)
            {
                nObj = m_Panel_ShenWangMainList.transform.GetChild(vIndex).gameObject;
            }
            else
            {
                nObj = NGUITools.AddChild(m_Panel_ShenWangMainList, m_Item_ShenWangMain);
            }
            UIChecker.SetActive(nObj, true);
            var nCmp = CheckAndAddComp<ShenWangItemMainLogic>(nObj);
            m_MainItemList.Add(nCmp);
            return nCmp;
        }
    }


    #endregion


    #region 左边次列表
    /// <summary>
    /// MainObject lists the groups of m_WorldId; SubObject lists the equipment of m_HeroId. Sizing
    /// runs right away, and the grid is repositioned and the scroll view reset at the end of the
    /// frame.
    /// </summary>
    private void UpdateLeftSecList()
    {
        switch (m_ShowModelType)
        {
            case ShenWangDianCameraShowItemType.MainObject:
                UpdateLeftSecItemList(m_WorldId);
                break;
            case ShenWangDianCameraShowItemType.SubObject:
                UpdateLeftSecItemList(m_WorldId, m_GroupId, m_HeroId);
                break;
        }

        SetScrollScale();
        AddAndProcessCoroutine(DelayCall(m_ScrollGrid, m_ScrollSV));
    }
    private void UpdateLeftSecItemList(int vWorldId)
    {
        var nListGroup = FB_HuanJingTypeProvider.Instance.ListData;
        int nIndex = 0;
        for (int i = 0; i < nListGroup.Count; i++)
        {
            // Only the rows of the chosen world are listed; each item gets the row Id as its
            // group.
            if (vWorldId == nListGroup[i].WorldId)
            {
                GetSecItem(nIndex).InitItem(ShenWangDianCameraShowItemType.MainObject, nIndex, vWorldId, nListGroup[i].Id);
                nIndex++;
            }
        }

        ShenWangDianManager.HideNoUseItem(m_ScrollGrid.transform, nIndex);
    }

    private void UpdateLeftSecItemList(int vWorldId, int vGroupId, int vHeroId)
    {
        // Group and hero ids are passed through unchanged so each equipment item carries its full
        // context.
        var nListEquip = m_ShenWangDianData.GetEquipDataList(vHeroId);
        int nIndex = 0;
        if (nListEquip != null)
        {
            for (int i = 0; i < nListEquip.Count; i++)
            {
                GetSecItem(nIndex).InitItem(ShenWangDianCameraShowItemType.SubObject, nIndex, vWorldId, vGroupId, vHeroId, nListEquip[i].ID);
                nIndex++;
            }
        }
        ShenWangDianManager.HideNoUseItem(m_ScrollGrid.transform, nIndex);
    }
    /// <summary>
    /// Same reuse rule as GetMainItem, but for the secondary scroll grid and its cache.
    /// </summary>
    private ShenWangItemSecondLogic GetSecItem(int index)
    {
        if (index < m_SecItemList.Count)
        {
            UIChecker.SetActive(m_SecItemList[index].gameObject, true);
            return m_SecItemList[index];
        }
        else
        {
            GameObject nObj;
            if (index < m_Panel_ScrollGrid.transform.childCount)
            {
                nObj = m_Panel_ScrollGrid.transform.GetChild(index).gameObject;
            }
            else
            {
                nObj = NGUITools.AddChild(m_Panel_ScrollGrid, m_Item_ShenWangSub);
            }
            UIChecker.SetActive(nObj, true);
            var nCmp = CheckAndAddComp<ShenWangItemSecondLogic>(nObj);
            m_SecItemList.Add(nCmp);
            return nCmp;
        }
    }

    /// <summary>
    /// Height is the grid's cell height times the child count, with a minimum of two rows. For a
    /// cell height of 80 with 5 children, height is 400, the background becomes 512 tall and the
    /// lower sprite sits at y = -366; with one child, height is still 160.
    /// </summary>
    private void SetScrollScale()
    {
        var itemCount = m_ScrollGrid.GetChildList().Count;
        int tmpCount = itemCount > 2 ? itemCount : 2;
        float height = m_ScrollGrid.cellHeight * tmpCount;
        m_Sp_ScrollBg.height = 112 + (int)height;
        m_Sp_ScrollDown.transform.localPosition = new Vector3(214, 34 - height, 0);
        
        // The mode picks the decoration object and the sprite name: m_ScrollType[0] for MainObject
        // and m_ScrollType[1] for SubObject. Each decoration is pulled down by the same height.
        switch (m_ShowModelType)
        {
            case ShenWangDianCameraShowItemType.MainObject:
                UIChecker.SetActive(m_Obj_Scroll1, true);
                UIChecker.SetActive(m_Obj_Scroll2, false);
                UIManager.SetSprite(m_Sp_ScrollUp, m_ScrollType[0], null);
                UIManager.SetSprite(m_Sp_ScrollDown, m_ScrollType[0], null);
                m_Obj_Scroll1.transform.localPosition = new Vector3(0, 104 - height, 0);
                break;
            case ShenWangDianCameraShowItemType.SubObject:
                UIChecker.SetActive(m_Obj_Scroll1, false);
                UIChecker.SetActive(m_Obj_Scroll2, true);
                UIManager.SetSprite(m_Sp_ScrollUp, m_ScrollType[1], null);
                UIManager.SetSprite(m_Sp_ScrollDown, m_ScrollType[1], null);
                m_Obj_Scroll2.transform.localPosition = new Vector3(0, 84 - height, 0);
                break;
        }
    }
    #endregion

    /// <summary>
    /// An equipment row belongs to a hero when integer division of its ID by 10 equals heroId, so
    /// IDs 1050 to 1059 all map to hero 105. Matching rows fill children in order, reusing existing
    /// ones first.
    /// </summary>
    private void UpdateLeftFourthItemList(int heroId)
    {
        var nListEquip = FB_HuanJingEquipProvider.Instance.ListData;
        int nIndex = 0;
        FB_HuanJingEquip nEquipData;
        GameObject nObj;
        Transform nTrans = m_Panel_ShenWangFourthList.transform;
        for (int i = 0; i < nListEquip.Count; i++)
        {
            nEquipData = nListEquip[i];
            if (nEquipData.ID / 10 == heroId)
            {
                if (nIndex < nTrans.childCount)
                {
                    nObj = nTrans.GetChild(nIndex).gameObject;
                }
                else
                {
                    nObj = NGUITools.AddChild(m_Panel_ShenWangFourthList, m_Item_ShenWangFourth);
                }
                UIChecker.SetActive(nObj, true);
                var nItem = CheckAndAddComp<ShenWangItemFourth>(nObj);
                nItem.UpdateItem(heroId, nEquipData.ID);
                nIndex++;
            }
        }

        // Stored for UpdateSecAndFourthListPosition, which offsets the rows below the selection by
        // this many cells.
        m_ShowFourthItemCount = nIndex;
        ShenWangDianManager.HideNoUseItem(m_Panel_ShenWangFourthList.transform, nIndex);
        AddAndProcessCoroutine(DelayCall(m_Grid_ShenWangFourthList));
    }

    /// <summary>
    /// Waits until the end of the frame so children activated or added this frame are laid out by
    /// Reposition; ResetPosition then moves the scroll view back to its start.
    /// </summary>
    private IEnumerator DelayCall(UIGrid vGrid, UIScrollView vScroll = null)
    {
        yield return new WaitForEndOfFrame();
        vGrid.Reposition();
        if(vScroll != null)
        {
            vScroll.ResetPosition();
        }
    }

    private void UpdateSecAndFourthListPosition()
    {
        // With the fourth list hidden the secondary grid lays itself out normally.
        if (!m_Panel_ShenWangFourthList.activeSelf)
        {
            m_Grid_ShenWangSecList.Reposition();
            return;
        }

        // Opens a gap under the selected row. With a row height of 100, three fourth items of 60
        // and selected index 2, the fourth grid goes 300 below the list top, rows 0 to 2 stay at
        // 0, -100 and -200, and row 3 moves to -480. Needs m_CurrentSelectHeroItem to be set.
        var nRootHeight = m_Grid_ShenWangSecList.cellHeight;
        var nItemHeight = m_Grid_ShenWangFourthList.cellHeight * m_ShowFourthItemCount;
        var nIndex = m_CurrentSelectHeroItem.Index;

        var nTransPos = m_Grid_ShenWangFourthList.transform.localPosition;
        nTransPos.y = m_Grid_ShenWangSecList.transform.localPosition.y - (nIndex + 1) * nRootHeight;
        m_Grid_ShenWangFourthList.transform.localPosition = nTransPos;

        for (int i = 0; i < m_SecItemList.Count; i++)
        {
            if (i <= nIndex)
            {
                m_SecItemList[i].transform.localPosition = new Vector3(0, -nRootHeight * i, 0);
            }
            else
            {
                m_SecItemList[i].transform.localPosition = new Vector3(0, -nRootHeight * i - nItemHeight, 0);
            }

        }

        // Scrolls so that the row above the selection ends up near the top.
        MoveScrollViewByUpdateSecondType(nIndex - 1);
    }

    /// <summary>
    /// Counts the active fourth-list children. If the rows from nIndex on plus those children
    /// number fewer than six, the target comes from the end of the list; otherwise it is nIndex
    /// rows down. Example: 8 children, nIndex 4, 1 active item gives 5, so the target is 3 cells.
    /// With nIndex 1 the sum is 8, so the target is 1 cell.
    /// </summary>
    private void MoveScrollViewByUpdateSecondType(int nIndex)
    {
        int tmpY = 0;

        int SecChildCount = m_Panel_ShenWangSecList.transform.childCount;
        int tmpCount = 0;

        for (int i = 0; i < m_Panel_ShenWangFourthList.transform.childCount; i++)
        {
            if (m_Panel_ShenWangFourthList.transform.GetChild(i).gameObject.activeSelf)
            {
                tmpCount++;
            }
        }

        if (SecChildCount - nIndex + tmpCount < 6)
        {
            tmpY = (int)((SecChildCount - 6 + tmpCount) * m_Grid_ShenWangSecList.cellHeight);
        }
        else
        {
            tmpY = (int)(nIndex * m_Grid_ShenWangSecList.cellHeight);
        }

        // SpringPanel eases the scroll panel toward the target with strength 20 instead of
        // snapping to it.
        SpringPanel.Begin(m_Panel_ShenWangScroll, new Vector3(99, tmpY - 18, 0), 20.0f);
    }

    #region 点击事件


    /// <summary>
    /// 点击左边主列表
    /// </summary>
    /// <param name="vItem"></param>
    private void OnMainItemClick(ShenWangItemMainLogic vItem)
    {
        // The ids must be stored before UpdateLeftSecList, which reads m_WorldId or m_HeroId
        // depending on the mode. The list is built before the titles are set and the scroll is
        // opened.
        m_WorldId = vItem.WorldId;
        m_HeroId = vItem.HeroId;

        SetSelectMainItem(vItem);
        UpdateLeftSecList();
        UpdateLeftSecPanel();
        OnScrollBtnClick();
    }


    /// <summary>
    /// 更新左sec标题
    /// </summary>
    public void UpdateLeftSecPanel()
    {
        // MainObject uses the name of the first world row matching m_WorldId, or null if none
        // matches, plus a fixed subtitle string. SubObject uses the hero's base name; when that
        // row is missing, both labels keep their old text.
        string contentName = null; 
        string contentDes = null;
        switch (m_ShowModelType)
        {
            case ShenWangDianCameraShowItemType.MainObject:
                var nListWorld = FB_HuanJingTypeProvider.Instance.ListData;
                for (int i = 0; i < nListWorld.Count; i++)
                {
                    if (nListWorld[i].WorldId == m_WorldId)
                    {
                        contentName = nListWorld[i].WorldName;
                        break;
                    }
                }
                contentDes =  StrDictionary.GetClientDictionaryString(30300034);
                break;
            case ShenWangDianCameraShowItemType.SubObject:
                var _huanJingBaseData = FB_HuanJingBaseProvider.Instance.GetDataById(m_HeroId);
                if (_huanJingBaseData == null)
                {
                    return;
                }

                contentName = _huanJingBaseData.Name;
                contentDes =  StrDictionary.GetClientDictionaryString(30300035);
                break;
        }
        UIManager.SetLabel(m_Lb_Title, contentName);
        UIManager.SetLabel(m_Lb_SubTitle, contentDes);
    }

    /// <summary>
    /// 点击Scroll打开按钮
    /// </summary>
    private void OnScrollBtnClick()
    {
        // Despite its name this runs after a main-item click; it plays a sound and animates the
        // left scroll open.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIAnimationUtil.AddPopUIAnimation(2, m_Panel_LeftScroll, false, null, null);
    }

    /// <summary>
    /// 点击Scroll关闭按钮
    /// </summary>
    private void Btn_ScrollClose_OnClick()
    {
        // Only acts while the scroll is showing, so a repeated close plays no sound and does not
        // clear the main selection again.
        if (m_Panel_LeftScroll.activeSelf)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            UIAnimationUtil.CommonCloseUI(m_Panel_LeftScroll, null);
            SetSelectMainItem();
        }
    }


    private void OnSecItemClick(ShenWangItemSecondLogic vItem)
    {
        // A null item is ignored before any effect or coroutine starts.
        if (vItem == null)
        {
            return;
        }
        
        vItem.SetEffect();
        AddAndProcessCoroutine(SetSecItemAni(vItem));
    }

    /// <summary>
    /// About one second in total: the interlude event fires after 0.6 s, and 0.4 s later the scroll
    /// closes. The result event then carries the group id (MainObject) or hero id (SubObject), and
    /// only when that id is positive.
    /// </summary>
    private IEnumerator SetSecItemAni(ShenWangItemSecondLogic vItem)
    {
        yield return new WaitForSeconds(0.6f);
        //播放过度
        CEventManager.Instance.FireEvent(EEventType.Event_ShenWangInterludeTween);
        yield return new WaitForSeconds(0.4f);
        Btn_ScrollClose_OnClick();
        switch (m_ShowModelType)
        {
            case ShenWangDianCameraShowItemType.MainObject:
                if (vItem.GroupId > 0)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShenWangSecondItemSelectRes, vItem.GroupId);
                }
                break;
            case ShenWangDianCameraShowItemType.SubObject:
                if (vItem.HeroId > 0)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShenWangSecondItemSelectRes, vItem.HeroId);
                }
                break;
        }
    }
    //设置第四层选中
    private void SetSelectFourthItem(ShenWangItemSecondLogic item = null)
    {
        // The new item is selected before the previous one is deselected, so passing the item that
        // is already current leaves it deselected; passing null only clears the previous
        // selection.
        if (item != null)
        {
            item.SetSelect(true);
        }

        if (m_CurrentSelectHeroItem != null)
        {
            m_CurrentSelectHeroItem.SetSelect(false);
        }

        m_CurrentSelectHeroItem = item;
    }

    #endregion
    

    #region 右边界面

    //更新右边标题
    private void UpdateRightTitle()
    {
        // The right title is shown only when m_GroupId has a matching type row, and then it uses
        // that row's icon.
        if (m_GroupId == -1)
        {
            UIChecker.SetActive(m_Sp_RightTitle.gameObject, false);
            return;
        }
        var nHuanJingTypeData = FB_HuanJingTypeProvider.Instance.GetDataById(m_GroupId);
        if (nHuanJingTypeData == null)
        {
            UIChecker.SetActive(m_Sp_RightTitle.gameObject, false);
            return;
        }

        UIManager.SetSprite(m_Sp_RightTitle, nHuanJingTypeData.UIIcon);
        UIChecker.SetActive(m_Sp_RightTitle.gameObject, true);
    }
    //更新底层列表
    private void UpdateBottomList()
    {
        // MainObject fills one bottom item per type row; SubObject fills one per hero of
        // m_GroupId. The grid is laid out at the end of the frame.
        switch (m_ShowModelType)
        {
            case ShenWangDianCameraShowItemType.MainObject:
                UpdateBottomGroupList();
                break;
            case ShenWangDianCameraShowItemType.SubObject:
                UpdateBottomShenWangList(m_GroupId);
                break;
        }

        AddAndProcessCoroutine(DelayCall(m_Grid_BottomShenWangRoot));
    }
    private void UpdateBottomGroupList()
    {
        var nListGroup = FB_HuanJingTypeProvider.Instance.ListData;
        int nIndex = 0;

        // Unlike the left main list, every type row gets an item, so nIndex ends equal to the row
        // count.
        for (nIndex = 0; nIndex < nListGroup.Count; nIndex++)
        {
            var _huanJingTypeData = nListGroup[nIndex];
            var item = GetBottomShenWangItem(nIndex);
            item.InitItem(ShenWangDianCameraShowItemType.MainObject, _huanJingTypeData.Id);;
        }

        ShenWangDianManager.HideNoUseItem(m_Panel_ShenWangRoot.transform, nIndex);
    }

    private void UpdateBottomShenWangList(int groupId)
    {
        // A null hero list fills nothing.
        var nListHeroId = m_ShenWangDianData.GetHerosByType(groupId);
        int nIndex = 0;
        if (nListHeroId != null)
        {
            for (int i = 0; i < nListHeroId.Count; i++)
            {
                GetBottomShenWangItem(nIndex).InitItem(ShenWangDianCameraShowItemType.SubObject, nListHeroId[i].Id);
                nIndex++;
            }
        }

        ShenWangDianManager.HideNoUseItem(m_Panel_ShenWangRoot.transform, nIndex);
    }
    /// <summary>
    /// Same reuse rule as GetMainItem, applied to the bottom row.
    /// </summary>
    private ShenWangItemThirdLogic GetBottomShenWangItem(int index)
    {
        if (index < m_BottomItemList.Count)
        {
            UIChecker.SetActive(m_BottomItemList[index].gameObject, true);
            return m_BottomItemList[index];
        }
        else
        {
            GameObject nObj;
            if (index < m_Panel_ShenWangRoot.transform.childCount)
            {
                nObj = m_Panel_ShenWangRoot.transform.GetChild(index).gameObject;
            }
            else
            {
                nObj = NGUITools.AddChild(m_Panel_ShenWangRoot, m_Item_ShenWangItemThird);
            }
            UIChecker.SetActive(nObj, true);
            var nCmp = CheckAndAddComp<ShenWangItemThirdLogic>(nObj);
            m_BottomItemList.Add(nCmp);
            return nCmp;
        }
    }

    /// <summary>
    /// 更新红点
    /// </summary>
    private void UpdateBottomItemRedPoint()
    {
        // Hidden items keep their old red-point state; UpdateView sets visibility before this
        // runs.
        ShenWangItemThirdLogic nLogic;
        for (int i = 0; i < m_BottomItemList.Count; i++)
        {
            nLogic = m_BottomItemList[i];
            if (nLogic.gameObject.activeSelf)
            {
                nLogic.UpdateRedPoint();
            }
        }
    }

    /// <summary>
    /// 刷新底部列表选中状态
    /// </summary>
    public void UpdateBottomItemSelectState(int id)
    {
        // Selects every visible item whose Id matches and deselects only those currently selected;
        // hidden items are left untouched.
        ShenWangItemThirdLogic nLogic;
        for (int i = 0; i < m_BottomItemList.Count; i++)
        {
            nLogic = m_BottomItemList[i];
            if (nLogic.gameObject.activeSelf)
            {
                if (nLogic.Id == id)
                {
                    nLogic.SetSelect(true);
                }
                else if (nLogic.Select)
                {
                    nLogic.SetSelect(false);
                }
            }
        }
    }
    
    
    #endregion

    #region 属性相关按钮点击处理

    /// <summary>
    /// 点击加成按钮
    /// </summary>
    private void Btn_Attr_OnClick()
    {
        // The group attribute event fires from the UI 630 show callback, so the panel exists by
        // the time it is raised.
        UIManager.ShowUI(630, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowShenWangMainAttrPanel, m_GroupId);
        });
    }
    //点击帮助按钮
    private void Btn_Help_OnClick()
    {
        // The help text stores line breaks as the two characters backslash and n, which are turned
        // into real newlines before display.
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        var title = StrDictionary.GetClientDictionaryString(3474);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30300005).Replace("\\n","\n"), title);
    }
    #endregion
    
    #region 系统函数
    /// <summary>
    /// Sprite names for the ends of the scroll, indexed by mode in SetScrollScale.
    /// </summary>
    private string[] m_ScrollType = new[]
    {
        "Btn_01_03",
        "Btn_02_03",
    };

      #region 系统函数

    /// <summary>
    /// 编辑器自动生成方法，请勿修改
    /// </summary>
    private void InitAttributes()
    {
        // Each index must match the order of the AttributeList entries on the prefab; a shorter
        // list throws here, and a reordered one binds the wrong objects.
        var attrList = this.transform.GetComponent<AttributeList>();
        m_Obj_CombatRoot = attrList.m_lstGameObj[0];
        m_Panel_ShenWangScroll = attrList.m_lstGameObj[1];
        m_Panel_ShenWangMainList = attrList.m_lstGameObj[2];
        m_Panel_ShenWangSecList = attrList.m_lstGameObj[3];
        m_Panel_ShenWangFourthList = attrList.m_lstGameObj[4];
        m_Item_ShenWangMain = attrList.m_lstGameObj[5];
        m_Item_ShenWangSub = attrList.m_lstGameObj[6];
        m_Item_ShenWangFourth = attrList.m_lstGameObj[7];
        m_Panel_LeftScroll = attrList.m_lstGameObj[8];
        m_Obj_Scroll1 = attrList.m_lstGameObj[9];
        m_Obj_Scroll2 = attrList.m_lstGameObj[10];
        m_Panel_ScrollSV = attrList.m_lstGameObj[11];
        m_Panel_ScrollGrid = attrList.m_lstGameObj[12];
        m_Item_ShenWangItemThird = attrList.m_lstGameObj[13];
        m_Panel_ShenWangRoot = attrList.m_lstGameObj[14];
        m_Obj_BtnAttr = attrList.m_lstGameObj[15];
        m_Lb_Title = attrList.m_lstLabel[0];
        m_Lb_SubTitle = attrList.m_lstLabel[1];
        m_Btn_ScrollClose = attrList.m_lstUIButton[0];
        m_Btn_Attr = attrList.m_lstUIButton[1];
        m_Btn_Help = attrList.m_lstUIButton[2];
        m_Sp_ScrollBg = attrList.m_lstSprite[0];
        m_Sp_ScrollUp = attrList.m_lstSprite[1];
        m_Sp_ScrollDown = attrList.m_lstSprite[2];
        m_Sp_RightTitle = attrList.m_lstSprite[3];
    }

    /// <summary>
    /// 编辑器自动生成方法，请勿修改
    /// </summary>
    private void BindEvents()
    {
        // Connects the close, attribute and help buttons to their handlers.
        m_Btn_ScrollClose.onClick.Add(new EventDelegate(Btn_ScrollClose_OnClick));
        m_Btn_Attr.onClick.Add(new EventDelegate(Btn_Attr_OnClick));
        m_Btn_Help.onClick.Add(new EventDelegate(Btn_Help_OnClick));
    }

    /// <summary>
    /// 编辑器自动生成方法，请勿修改
    /// </summary>
    private void PartMemberDispose()
    {
        // Called from OnDestroy before the event handlers are unregistered; that step only uses
        // the event manager, so dropping these references first is fine.
        m_Obj_CombatRoot = null;
        m_Panel_ShenWangScroll = null;
        m_Panel_ShenWangMainList = null;
        m_Panel_ShenWangSecList = null;
        m_Panel_ShenWangFourthList = null;
        m_Item_ShenWangMain = null;
        m_Item_ShenWangSub = null;
        m_Item_ShenWangFourth = null;
        m_Panel_LeftScroll = null;
        m_Obj_Scroll1 = null;
        m_Obj_Scroll2 = null;
        m_Panel_ScrollSV = null;
        m_Panel_ScrollGrid = null;
        m_Item_ShenWangItemThird = null;
        m_Panel_ShenWangRoot = null;
        m_Obj_BtnAttr = null;
        m_Lb_Title = null;
        m_Lb_SubTitle = null;
        m_Btn_ScrollClose = null;
        m_Btn_Attr = null;
        m_Btn_Help = null;
        m_Sp_ScrollBg = null;
        m_Sp_ScrollUp = null;
        m_Sp_ScrollDown = null;
        m_Sp_RightTitle = null;
    }

    #endregion
    #endregion
}
