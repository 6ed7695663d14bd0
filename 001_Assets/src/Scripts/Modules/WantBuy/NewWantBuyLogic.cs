/*
 * Drives an auction browsing panel built on NGUI widgets. It has a first-level category grid
 * filled from FB_AuctionClassProvider, a second-level grid that opens under the chosen category, a
 * recycled third list of auction entries, and dropdown filter panels for equipment and items.
 * InitInspector must run first, because every other method uses the widgets it binds by fixed list
 * index. After setup, most work arrives through the CEventManager handlers registered in OnEnable.
 * State is shared between this class's fields and the Cache* members of
 * GameManager.gameManager.AuctionManager, which hold the sort direction and the current filter
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class NewWantBuyLogic : ComponentBase
{
    #region Var

    /// <summary>
    /// First-level categories currently shown. UpdateFirstList builds one grid child per entry, in
    /// list order. UpdateSecondList_MenPai and UpdateSecondList_Other index this list with a grid
    /// child index, so the two must stay aligned.
    /// </summary>
    private List<FB_AuctionClass> m_FirstTypeList = new List<FB_AuctionClass>();
    /// <summary>
    /// Components of the first-level items, appended by UpdateFirstList. Awake reads entry 8 of
    /// this list right after the first build.
    /// </summary>
    private List<NewFirstTypeItem> m_FirstTypeItemList = new List<NewFirstTypeItem>();
    /// <summary>
    /// Filled by SetNewFirstList. When the sect filter is on, m_FirstTypeList is assigned this same
    /// instance, so a later Clear here also empties m_FirstTypeList until it is refilled.
    /// </summary>
    private List<FB_AuctionClass> m_CacheNewFirstTypeList = new List<FB_AuctionClass>();

    #region first
    private UIScrollView m_FirstScrollView;
    private UIGrid m_FirstGrid;
    private Transform m_FirstGridTr;
    private GameObject m_FirstTypeItemObj;
    /// <summary>
    /// Each itemRootNN node is created in InitInspector and is only ever passed to
    /// NGUITools.HideChildren and NGUITools.GetChild together with one grid. 01 pairs with the
    /// first grid, 02 with the second, 03 to 08 with the jie, quality and star grids and their
    /// BenYuan copies, and 09 with the item grid.
    /// </summary>
    private GameObject itemRoot01;
    #endregion

    #region second
    private UIGrid m_SecondGrid;
    private Transform m_SecondGridTr;
    private GameObject m_SecondTypeItemObj;
    private GameObject itemRoot02;
    #endregion

    #region third
    private GameObject m_ThirdListRoot;
    private GameObject m_ShoppingTitle;
    private GameObject m_SearchNotice;
    private UIScrollView m_ThirdScrollView;
    private UICustomWrapContent m_ThirdWrapContent;
    private UIWrapContentHelper m_ThirdWrapContentHelp;
    /// <summary>
    /// Rows the wrap content renders. RefreshThird rebuilds it as password entries first, then
    /// common entries, with each group sorted by unit price.
    /// </summary>
    private List<SMDAuctionItem> m_CacheAuctionItemList;
    /// <summary>
    /// Working lists used only inside RefreshThird to split entries by PasswordSpecified before
    /// they are merged into m_CacheAuctionItemList.
    /// </summary>
    private List<SMDAuctionItem> m_CachePasswordList;
    private List<SMDAuctionItem> m_CacheCommonList;
    #endregion

    #region sift
    private GameObject m_EquipSiftItemObj;
    private GameObject m_EquipSiftRoot;
    private UILabel m_JieName;
    private UISprite m_JieArrow;
    private GameObject m_JiePanel;
    private UIScrollView m_JieScrollView;
    private UIGrid m_JieGrid;
    private GameObject itemRoot03;

    private UILabel m_QualityName;
    private UISprite m_QualityArrow;
    private GameObject m_QualityPanel;
    private UIScrollView m_QualityScrollView;
    private UIGrid m_QualityGrid;
    private GameObject itemRoot05;

    private UILabel m_StarName;
    private UISprite m_StarArrow;
    private GameObject m_StarPanel;
    private UIScrollView m_StarScrollView;
    private UIGrid m_StarGrid;
    private GameObject itemRoot07;

    private GameObject m_EquipSiftItemObj_BenYuan;
    private GameObject m_EquipSiftRoot_BenYuan;
    private UILabel m_JieName_BenYuan;
    private UISprite m_JieArrow_BenYuan;
    private GameObject m_JiePanel_BenYuan;
    private UIScrollView m_JieScrollView_BenYuan;
    private UIGrid m_JieGrid_BenYuan;
    private GameObject itemRoot04;

    private UILabel m_QualityName_BenYuan;
    private UISprite m_QualityArrow_BenYuan;
    private GameObject m_QualityPanel_BenYuan;
    private UIScrollView m_QualityScrollView_BenYuan;
    private UIGrid m_QualityGrid_BenYuan;
    private GameObject itemRoot06;

    private UILabel m_StarName_BenYuan;
    private UISprite m_StarArrow_BenYuan;
    private GameObject m_StarPanel_BenYuan;
    private UIScrollView m_StarScrollView_BenYuan;
    private UIGrid m_StarGrid_BenYuan;
    private GameObject itemRoot08;


    private GameObject m_ItemSiftItemObj;
    private GameObject m_ItemSiftRoot;
    private UILabel m_ItemName;
    private UISprite m_ItemArrow;
    private GameObject m_ItemPanel;
    private UIScrollView m_ItemScrollView;
    private UIGrid m_ItemGrid;
    private UISprite m_ItemSiftBg;
    private GameObject itemRoot09;
    /// <summary>
    /// Rotated to 180 on z when AuctionManager.CacheSearchType is true, and to 0 when it is false.
    /// </summary>
    private GameObject m_PriceArrow;
    private UIInput m_SearchName;
    private UILabel m_HelpLabel;

    /// <summary>
    /// Dropdown arrow rotations: m_ArrowDown is applied when a filter panel closes and m_ArrowUp
    /// when it opens.
    /// </summary>
    private Vector3 m_ArrowDown = new Vector3(0, 0, 0);
    private Vector3 m_ArrowUp = new Vector3(0, 0, 180);

    private UILabel m_ShowMenPaiLabel;
    private GameObject m_ShowMenPaiBtn;
    private GameObject m_ShowMenPaiSure;

    /// <summary>
    /// Second-level type ids for the currently expanded category, with -1 entries already removed
    /// by SiftList.
    /// </summary>
    private List<int> m_SecondTypeItemIdList;
    #endregion

    #endregion

    #region Init
    /// <summary>
    /// 子组件，只需要设置这个值，就可以初始化属性列表
    /// </summary>
    void InitInspector()
    {
        // GetAttrList supplies the serialized references. Game objects are read by fixed positions
        // 0 to 57 and buttons by positions 0 to 15, so inserting or reordering entries on the
        // prefab shifts every binding after that point.
        var attrList = GetAttrList();

        #region firstType
        List<GameObject> attrsLst = attrList.m_lstGameObj;
        m_FirstScrollView = attrsLst[0].GetComponent<UIScrollView>();
        m_FirstGrid = attrsLst[1].GetComponent<UIGrid>();
        m_FirstGridTr = m_FirstGrid.transform;
        m_FirstTypeItemObj = attrsLst[2];
        #endregion

        #region second
        m_SecondGrid = attrsLst[3].GetComponent<UIGrid>();
        m_SecondGridTr = m_SecondGrid.transform;
        m_SecondTypeItemObj = attrsLst[4];
        #endregion

        #region third
        m_ThirdListRoot = attrsLst[5];
        m_ShoppingTitle = attrsLst[6];
        m_SearchNotice = attrsLst[7];
        m_ThirdScrollView = attrsLst[8].GetComponent<UIScrollView>();
        m_ThirdWrapContent = attrsLst[9].GetComponent<UICustomWrapContent>();
        #endregion

        #region sift
        m_EquipSiftItemObj = attrsLst[10];
        m_EquipSiftRoot = attrsLst[11];

        m_JieName = attrsLst[12].GetComponent<UILabel>();
        m_JieArrow = attrsLst[13].GetComponent<UISprite>();
        m_JiePanel = attrsLst[14];
        m_JieScrollView = attrsLst[15].GetComponent<UIScrollView>();
        m_JieGrid = attrsLst[16].GetComponent<UIGrid>();

        m_QualityName = attrsLst[17].GetComponent<UILabel>();
        m_QualityArrow = attrsLst[18].GetComponent<UISprite>();
        m_QualityPanel = attrsLst[19];
        m_QualityScrollView = attrsLst[20].GetComponent<UIScrollView>();
        m_QualityGrid = attrsLst[21].GetComponent<UIGrid>();

        m_StarName = attrsLst[22].GetComponent<UILabel>();
        m_StarArrow = attrsLst[23].GetComponent<UISprite>();
        m_StarPanel = attrsLst[24];
        m_StarScrollView = attrsLst[25].GetComponent<UIScrollView>();
        m_StarGrid = attrsLst[26].GetComponent<UIGrid>();

        m_EquipSiftItemObj_BenYuan = attrsLst[27];
        m_EquipSiftRoot_BenYuan = attrsLst[28];
        m_JieName_BenYuan = attrsLst[29].GetComponent<UILabel>();
        m_JieArrow_BenYuan = attrsLst[30].GetComponent<UISprite>();
        m_JiePanel_BenYuan = attrsLst[31];
        m_JieScrollView_BenYuan = attrsLst[32].GetComponent<UIScrollView>();
        m_JieGrid_BenYuan = attrsLst[33].GetComponent<UIGrid>();

        m_QualityName_BenYuan = attrsLst[34].GetComponent<UILabel>();
        m_QualityArrow_BenYuan = attrsLst[35].GetComponent<UISprite>();
        m_QualityPanel_BenYuan = attrsLst[36];
        m_QualityScrollView_BenYuan = attrsLst[37].GetComponent<UIScrollView>();
        m_QualityGrid_BenYuan = attrsLst[38].GetComponent<UIGrid>();

        m_StarName_BenYuan = attrsLst[39].GetComponent<UILabel>();
        m_StarArrow_BenYuan = attrsLst[40].GetComponent<UISprite>();
        m_StarPanel_BenYuan = attrsLst[41];
        m_StarScrollView_BenYuan = attrsLst[42].GetComponent<UIScrollView>();
        m_StarGrid_BenYuan = attrsLst[43].GetComponent<UIGrid>();

        m_ItemSiftItemObj = attrsLst[44];
        m_ItemSiftRoot = attrsLst[45];
        m_ItemName = attrsLst[46].GetComponent<UILabel>();
        m_ItemArrow = attrsLst[47].GetComponent<UISprite>();
        m_ItemPanel = attrsLst[48];
        m_ItemScrollView = attrsLst[49].GetComponent<UIScrollView>();
        m_ItemGrid = attrsLst[50].GetComponent<UIGrid>();
        m_ItemSiftBg = attrsLst[51].GetComponent<UISprite>();
        m_PriceArrow = attrsLst[52];
        m_SearchName = attrsLst[53].GetComponent<UIInput>();
        m_HelpLabel = attrsLst[54].GetComponent<UILabel>();

        m_ShowMenPaiLabel = attrsLst[55].GetComponent<UILabel>();
        // The sect toggle label text comes from the client string dictionary, and its click
        // handler is wired here.
        UIManager.SetLabel(m_ShowMenPaiLabel, StrDictionary.GetClientDictionaryString(194301));
        m_ShowMenPaiBtn = attrsLst[56];
        m_ShowMenPaiBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnIsShowMenPaiBtnClick));
        m_ShowMenPaiSure = attrsLst[57];

        // The null checks keep the root nodes from being created twice if InitInspector runs again
        // on the same object.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot04 == null)
        {
            itemRoot04 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot05 == null)
        {
            itemRoot05 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot06 == null)
        {
            itemRoot06 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot07 == null)
        {
            itemRoot07 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot08 == null)
        {
            itemRoot08 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot09 == null)
        {
            itemRoot09 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // Buttons come in pairs: the even index opens a dropdown and the next one closes it. All
        // three normal equipment closers share CloseEquipSiftPanel, and all three BenYuan closers
        // share CloseEquipSiftPanel_BenYuan. Each of these closes whichever of its three panels is
        // open.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OpenEquipJieSiftPanel));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(this.CloseEquipSiftPanel));

        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(this.OpenEquipQualitySiftPanel));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(this.CloseEquipSiftPanel));

        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(this.OpenEquipStarSiftPanel));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(this.CloseEquipSiftPanel));

        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(this.OpenItemSiftPanel));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(this.CloseItemSiftPanel));

        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(this.OpenEquipJieSiftPanel_BenYuan));
        attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(this.CloseEquipSiftPanel_BenYuan));

        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(this.OpenEquipQualitySiftPanel_BenYuan));
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(this.CloseEquipSiftPanel_BenYuan));

        attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(this.OpenEquipStarSiftPanel_BenYuan));
        attrList.m_lstUIButton[13].onClick.Add(new EventDelegate(this.CloseEquipSiftPanel_BenYuan));
        attrList.m_lstUIButton[14].onClick.Add(new EventDelegate(this.OpenSearchUI));
        attrList.m_lstUIButton[15].onClick.Add(new EventDelegate(this.PriceSortBtnOnClick));

        // Every pre-placed wrap-content child gets a NewThirdTypeItemcs component, so
        // OnRenderWrapContentThird can initialise it.
        Transform temp = m_ThirdWrapContent.transform;
        for (int i = 0; i < temp.childCount; i++)
        {
            GameObject go = temp.GetChild(i).gameObject;
            CheckAndAddComp<NewThirdTypeItemcs>(go);
        }
        #endregion
    }
    #endregion

    public override void Awake()
    {
        // The order matters. Widgets are bound first, then the first grid is built, and then the
        // third-list caches and wrap helper are created. Only after that do OnEnable and Start
        // run, because Start may jump to an item, which searches the first grid and uses the
        // filter rows.
        InitInspector();

        GetFirstTypeList();

        UpdateFirstList();

        m_HelpLabel.text = StrDictionary.GetClientDictionaryString(3348);
        m_CacheAuctionItemList = new List<SMDAuctionItem>();
        m_CachePasswordList = new List<SMDAuctionItem>();
        m_CacheCommonList = new List<SMDAuctionItem>();
        m_ThirdWrapContentHelp = UIWrapContentHelper.Create(m_ThirdWrapContent);
        m_ThirdWrapContentHelp.OnRenderEvent = OnRenderWrapContentThird;

        OnEnable();

        Start();

        // A cached UI value of -99 is consumed here and triggers a click on first-level item 8.
        // This needs at least nine first-level categories, or the index throws.
        if (UIManager.GetCacheUIInfo() == -99)
        {
            UIManager.RemoveCacheUIInfo();
            m_FirstTypeItemList[8].FirstTypeItemButtonOnclick();
        }
    }

    private void Start()
    {
        // Every search filter is reset: the sort flag to false, the channel to none, and the
        // remaining values to -1. The -1 value is also what the quality and star dropdowns offer
        // as their first entry.
        GameManager.gameManager.AuctionManager.CacheSearchType = false;
        GameManager.gameManager.AuctionManager.CacheSearchChannel = EAuctionChannel._EAuctionChannelNone;
        GameManager.gameManager.AuctionManager.CacheSearchMenpai = -1;
        GameManager.gameManager.AuctionManager.CacheSearchComponent = -1;
        GameManager.gameManager.AuctionManager.CacheSearchQuality = -1;
        GameManager.gameManager.AuctionManager.CacheSearchJieLvl = -1;
        GameManager.gameManager.AuctionManager.CacheSearchStarCount = -1;

        // A pending jump set elsewhere opens the panel at that item. Both values are then cleared
        // to 0, so the next open starts normally.
        if (GameManager.gameManager.AuctionManager.GotoItemId > 0)
        {
            OtherOperationToAuctionInf(GameManager.gameManager.AuctionManager.GotoItemId, GameManager.gameManager.AuctionManager.GotoType);

            GameManager.gameManager.AuctionManager.GotoItemId = 0;
            GameManager.gameManager.AuctionManager.GotoType = 0;
        }
    }

    public override void OnEnable()
    {
        // Every registration here has a matching UnRegisterEvent in OnDisable with the same
        // generic arguments. A new event needs an entry in both places, or its handler stays
        // attached after the panel is disabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetFirstTypeSelectAllFalse, SetFirstTypeSelectAllFalse);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ResetFirstType, ResetFirstType);
        CEventManager.Instance.RegisterEvent<List<FB_AuctionClass>, int>(EEventType.Event_UpdateFirstList2, UpdateFirstLsit_MenPai);
        CEventManager.Instance.RegisterEvent<FB_AuctionClass, int, int>(EEventType.Event_UpdateSecondList, UpdateSecondList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSecondTypeSelectAllFalse, SetSecondTypeSelectAllFalse);

        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSearchNoticeFalse, SetSearchNoticeFalse);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSearchNoticeTrue, SetSearchNoticeTrue);

        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowShoppingTitle, ShowShoppingTitle);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseShoppingTitle, CloseShoppingTitle);
        CEventManager.Instance.RegisterEvent<List<SMDAuctionItem>>(EEventType.Event_UpdateThirdList, RefreshThird);

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEquipSfit, UpdateEquipSift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEquipSfit_BenYuan, UpdateEquipSift_BenYuan);
        CEventManager.Instance.RegisterEvent<FB_AuctionType>(EEventType.Event_UpdateItemSfit, UpdateItemSift);

        CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_UpdateSelectName, UpdateSiftName);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseSiftPanel, CloseSiftPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetFirstTypeSelectAllFalse, SetFirstTypeSelectAllFalse);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ResetFirstType, ResetFirstType);
        CEventManager.Instance.UnRegisterEvent<List<FB_AuctionClass>, int>(EEventType.Event_UpdateFirstList2, UpdateFirstLsit_MenPai);
        CEventManager.Instance.UnRegisterEvent<FB_AuctionClass, int, int>(EEventType.Event_UpdateSecondList, UpdateSecondList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSecondTypeSelectAllFalse, SetSecondTypeSelectAllFalse);

        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSearchNoticeFalse, SetSearchNoticeFalse);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSearchNoticeTrue, SetSearchNoticeTrue);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowShoppingTitle, ShowShoppingTitle);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseShoppingTitle, CloseShoppingTitle);
        CEventManager.Instance.UnRegisterEvent<List<SMDAuctionItem>>(EEventType.Event_UpdateThirdList, RefreshThird);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEquipSfit, UpdateEquipSift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEquipSfit_BenYuan, UpdateEquipSift_BenYuan);
        CEventManager.Instance.UnRegisterEvent<FB_AuctionType>(EEventType.Event_UpdateItemSfit, UpdateItemSift);

        CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_UpdateSelectName, UpdateSiftName);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseSiftPanel, CloseSiftPanel);
    }

    #region first type
    public void SetFirstTypeSelectAllFalse()
    {
        // Deselects every child of the first grid. CheckAndAddComp is used, so a child without the
        // component still gets one.
        for (int i = 0; i < m_FirstGridTr.childCount; i++)
        {
            GameObject childObj = m_FirstGridTr.GetChild(i).gameObject;
            CheckAndAddComp<NewFirstTypeItem>(childObj).SetSelectState(false);
        }
    }

    void GetFirstTypeList()
    {
        // Copies the provider's entries one by one into the initially empty m_FirstTypeList.
        List<FB_AuctionClass> tempList = FB_AuctionClassProvider.Instance.ListData;
        for (int i = 0; i < tempList.Count; i++)
        {
            m_FirstTypeList.Add(tempList[i]);
        }
    }

    /// <summary>
    /// 直接刷新初始化竞拍大类
    /// </summary>
    void UpdateFirstList()
    {
        // Hides the grid's current children and then takes one child per category through
        // NGUITools.GetChild. Each child is initialised with its category and its index i. The
        // grid is then repositioned, which also clears any downward shift UpdateSecondList applied
        // earlier.
        NGUITools.HideChildren(m_FirstGrid, itemRoot01);

        // With no categories, the grid is only hidden and repositioned, and no items are created.
        if (m_FirstTypeList.Count > 0)
        {
            for (int i = 0; i < m_FirstTypeList.Count; i++)
            {
                GameObject firstTypeItemObj = NGUITools.GetChild(m_FirstGrid.gameObject, itemRoot01, m_FirstTypeItemObj);
                firstTypeItemObj.SetActive(true);
                NewFirstTypeItem typeItem = CheckAndAddComp<NewFirstTypeItem>(firstTypeItemObj);
                typeItem.InitFirstType(m_FirstTypeList[i], i);
                m_FirstTypeItemList.Add(typeItem);
            }
        }

        m_FirstGrid.Reposition();
        m_FirstScrollView.ResetPosition();

        // The sect checkmark mirrors the stored preference after every rebuild.
        m_ShowMenPaiSure.SetActive(PlayerPreferenceData.IsShowMenPai);
    }

    private void UpdateFirstLsit_MenPai(List<FB_AuctionClass> nDataList,int nFirstId)
    {
        // Ignored while a jump started by OtherOperationToAuctionInf is in progress. RefreshThird
        // clears that flag when results arrive.
        if (!m_bIsOtherOperationToAuctionInf)
        {
            // With the sect filter on, the list passed in is ignored and the filtered cache is
            // used instead.
            if (PlayerPreferenceData.IsShowMenPai)
            {
                SetNewFirstList();
                m_FirstTypeList = m_CacheNewFirstTypeList;
            }
            else
            {
                m_FirstTypeList = nDataList;
            }

            UpdateFirstList();

            // If no child's class ID matches nFirstId, nIndex stays 0 and the first category is
            // selected.
            int nIndex = 0;
            for (int i = 0; i < m_FirstGridTr.childCount; i++)
            {
                NewFirstTypeItem item = CheckAndAddComp<NewFirstTypeItem>(m_FirstGridTr.GetChild(i).gameObject);
                if (item.FirstItem.ID == nFirstId)
                {
                    nIndex = i;
                    break;
                }
            }

            // This check fails only when the grid has no children.
            if (m_FirstGridTr.childCount > nIndex)
            {
                NewFirstTypeItem item = CheckAndAddComp<NewFirstTypeItem>(m_FirstGridTr.GetChild(nIndex).gameObject);
                item.SetSelectState(true);
            }

            // The second list is built at the end of the frame, using the same nIndex, after this
            // frame's first-grid rebuild.
            AddAndProcessCoroutine(UpdateSecondList_MenPai(nIndex, 0));
        }
    }

    void SetNewFirstList()
    {
        // Clears the cache first. Because m_FirstTypeList may point at this same list, the clear
        // affects both.
        m_CacheNewFirstTypeList.Clear();

        int nMenPai = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai;

        FB_AuctionClass fIRSTTEMP = null;
        List<FB_AuctionClass> DataList = FB_AuctionClassProvider.Instance.ListData;
        for (int i = 0; i < DataList.Count; i++)
        {
            fIRSTTEMP = DataList[i];

            // Keeps every class with ID 5 or higher, plus the one class whose ID times 10 equals
            // the player's MenPai. For example, with MenPai 20, class 2 is kept and classes 1, 3
            // and 4 are dropped.
            if (fIRSTTEMP.ID >= 5 || fIRSTTEMP.ID * 10 == nMenPai)
            {
                m_CacheNewFirstTypeList.Add(DataList[i]);
            }
        }
    }

    System.Collections.IEnumerator UpdateSecondList_MenPai(int nIndex, int nSelect)
    {
        // When this resumes, nIndex must still be a valid index into m_FirstTypeList.
        yield return new WaitForEndOfFrame();
        UpdateSecondList(m_FirstTypeList[nIndex], nIndex, nSelect);
    }
    #endregion

    void OnIsShowMenPaiBtnClick()
    {
        // Flips the stored preference and its checkmark, then rebuilds. MenPai / 10 is passed as
        // the class ID to select, which matches the ID * 10 rule in SetNewFirstList. For example,
        // MenPai 30 selects class 3 whether the filter is now on or off.
        bool isCurrent = PlayerPreferenceData.IsShowMenPai;

        m_ShowMenPaiSure.SetActive(!isCurrent);

        PlayerPreferenceData.IsShowMenPai = !isCurrent;

        UpdateFirstLsit_MenPai(FB_AuctionClassProvider.Instance.ListData, Singleton<ObjManager>.GetInstance().MainPlayer.MenPai / 10);
    }

    #region second type
    void SetSecondTypeSelectAllFalse()
    {
        // Deselects every child of the second grid.
        for (int i = 0; i < m_SecondGridTr.childCount; i++)
        {
            GameObject childObj = m_SecondGridTr.GetChild(i).gameObject;
            CheckAndAddComp<NewSecondTypeItem>(childObj).SetSelectFales();
        }
    }

    void UpdateSecondList(FB_AuctionClass nFirstTypeData, int nIndex, int nSelect)
    {
        //将之前child里的东西移掉，然后在刷新
        if (m_SecondGridTr.childCount > 0)
        {
            // Repositioning the first grid here undoes the downward shift that a previous call
            // applied to the categories below the expanded one.
            NGUITools.HideChildren(m_SecondGrid, itemRoot02);
            m_FirstGrid.Reposition();
        }

        // Reads TypeListLength ids from the category and drops the -1 entries.
        m_SecondTypeItemIdList = SiftList(hotfix.FB.FBTools.GetListInt(nFirstTypeData.GetTypeList, nFirstTypeData.TypeListLength));
        int tempCount = 0;

        if (m_SecondTypeItemIdList.Count > 0)
        {
            for (int i = 0; i < m_SecondTypeItemIdList.Count; i++)
            {
                // CheckListByIndexIsNull returns true only for an index past the end, so within
                // this loop every id gets a row.
                if (!CheckListByIndexIsNull(m_SecondTypeItemIdList, i))
                {
                    int temp2 = m_SecondTypeItemIdList[i];
                    GameObject SecondTypeItemObj = NGUITools.GetChild(m_SecondGrid.gameObject, itemRoot02, m_SecondTypeItemObj);
                    SecondTypeItemObj.SetActive(true);
                    NewSecondTypeItem item = CheckAndAddComp<NewSecondTypeItem>(SecondTypeItemObj);
                    item.InitSeconeeType(temp2);

                    // Counts the rows created, which sets the gap opened below the category.
                    tempCount++;
                }
            }
        }

        m_SecondGrid.Reposition();

        // Places the second grid under the selected category: 18 to the right and 72 * nIndex + 50
        // below the first grid. For nIndex 2, the y offset is -194.
        m_SecondGridTr.localPosition = m_FirstGridTr.localPosition + new Vector3(18, -72 * nIndex - 50, 0);

        //设置选中状态
        if (nSelect < m_SecondGridTr.childCount)
        {
            NewSecondTypeItem item = CheckAndAddComp<NewSecondTypeItem>(m_SecondGridTr.GetChild(nSelect).gameObject);
            item.SecondTypeItemBtnOnClick();
        }

        // Each row takes 74 plus a 5 margin. For example, 3 rows give 227, and every category
        // after nIndex moves down by that amount to make room.
        float size = tempCount * 74 + 5;

        for (int i = nIndex + 1; i < m_FirstGridTr.childCount; i++)
        {
            m_FirstGridTr.GetChild(i).transform.localPosition -= new Vector3(0f, size, 0f);
        }

        //移动Scrollview
        MoveScrollViewByUpdateSecondType(nIndex);
    }
    #endregion

    #region third

    /// <summary>
    /// Shows the shopping title bar. The close handler below hides it, and both are driven by
    /// events.
    /// </summary>
    public void ShowShoppingTitle()
    {
        m_ShoppingTitle.SetActive(true);
    }

    public void CloseShoppingTitle()
    {
        m_ShoppingTitle.SetActive(false);

    }

    /// <summary>
    /// Shows or hides the search notice object, driven by events.
    /// </summary>
    void SetSearchNoticeTrue()
    {
        m_SearchNotice.SetActive(true);
    }

    public void SetSearchNoticeFalse()
    {
        m_SearchNotice.SetActive(false);
    }

    private void RefreshThird(List<SMDAuctionItem> vList)
    {
        // Incoming results end jump mode, so the sect toggle can rebuild the first list again.
        m_bIsOtherOperationToAuctionInf = false;

        m_CacheAuctionItemList.Clear();
        m_CachePasswordList.Clear();
        m_CacheCommonList.Clear();

        // Clears all three caches and resets the scroll before the new data is split and sorted.
        m_ThirdWrapContentHelp.ResetScroll();

        // 分离有密码的记录与普通记录
        for (int i = 0; i < vList.Count; i++)
        {
            // Entries with PasswordSpecified set always come before the rest, whatever the price
            // order.
            if(vList[i].PasswordSpecified)
            {
                m_CachePasswordList.Add(vList[i]);
            }
            else
            {
                m_CacheCommonList.Add(vList[i]);
            }
        }

        // When CacheSearchType is true, SortAuctionItem(reverse = true) sorts ascending by unit
        // price and the arrow turns to 180. When it is false, the order is descending and the
        // arrow is at 0.
        if (GameManager.gameManager.AuctionManager.CacheSearchType)
        {
            SortAuctionItem(m_CachePasswordList, true);
            SortAuctionItem(m_CacheCommonList, true);
            m_CacheAuctionItemList.AddRange(m_CachePasswordList);
            m_CacheAuctionItemList.AddRange(m_CacheCommonList);

            m_PriceArrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
        }
        else
        {
            SortAuctionItem(m_CachePasswordList, false);
            SortAuctionItem(m_CacheCommonList, false);
            m_CacheAuctionItemList.AddRange(m_CachePasswordList);
            m_CacheAuctionItemList.AddRange(m_CacheCommonList);

            m_PriceArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
  
        // An empty result refreshes the wrap content with zero rows.
        if (m_CacheAuctionItemList.Count == 0)
        {
            m_ThirdWrapContentHelp.Refresh(0);
        }
        else
        {
            m_ThirdWrapContentHelp.Refresh(m_CacheAuctionItemList.Count);
        }

        // Moves the list root back to its local origin after each refresh.
        m_ThirdListRoot.transform.localPosition = Vector3.zero;
    }
    void OnRenderWrapContentThird(GameObject vObj, int nIndex)
    {
        // Only initialises a row whose index falls within the cached list. Any other index leaves
        // the row unchanged.
        if (m_CacheAuctionItemList.Count > 0 && nIndex >= 0 && nIndex <= m_CacheAuctionItemList.Count - 1)
        {
            NewThirdTypeItemcs temp = CheckAndAddComp<NewThirdTypeItemcs>(vObj);
            temp.InitThirdTypeItem(m_CacheAuctionItemList[nIndex]);
        }
    }
    #endregion

    #region sift
    public void CloseSiftPanel()
    {
        // Closes every open dropdown in the normal equipment, item and BenYuan filter rows.
        CloseEquipSiftPanel();
        CloseItemSiftPanel();
        CloseEquipSiftPanel_BenYuan();
    }
    void UpdateEquipSift()
    {
        // Shows only the normal equipment filter row. Its three labels are named from the cached
        // jie, quality and star values, which are -1 right after a reset.
        m_EquipSiftRoot.SetActive(true);
        m_EquipSiftRoot_BenYuan.SetActive(false);
        m_ItemSiftRoot.SetActive(false);

        m_JieName.text = AuctionItemOperator.SetJieLvlName(GameManager.gameManager.AuctionManager.CacheSearchJieLvl);
        m_QualityName.text = AuctionItemOperator.SetQualityName(GameManager.gameManager.AuctionManager.CacheSearchQuality);
        m_StarName.text = AuctionItemOperator.SetStarCountName(GameManager.gameManager.AuctionManager.CacheSearchStarCount);
    }

    public void OpenEquipJieSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_JiePanel.SetActive(true);
        SetArrowUp(m_JieArrow);

        NGUITools.HideChildren(m_JieGrid, itemRoot03);

        // Builds entries for values 0 to 17, skipping 1 and 2, which gives 16 entries. Filter type
        // 2 is the jie type, matching case 2 in UpdateSiftName.
        for (int i = 0; i < 18; i++)
        {
            if ((i != 1) && (i != 2))
            {
                GameObject jiGo = NGUITools.GetChild(m_JieGrid.gameObject, itemRoot03, m_EquipSiftItemObj);
                jiGo.SetActive(true);
                NewSiftItem item = CheckAndAddComp<NewSiftItem>(jiGo);
                item.InitSiftItem(i, null, 2);
            }
        }

        m_JieGrid.Reposition();
        m_JieScrollView.ResetPosition();

        int myLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;

        //大乘境界最低归一
        int myMinLvl = 150;

        // At level 200 or higher, the level is capped at 700 and the list is scrolled down by
        // (level - 150) / 50 rows. For example, level 420 scrolls 5 rows and level 800 scrolls 11
        // rows. Below 200, the list stays at the top.
        if (myLevel >= 200)
        {
            myLevel = Mathf.Min(myLevel, 700);
            int tmpOffset = (myLevel - myMinLvl) / 50;
            if (myLevel >= 200)
            {
                UIManager.SetScrollViewOffset(m_JieScrollView, m_JieGrid.cellHeight * tmpOffset, true);
            }
        }
    }

    public void OpenEquipQualitySiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_QualityPanel.SetActive(true);
        SetArrowUp(m_QualityArrow);
        NGUITools.HideChildren(m_QualityGrid, itemRoot05);

        // The first entry uses value -1. Quality values 6 down to 1 follow, making 7 entries of
        // filter type 1.
        GameObject qiGo = NGUITools.GetChild(m_QualityGrid.gameObject, itemRoot05, m_EquipSiftItemObj);
        qiGo.SetActive(true);
        NewSiftItem item = CheckAndAddComp<NewSiftItem>(qiGo);
        item.InitSiftItem(-1, null, 1);

        for (int i = 6; i >= 1; i--)
        {
            qiGo = NGUITools.GetChild(m_QualityGrid.gameObject, itemRoot05, m_EquipSiftItemObj);
            qiGo.SetActive(true);
            item = CheckAndAddComp<NewSiftItem>(qiGo);
            item.InitSiftItem(i, null, 1);
        }

        m_QualityGrid.Reposition();
        m_QualityScrollView.ResetPosition();
    }

    public void OpenEquipStarSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_StarPanel.SetActive(true);
        SetArrowUp(m_StarArrow);
        NGUITools.HideChildren(m_StarGrid, itemRoot07);

        // The first entry uses value -1. Star counts 3 down to 0 follow, making 5 entries of
        // filter type 3.
        GameObject siGo = NGUITools.GetChild(m_StarGrid.gameObject, itemRoot07, m_EquipSiftItemObj);
        siGo.SetActive(true);
        NewSiftItem item = CheckAndAddComp<NewSiftItem>(siGo);
        item.InitSiftItem(-1, null, 3);

        for (int i = 3; i >= 0; i--)
        {
            siGo = NGUITools.GetChild(m_StarGrid.gameObject, itemRoot07, m_EquipSiftItemObj);
            siGo.SetActive(true);

            item = CheckAndAddComp<NewSiftItem>(siGo);
            item.InitSiftItem(i, null, 3);
        }

        m_StarGrid.Reposition();
        m_StarScrollView.ResetPosition();
    }

    public void CloseEquipSiftPanel()
    {
        // Each arrow is rotated back only if its panel was actually open.
        if (m_JiePanel.activeSelf)
        {
            m_JiePanel.SetActive(false);
            SetArrowDown(m_JieArrow);
        }

        if (m_QualityPanel.activeSelf)
        {
            m_QualityPanel.SetActive(false);
            SetArrowDown(m_QualityArrow);
        }

        if (m_StarPanel.activeSelf)
        {
            m_StarPanel.SetActive(false);
            SetArrowDown(m_StarArrow);
        }
    }

    void UpdateEquipSift_BenYuan()
    {
        // Shows only the BenYuan equipment row. Its labels are named from the same cached values
        // the normal row uses.
        m_EquipSiftRoot_BenYuan.SetActive(true);
        m_EquipSiftRoot.SetActive(false);
        m_ItemSiftRoot.SetActive(false);
        m_JieName_BenYuan.text = AuctionItemOperator.SetJieLvlName(GameManager.gameManager.AuctionManager.CacheSearchJieLvl);
        m_QualityName_BenYuan.text = AuctionItemOperator.SetQualityName(GameManager.gameManager.AuctionManager.CacheSearchQuality);
        m_StarName_BenYuan.text = AuctionItemOperator.SetStarCountName(GameManager.gameManager.AuctionManager.CacheSearchStarCount);

    }
    public void OpenEquipJieSiftPanel_BenYuan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_JiePanel_BenYuan.SetActive(true);
        SetArrowUp(m_JieArrow_BenYuan);

        NGUITools.HideChildren(m_JieGrid_BenYuan, itemRoot04);

        // Builds 13 jie entries, 0 to 12, with no skips and no level-based scroll.
        for (int i = 0; i < 13; i++)
        {
            GameObject jiGo = NGUITools.GetChild(m_JieGrid_BenYuan.gameObject, itemRoot04, m_EquipSiftItemObj_BenYuan);
            jiGo.SetActive(true);
            NewSiftItem item = CheckAndAddComp<NewSiftItem>(jiGo);
            item.InitSiftItem(i, null, 2);
        }

        m_JieGrid_BenYuan.Reposition();
        m_JieScrollView_BenYuan.ResetPosition();
    }

    void SetArrowUp(UISprite arrowSp)
    {
        // Arrow rotation helpers shared by every dropdown.
        arrowSp.transform.localEulerAngles = m_ArrowUp;
    }

    void SetArrowDown(UISprite arrowSp)
    {
        arrowSp.transform.localEulerAngles = m_ArrowDown;
    }

    public void OpenEquipQualitySiftPanel_BenYuan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_QualityPanel_BenYuan.SetActive(true);
        SetArrowUp(m_QualityArrow_BenYuan);
        NGUITools.HideChildren(m_QualityGrid_BenYuan, itemRoot06);

        // Iterates -1 to 6 and skips 0, 1 and 3, giving quality entries -1, 2, 4, 5 and 6 in
        // ascending order.
        for (int i = -1; i < 7; i++)
        {
            if ((i != 0) && (i != 1) && (i != 3))
            {
                GameObject qiGo = NGUITools.GetChild(m_QualityGrid_BenYuan.gameObject, itemRoot06, m_EquipSiftItemObj_BenYuan);
                qiGo.SetActive(true);
                NewSiftItem item = CheckAndAddComp<NewSiftItem>(qiGo);
                item.InitSiftItem(i, null, 1);
            }
        }

        m_QualityGrid_BenYuan.Reposition();
        m_QualityScrollView_BenYuan.ResetPosition();
    }

    public void OpenEquipStarSiftPanel_BenYuan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_StarPanel_BenYuan.SetActive(true);
        SetArrowUp(m_StarArrow_BenYuan);

        NGUITools.HideChildren(m_StarGrid_BenYuan, itemRoot08);

        // Builds star entries -1 to 3 in ascending order, which is the opposite of the normal star
        // panel.
        for (int i = -1; i < 4; i++)
        {
            GameObject siGo = NGUITools.GetChild(m_StarGrid_BenYuan.gameObject, itemRoot08, m_EquipSiftItemObj_BenYuan);
            siGo.SetActive(true);
            NewSiftItem item = CheckAndAddComp<NewSiftItem>(siGo);
            item.InitSiftItem(i, null, 3);
        }

        m_StarGrid_BenYuan.Reposition();
        m_StarScrollView_BenYuan.ResetPosition();
    }

    public void CloseEquipSiftPanel_BenYuan()
    {
        if (m_JiePanel_BenYuan.activeSelf)
        {
            m_JiePanel_BenYuan.SetActive(false);
            SetArrowDown(m_JieArrow_BenYuan);
        }

        if (m_QualityPanel_BenYuan.activeSelf)
        {
            m_QualityPanel_BenYuan.SetActive(false);
            SetArrowDown(m_QualityArrow_BenYuan);
        }

        if (m_StarPanel_BenYuan.activeSelf)
        {
            m_StarPanel_BenYuan.SetActive(false);
            SetArrowDown(m_StarArrow_BenYuan);
        }
    }
    void UpdateItemSift(FB_AuctionType vData)
    {
        // Hides both equipment rows. The item row appears only when the type has at least two
        // positive ids in its order list, as counted by CheckRealId.
        m_EquipSiftRoot.SetActive(false);
        m_EquipSiftRoot_BenYuan.SetActive(false);

        if (CheckRealId(vData) <= 1)
        {
            m_ItemSiftRoot.SetActive(false);
        }
        else
        {
            m_ItemSiftRoot.SetActive(true);
            // Resets the item label to its dictionary default whenever the row is shown.
            m_ItemName.text = StrDictionary.GetClientDictionaryString(1662112);
        }
    }

    public void OpenItemSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The type comes from AuctionManager.CacheAuctionTypeId. If no type matches, for example
        // after OpenSearchUI sets the id to -1, the panel does not open.
        FB_AuctionType CacheTypeData = FB_AuctionTypeProvider.Instance.GetDataById(GameManager.gameManager.AuctionManager.CacheAuctionTypeId);
        if (CacheTypeData != null)
        {
            m_ItemPanel.SetActive(true);
            SetArrowUp(m_ItemArrow);

            NGUITools.HideChildren(m_ItemGrid, itemRoot09);

            // The first entry is value 0 with filter type 10. It is followed by one type 0 entry
            // for each order id that is not -1. UpdateSiftName treats types 0 and 10 the same way.
            GameObject comGo = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot09, m_ItemSiftItemObj);
            comGo.SetActive(true);
            NewSiftItem item = CheckAndAddComp<NewSiftItem>(comGo);
            item.InitSiftItem(0, CacheTypeData, 10);

            for (int i = 0; i < CacheTypeData.OrderListLength; i++)
            {
                int realId = CacheTypeData.GetOrderList(i);
                if (realId != -1)
                {
                    GameObject siGo = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot09, m_ItemSiftItemObj);
                    siGo.SetActive(true);
                    item = CheckAndAddComp<NewSiftItem>(siGo);
                    item.InitSiftItem(realId, CacheTypeData, 0);
                }
            }

            m_ItemGrid.Reposition();
            m_ItemScrollView.ResetPosition();

            // Sizes the background from the grid's child count: 2 gives 92, 3 gives 140, 4 gives
            // 184, and 5 or more is capped at 193. Any other count leaves the height unchanged.
            int count = m_ItemGrid.transform.childCount;
            if (count == 2)
            {
                m_ItemSiftBg.height = 92;
            }
            else if (count == 3)
            {
                m_ItemSiftBg.height = 140;
            }
            else if (count == 4)
            {
                m_ItemSiftBg.height = 184;
            }
            else if (count >= 5)
            {
                m_ItemSiftBg.height = 193;
            }
        }
    }

    public void CloseItemSiftPanel()
    {
        m_ItemPanel.SetActive(false);
        SetArrowDown(m_ItemArrow);
    }

    public void PriceSortBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Works on a copy and flips CacheSearchType. RefreshThird then re-splits and re-sorts the
        // copy using the flag just flipped, so the final order and arrow rotation are the ones
        // RefreshThird sets.
        List<SMDAuctionItem> cacheList = new List<SMDAuctionItem>();
        cacheList.AddRange(m_CacheAuctionItemList);

        if (GameManager.gameManager.AuctionManager.CacheSearchType)
        {
            GameManager.gameManager.AuctionManager.CacheSearchType = false;

            SortAuctionItem(cacheList, true);

            m_PriceArrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
        }
        else
        {
            GameManager.gameManager.AuctionManager.CacheSearchType = true;

            SortAuctionItem(cacheList, false);

            m_PriceArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

        RefreshThird(cacheList);
    }

    /// <summary>
    /// 排序
    /// </summary>
    void SortAuctionItem(List<SMDAuctionItem> target, bool reverse)
    {
        // An in-place exchange sort with O(n²) comparisons, and not stable. It compares unit
        // price, which is Price divided by ComItem.ItemCount, or by 1 when ComItem is null. For
        // example, price 100 for 4 items gives 25, which comes before price 30 for 1 item when
        // sorting ascending. Because the division is float, a zero count gives Infinity for a
        // positive price instead of throwing.
        SMDAuctionItem temp = null;

        for (int i = 0; i < target.Count; i++)
        {
            for (int j = i; j < target.Count; j++)
            {
                float targetNumI = (target[i].ComItem != null ? target[i].ComItem.ItemCount : 1);
                float firstPrice = target[i].Price / targetNumI;

                float targetNumJ = (target[j].ComItem != null ? target[j].ComItem.ItemCount : 1);
                float secondPrice = target[j].Price / targetNumJ;

                // With reverse set, position i ends each pass holding the smallest remaining unit
                // price, giving ascending order. Without it, position i holds the largest, giving
                // descending order.
                if ((reverse && firstPrice > secondPrice) || (!reverse && firstPrice < secondPrice))
                {
                    temp = target[i];
                    target[i] = target[j];
                    target[j] = temp;
                }
            }
        }
    }
    #endregion

    #region 搜索
    /// <summary>
    /// 搜索按钮
    /// </summary>
    public void OpenSearchUI()
    {
        // Does nothing when the input is empty or still equals the placeholder text from the
        // dictionary.
        if (string.IsNullOrEmpty(m_SearchName.value) || m_SearchName.value.Equals(StrDictionary.GetClientDictionaryString(1662113)))
        {
            return;
        }

        GameManager.gameManager.AuctionManager.CacheSearchItemName = m_SearchName.value;

        // Requests page 1 of results for the typed name. The results come back through the events
        // this panel listens to.
        CG_SearchAuctionItem_Ask msg = new CG_SearchAuctionItem_Ask();
        msg.PageIndex = 1;
        msg.SearchName = m_SearchName.value;
        NetworkSystem.Instance.SendMessage(msg);

        // A name search clears the jie, quality and star filters and the item type id to -1. It
        // then closes every dropdown and hides all three filter rows.
        GameManager.gameManager.AuctionManager.CacheSearchStarCount = -1;
        GameManager.gameManager.AuctionManager.CacheSearchQuality = -1;
        GameManager.gameManager.AuctionManager.CacheSearchJieLvl = -1;
        GameManager.gameManager.AuctionManager.CacheAuctionTypeId = -1;
        CloseEquipSiftPanel();
        CloseItemSiftPanel();
        CloseEquipSiftPanel_BenYuan();
        m_EquipSiftRoot.SetActive(false);
        m_ItemSiftRoot.SetActive(false);
        m_EquipSiftRoot_BenYuan.SetActive(false);

        // Collapses the second list and rebuilds the first grid, which also removes the shift left
        // by any expanded category, and then deselects every category.
        NGUITools.HideChildren(m_SecondGrid, itemRoot02);
        UpdateFirstList();
        FirstItemSetSelectFalse();

    }

    void FirstItemSetSelectFalse()
    {
        for (int i = 0; i < m_FirstGridTr.childCount; i++)
        {
            // Calls ItemSetUnSelect on each first-level item, using the transform's child count.
            GameObject go = m_FirstGrid.GetChild(i).gameObject;
            CheckAndAddComp<NewFirstTypeItem>(go).ItemSetUnSelect();
        }
    }

    /// <summary>
    /// Set as soon as a jump starts, even if a lookup below then fails, and cleared only by
    /// RefreshThird. While it is set, UpdateFirstLsit_MenPai does nothing.
    /// </summary>
    bool m_bIsOtherOperationToAuctionInf = false;
    void OtherOperationToAuctionInf(int nItemId, int nSelect)
    {
        m_bIsOtherOperationToAuctionInf = true;

        // The lookups run in a chain: item, then its type, then its class. If any of them is
        // missing, the method returns and leaves the earlier cache writes in place.
        FB_AuctionItem auctionItem = FB_AuctionItemProvider.Instance.GetDataById(nItemId);
        if (auctionItem == null)
        {
            return;
        }

        FB_AuctionType auctionType = FB_AuctionTypeProvider.Instance.GetDataById(auctionItem.AuctionType);
        if (auctionType == null)
        {
            return;
        }

        GameManager.gameManager.AuctionManager.CacheSearchAuctionItemType = AuctionItemOperator.GetSearchAuctionItemType(auctionType.ID);

        FB_AuctionClass firstType = FB_AuctionClassProvider.Instance.GetDataById(auctionItem.AuctionClass);
        if (firstType == null)
        {
            return;
        }

        GameManager.gameManager.AuctionManager.CacheFirstItem = firstType;
        GameManager.gameManager.AuctionManager.CacheSearchId = nItemId;

        // Finds the grid child whose class matches the item. With no match, the first category is
        // used.
        int nIndex = 0;
        for (int i = 0; i < m_FirstGridTr.childCount; i++)
        {
            NewFirstTypeItem item = CheckAndAddComp<NewFirstTypeItem>(m_FirstGridTr.GetChild(i).gameObject);
            if (item.FirstItem.ID == auctionItem.AuctionClass)
            {
                nIndex = i;
                break;
            }
        }

        if (m_FirstGridTr.childCount > nIndex)
        {
            NewFirstTypeItem item = CheckAndAddComp<NewFirstTypeItem>(m_FirstGridTr.GetChild(nIndex).gameObject);
            item.SetSelectState(true);
        }

        // Builds the second list at the end of the frame and selects row nSelect, which comes from
        // GotoType.
        AddAndProcessCoroutine(UpdateSecondList_Other(nIndex, nSelect));

        // A type whose first order id is not -1 gets the item filter row, labelled with the item's
        // name. Otherwise the equipment row is chosen. Type IDs with a hundreds part of 13, such
        // as 1305, get the BenYuan variant, and all others get the normal one.
        if (auctionType.GetOrderList(0) != -1)
        {
            UpdateItemSift(auctionType);
            m_ItemName.text = auctionItem.Name;
        }
        else
        {
            if (auctionType.ID / 100 == 13)
            {
                UpdateEquipSift_BenYuan();
            }
            else
            {
                UpdateEquipSift();
            }
        }
    }

    System.Collections.IEnumerator UpdateSecondList_Other(int nIndex, int nSelect)
    {
        // Same deferred build as UpdateSecondList_MenPai. nIndex must still index m_FirstTypeList
        // when this resumes.
        yield return new WaitForEndOfFrame();
        UpdateSecondList(m_FirstTypeList[nIndex], nIndex, nSelect);
    }

    int CheckRealId(FB_AuctionType vData)
    {
        // Counts only positive order-list ids, so 0 and -1 are both excluded. For example, [5, 0,
        // -1, 7] gives 2.
        int temp = 0;

        for (int i = 0; i < vData.OrderListLength; i++)
        {
            if (vData.GetOrderList(i) > 0)
            {
                temp++;
            }
        }
        return temp;
    }
    #endregion

    #region Update
    public void UpdateSiftName(int nType, string strName)
    {
        // nType uses the same codes as the third argument of InitSiftItem: 0 and 10 are the item
        // filter, 1 is quality, 2 is jie and 3 is star. Equipment names are written to both the
        // normal and BenYuan labels. Unknown codes are ignored.
        switch (nType)
        {
            case 0:
                m_ItemName.text = strName;
                break;
            case 1:
                m_QualityName.text = strName;
                m_QualityName_BenYuan.text = strName;
                break;
            case 2:
                m_JieName.text = strName;
                m_JieName_BenYuan.text = strName;
                break;
            case 3:
                m_StarName.text = strName;
                m_StarName_BenYuan.text = strName;
                break;
            case 10:
                m_ItemName.text = strName;
                break;
        }
    }

    void ResetFirstType(int nIndex)
    {
        // Collapses the second list, restores the categories' grid positions, and springs the
        // first scroll view to nIndex * 62 + 25 with strength 20. For example, nIndex 3 gives 211.
        NGUITools.HideChildren(m_SecondGrid, itemRoot02);
        m_FirstGrid.Reposition();
        SpringPanel.Begin(m_FirstScrollView.gameObject, new Vector3(0, nIndex * 62 + 25), 20);
    }


    void MoveScrollViewByUpdateSecondType(int nIndex)
    {
        int height = 0;

        //50为第二类第一项距离第一类的间距（50），25是第一类与顶部之间的距离
        height = nIndex * 62 + 25;

        // For example, nIndex 4 springs to 273.
        SpringPanel.Begin(m_FirstScrollView.gameObject, new Vector3(0, height), 20);
    }
    #endregion

    #region Help
    /// <summary>
    /// 去掉二级菜单里为-1的数据。
    /// </summary>
    List<int> SiftList(List<int> nDataList)
    {
        // Returns a new list in the original order and leaves the input unchanged. For example,
        // [101, -1, 102] becomes [101, 102].
        List<int> _tempList = new List<int>();

        for (int i = 0; i < nDataList.Count; i++)
        {
            if (nDataList[i] != -1)
            {
                _tempList.Add(nDataList[i]);
            }
        }
        return _tempList;
    }

    public bool CheckListByIndexIsNull(List<int> vCheckList, int vIndex)
    {
        // Returns true only when vIndex is past the last element. For a list of 3, index 3 gives
        // true, while index 2 or any negative index gives false.
        if (vIndex <= (vCheckList.Count - 1))
        {
            return false;
        }

        return true;
    }
    #endregion
}
