/*
 * Drives the guild warehouse panel: a recycled scroll list of warehouse equipment, a grid of the
 * player's own equipment that can be donated, and a log of donation records. Data arrives through
 * CEventManager events registered in OnEnable, and each item update sorts vCurEquipList, filters
 * it into vFiltrateEquipList and resets the wrap list. The wrap list's OnGotoBack callback binds
 * real index 0 to a fixed item and each later index to a filtered entry. Filter dropdown tags
 * report a tag id whose hundreds digit picks the filter and whose remainder is the value. Clean-up
 * mode is open only to guild positions 1 to 3; it swaps the warehouse click handlers so slots
 * toggle their guid in m_ClearUpSendList before a clean-up request goes out.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.GlobeData;
using Games.UI;
using Games.Item;
using Games.DetailUI;
using UnityEngine;
using System.Text;
using Shark;

public class GuildWarehousePanel : ComponentBase
{
    public UIScrollView             m_DonationRecordList;
    public UIGrid                   m_Table;
    public UIScrollView             m_DonationItemList;
    public UIGrid                   m_Grid;
    public UISprite                 m_DonationBtnSprite;
    public UILabel                  m_DonationBtnLabel;
    public UILabel                  m_MoneyLabel;
    public GameObject               EquipItem;
    public GameObject               RecordLabel;
    public GameObject               m_MoneyInfo;
    public GameObject               m_CleanUpInfo;
    public GameObject               m_DownButton;
    public UIScrollView             m_EquipJieList;
    public UIScrollView             m_EquipQualityList;
    public UIGrid                   m_EquipJieGrid;
    public UIGrid                   m_EquipQualityGrid;
    public UIGrid                   m_EquipStarGrid;
    public GameObject               m_SelectTag;
    public GameObject               m_SelectQuality;
    public GameObject               m_SelectQualityArrow;
    public GameObject               m_SelectQualityArrowOpened;
    public GameObject               m_SelectJie;
    public GameObject               m_SelectJieArrow;
    public GameObject               m_SelectJieArrowOpened;
    public GameObject               m_SelectStar;
    public GameObject               m_SelectStarArrow;
    public GameObject               m_SelectStarArrowOpened;
    public UILabel                  m_SelectJieLabel;
    public UILabel                  m_SelectQualityLabel;
    public UILabel                  m_SelectStarLabel;
    public GameObject               m_IsShowMyEquip;
    public GameObject               m_IsShowMyEquipObj;
    public GameObject               m_IsAutoDeleteObj;
    public UIGrid                   m_BagItemGrid;
    private UISprite                m_BatchDonationBtnSprite;
    private UILabel                 m_BatchDonationBtnLabel;
    /// <summary>
    /// True while batch donation is on; in that mode bag clicks add or remove guids in
    /// m_SelectWarehouseGuidList instead of replacing a single selection and opening a tip.
    /// </summary>
    private bool                    m_IsBatchState = false;
    public GameObject m_QuailtyBtn;
    public UIGrid                   m_QualityGrid;
    public UILabel                  m_QualityLabel;
    public GameObject m_QualityPanel;
    public GameObject m_QualityArrow;
    public GameObject m_QualityArrowOpened;
    public GameObject m_JieBtn;
    public UIGrid                   m_JieGrid;
    public UILabel                  m_JieLabel;
    public GameObject m_JiePanel;
    public GameObject m_JieArrow;
    public GameObject m_JieArrowOpened;
    public GameObject m_StarBtn;
    public UIGrid                   m_StarGrid;
    public UILabel                  m_StarLabel;
    public GameObject m_StarPanel;
    public GameObject m_StarArrow;
    public GameObject m_StarArrowOpened;
    private const Int32 MaxJie = 17;
    private const Int32 MaxQuality = 3;
    private const Int32 MaxStar    = 3;
    /// <summary>
    /// Active filter values shared by the normal dropdowns and the clean-up dropdowns. Both -1 (the
    /// starting value) and 0 (set on entering or leaving clean-up) mean no filter. Quality holds
    /// the tag remainder plus 2, so quality tag remainder 1 filters quality 3.
    /// </summary>
    private Int32 nEquipJie         = -1;
    private Int32 nEquipQuality     = -1;
    private Int32 nEquipStar        = -1;
    /// <summary>
    /// Static, so it is shared by every instance of the panel; set true by a bag slot click and
    /// false by a warehouse slot click or a record click.
    /// </summary>
    public static bool                  guildBagMark = false;

    /// <summary>
    /// The list object passed by the latest item event, kept by reference; SortEquip reorders that
    /// same list in place.
    /// </summary>
    public List<SMDEquipItem> vCurEquipList           = new List<SMDEquipItem>();
    /// <summary>
    /// Subset of vCurEquipList that the loop list shows; OnGotoBack maps real index n to entry n-1
    /// of this list.
    /// </summary>
    public List<SMDEquipItem> vFiltrateEquipList      = new List<SMDEquipItem>();
    /// <summary>
    /// Records from the latest record event; RecordOnClick indexes it with the number embedded in
    /// each link.
    /// </summary>
    public List<SMDGuildDonationRecord> vCurDonationRecord = new List<SMDGuildDonationRecord>();

    /// <summary>
    /// Bag slot chosen for a single donation; UpdateDonationBtn sets it to null, and
    /// OnClickDonation scans the bag grid when it is null.
    /// </summary>
    public GuildWarehouseItem            m_SelectWarehouseItem;
    /// <summary>
    /// Guids picked in batch mode, kept free of duplicates by ChangeBatchDonationGuidList.
    /// </summary>
    private List<long>                   m_SelectWarehouseGuidList;
    /// <summary>
    /// Auto-delete value as last received from the item event, while m_IsAutoDeleteObj holds the
    /// local toggle; CloseBtn and ExitCleanUp send the toggle only when the two differ.
    /// </summary>
    private bool								m_IsNeedAutoDelete = false;

    public GameObject                    m_infoBtn;
    public GameObject                    m_infoBtnMask;
    public GameObject                    m_infoPanel;

    /// <summary>
    /// NGUI color tags in [RRGGBBAA] form used to build record text; each colored run is closed
    /// with [-].
    /// </summary>
    private const string NameColor   = "[46a9ceFF]";
    private const string DateColor   = "[5FFFB9FF]";
    private const string OtherColor  = "[FBFFFFFF]";

    /// <summary>
    /// Empty child nodes used as hide-and-reuse roots: itemRoot02 for record labels and itemRoot03
    /// for bag slots.
    /// </summary>
    private GameObject itemRoot01 = null;
    private GameObject itemRoot02 = null;
    private GameObject itemRoot03 = null;
    
    private UICommonTitle m_title;
    private UILabel m_guildBagSizeShow;
    /// <summary>
    /// True between CleanUpEquipItem and ExitCleanUp; it makes UpdateGuildWarehouseItem use the
    /// clean-up filter instead of the normal one.
    /// </summary>
    private bool m_isCleanUping = false;

    public override void Awake()
    {
        // The lists are created before the OnEnable call at the end of Awake, because the handlers
        // registered there and the clean-up methods use them.
        m_ClearUpSendList       = new List<long>();
        m_AutoClearUpSendList   = new List<long>();
        m_SelectWarehouseGuidList=new List<long>();
        m_IsClearState          = false;

        // Fixed hierarchy paths: if a child is renamed in the prefab, Transform.Find returns null
        // and the .gameObject access throws.
        m_MoneyInfo           = transform.Find("DownButton/PlayerInfo").gameObject;
        m_CleanUpInfo         = transform.Find("CleanUpInfo").gameObject;
        m_DownButton          = transform.Find("DownButton").gameObject;
        m_SelectQuality       = transform.Find("CleanUpInfo/SelectQuality/SelectList").gameObject;
        m_SelectQualityArrow  = transform.Find("CleanUpInfo/SelectQuality/GameObject/DownSprite").gameObject;
        m_SelectQualityArrowOpened = transform.Find("CleanUpInfo/SelectQuality/GameObject/UpSprite").gameObject;
        m_SelectJie           = transform.Find("CleanUpInfo/SelectLevel/SelectList").gameObject;
        m_SelectJieArrow      = transform.Find("CleanUpInfo/SelectLevel/GameObject/DownSprite").gameObject;
        m_SelectJieArrowOpened= transform.Find("CleanUpInfo/SelectLevel/GameObject/UpSprite").gameObject;
        m_SelectStar          = transform.Find("CleanUpInfo/SelectStar/SelectList").gameObject;
        m_SelectStarArrow     = transform.Find("CleanUpInfo/SelectStar/GameObject/DownSprite").gameObject;
        m_SelectStarArrowOpened = transform.Find("CleanUpInfo/SelectStar/GameObject/UpSprite").gameObject;
        m_IsShowMyEquip       = transform.Find("TOP/ShowPlayerEquip/Sprite/sprite").gameObject;
        m_IsShowMyEquipObj  = transform.Find("TOP/ShowPlayerEquip").gameObject;
        m_IsAutoDeleteObj = transform.Find("CleanUpInfo/AutoDestroy/Sprite/sprite").gameObject;

        m_QuailtyBtn    = transform.Find("TOP/QualitytBtn").gameObject;
        m_QualityPanel  = transform.Find("TOP/QualityPanel").gameObject;
        m_QualityArrow  = transform.Find("TOP/QualitytBtn/ArrowDown").gameObject;
        m_QualityArrowOpened= transform.Find("TOP/QualitytBtn/ArrowUp").gameObject;
        m_JieBtn        = transform.Find("TOP/JieBtn").gameObject;
        m_JiePanel      = transform.Find("TOP/JiePanel").gameObject;
        m_JieArrow      = transform.Find("TOP/JieBtn/ArrowDown").gameObject;
        m_JieArrowOpened= transform.Find("TOP/JieBtn/ArrowUp").gameObject;
        m_StarBtn       = transform.Find("TOP/StarBtn").gameObject;
        m_StarPanel     = transform.Find("TOP/StarPanel").gameObject;
        m_StarArrow     = transform.Find("TOP/StarBtn/ArrowDown").gameObject;
        m_StarArrowOpened=transform.Find("TOP/StarBtn/ArrowUp").gameObject;
        m_infoBtn       = transform.Find("DonationRecord/BottomLabel/MoreInfo (1)").gameObject;
        m_infoBtnMask   = transform.Find("InfoTip/AttrBg").gameObject;
        m_infoPanel     = transform.Find("InfoTip").gameObject;  

        // AttributeList slots are read by position, so indices 0 to 27 here, m_lstLabel[0] and the
        // button indices below must match the order set up on the prefab.
        AttributeList attrList    = GetComponent<AttributeList>();
        m_DonationRecordList      = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Table                   = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_DonationItemList        = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_Grid                    = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
        // The wrap-scroll content is the same object as m_Grid, so m_Grid's children are the
        // pooled warehouse slots made by CreateItemObj.
        WrapSVContentObj            = attrList.m_lstGameObj[3];
        m_DonationBtnSprite       = attrList.m_lstGameObj[4].GetComponent<UISprite>();
        m_DonationBtnLabel       = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_MoneyLabel              = attrList.m_lstGameObj[6].GetComponent<UILabel>();
        EquipItem                 = attrList.m_lstGameObj[7];
        RecordLabel               = attrList.m_lstGameObj[8];
        m_EquipJieList            = attrList.m_lstGameObj[9].GetComponent<UIScrollView>();
        m_EquipQualityList        = attrList.m_lstGameObj[10].GetComponent<UIScrollView>();
        m_EquipJieGrid            = attrList.m_lstGameObj[11].GetComponent<UIGrid>();
        m_EquipQualityGrid        = attrList.m_lstGameObj[12].GetComponent<UIGrid>();
        m_EquipStarGrid           = attrList.m_lstGameObj[13].GetComponent<UIGrid>();
        m_SelectTag               = attrList.m_lstGameObj[14];
        m_SelectJieLabel          = attrList.m_lstGameObj[15].GetComponent<UILabel>();
        m_SelectQualityLabel      = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        m_SelectStarLabel          = attrList.m_lstGameObj[17].GetComponent<UILabel>();
        m_BagItemGrid             = attrList.m_lstGameObj[18].GetComponent<UIGrid>();
        m_QualityGrid = attrList.m_lstGameObj[19].GetComponent<UIGrid>();
        m_QualityLabel = attrList.m_lstGameObj[20].GetComponent<UILabel>();
        m_JieGrid = attrList.m_lstGameObj[21].GetComponent<UIGrid>();
        m_JieLabel = attrList.m_lstGameObj[22].GetComponent<UILabel>();
        m_StarGrid = attrList.m_lstGameObj[23].GetComponent<UIGrid>();
        m_StarLabel = attrList.m_lstGameObj[24].GetComponent<UILabel>();

        m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[25]);
        m_title.Init(226, true, false, MONEYTYPE.MONEY_MONGOLCOIN, MONEYTYPE.MONEY_GUILDCONTRIBUTE, MONEYTYPE.PREFERENTIAL_BIND_DIAMOND);
        // The title's close button routes to CloseBtn, which pushes a changed auto-delete toggle
        // to the server.
        m_title.closeCallBack = CloseBtn;

        m_BatchDonationBtnSprite   = attrList.m_lstGameObj[26].GetComponent<UISprite>();
        m_BatchDonationBtnLabel    = attrList.m_lstGameObj[27].GetComponent<UILabel>();

        m_guildBagSizeShow = attrList.m_lstLabel[0];

        // Buttons map to handlers by position: 1 to 3 open the normal filter panels, 4 to 6 all
        // close them, 9 to 14 toggle the clean-up lists in pairs, 15 and 16 exit or run clean-up,
        // 17 flips auto-delete and 18 flips batch donation.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickIsShowMyEquip));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(QualitySelectBtnOnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(JieSelectBtnOnClick));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(StarSelectBtnOnClick));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(CloseSelectPanel));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(CloseSelectPanel));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(CloseSelectPanel));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnClickDonation));
        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(CleanUpEquipItem));
        attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(OnClickSelectQuality));
        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(OnClickSelectQuality));
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(OnClickSelectJie));
        attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(OnClickSelectJie));
        attrList.m_lstUIButton[13].onClick.Add(new EventDelegate(OnClickSelectStar));
        attrList.m_lstUIButton[14].onClick.Add(new EventDelegate(OnClickSelectStar));
        attrList.m_lstUIButton[15].onClick.Add(new EventDelegate(ExitCleanUp));
        attrList.m_lstUIButton[16].onClick.Add(new EventDelegate(OnClickCleanUpItem));
        attrList.m_lstUIButton[17].onClick.Add(new EventDelegate(OnClickIsAutoDelete));
        attrList.m_lstUIButton[18].onClick.Add(new EventDelegate(OnClickBatchDonation));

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

        // Default dropdown captions; ExitGuildWareManage, ResetSortLabel and the Normal setters
        // restore the same three strings when a filter is cleared.
        m_QualityLabel.text = StrDictionary.GetClientDictionaryString(2010901);
        m_JieLabel.text = StrDictionary.GetClientDictionaryString(2010902);
        m_StarLabel.text = StrDictionary.GetClientDictionaryString(2010900);

        // Called directly so event registration, the filter tags and the bag grid are ready as
        // soon as the panel wakes.
        OnEnable();
    }

    public override void OnEnable() 
    {
        // Every event registered here is unregistered in OnDisable with the same generic
        // signature, so a new event needs an entry in both places.
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateGuildWarehouseMoney, UpdateGuildWarehouseMoney);
        CEventManager.Instance.RegisterEvent<List<SMDEquipItem>, bool, bool>(EEventType.Event_UpdateGuildWarehouseItem, UpdateGuildWarehouseItem);
        CEventManager.Instance.RegisterEvent<List<SMDGuildDonationRecord>>(EEventType.Event_UpdateGuildWarehouseRecord, UpdateGuildWarehouseRecord);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ExitGuildWareManage,ExitGuildWareManage);
        CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_GuildWarehouseCleanUp, GuildWarehouseCleanUp);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateDonationEquipList, UpdateEquipList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitDonationEquipList,InitEquipList);
        CEventManager.Instance.RegisterEvent<int,int>(EEventType.Event_UpdateGuildWarehouseBagSizeShow, UpdateGuildWarehouseSizeShow);
        // Assigning onClick instead of adding to it replaces any earlier handler, so handlers do
        // not pile up when the panel is enabled again.
        UIEventListener.Get(m_infoBtn).onClick =InfoBtnOnClick;
        UIEventListener.Get(m_infoBtnMask).onClick =OnCloseGuildCreatorExplain;

        // Init adds a set of filter tags each time it runs, and InitEquipList rebuilds the bag
        // grid from the backpack.
        Init();
        InitEquipList();
    }
    
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateGuildWarehouseMoney, UpdateGuildWarehouseMoney);
        CEventManager.Instance.UnRegisterEvent<List<SMDEquipItem>, bool, bool>(EEventType.Event_UpdateGuildWarehouseItem, UpdateGuildWarehouseItem);
        CEventManager.Instance.UnRegisterEvent<List<SMDGuildDonationRecord>>(EEventType.Event_UpdateGuildWarehouseRecord, UpdateGuildWarehouseRecord);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ExitGuildWareManage, ExitGuildWareManage);
        CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_GuildWarehouseCleanUp, GuildWarehouseCleanUp);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateDonationEquipList, UpdateEquipList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitDonationEquipList, InitEquipList);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateGuildWarehouseBagSizeShow, UpdateGuildWarehouseSizeShow);
    }

    public override void OnDestroy()
    {
        // Routes destruction through OnDisable so the event handlers are removed in this case too.
        OnDisable();
    }

    private void Init()
    {
        //第一个grid，品质数据

        GameObject tagObj = NGUITools.AddChild(m_EquipQualityGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag tag = CheckAndAddComp<GuildWarehouseSelectTag>(tagObj);
        // Id 100 is the first quality entry; its remainder 0 clears the clean-up quality filter.
        // Ids 200 and 300 below do the same for jie and star.
        tag.Init(StrDictionary.GetClientDictionaryString(1671030), 100);


        // Clean-up quality tags get ids 101 to 103 and dictionary entries counting down from
        // 1662385; GuildWarehouseCleanUp turns id 102 into a quality limit of 2 + 2 = 4.
        for (int i = 0; i < MaxQuality; i++)
        {
            GameObject go = NGUITools.AddChild(m_EquipQualityGrid.gameObject, m_SelectTag);
            GuildWarehouseSelectTag Tag = CheckAndAddComp<GuildWarehouseSelectTag>(go);
            Tag.Init(FB_StrDictionaryProvider.Instance.GetDataById(1662385 - i).StrDictionary, 101 + i);
        }

        //第二个grid,阶数数据
        GameObject JieObj = NGUITools.AddChild(m_EquipJieGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag JieTag = CheckAndAddComp<GuildWarehouseSelectTag>(JieObj);
        JieTag.Init(StrDictionary.GetClientDictionaryString(1671030), 200);

        GameObject YuanObj = NGUITools.AddChild(m_EquipJieGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag YuanTag = CheckAndAddComp<GuildWarehouseSelectTag>(YuanObj);
        // Id 201 passes jie 1, which UpdateSelectEquip treats like 0, as no upper jie bound.
        YuanTag.Init(StrDictionary.GetClientDictionaryString(1671029), 201);

        // Ids 202 to 217 give jie limits 2 to 17.
        for (int i = 0; i < 16; i++)
        {
            GameObject JieTmp = NGUITools.AddChild(m_EquipJieGrid.gameObject, m_SelectTag);
            GuildWarehouseSelectTag JieTagTmp = CheckAndAddComp<GuildWarehouseSelectTag>(JieTmp);
            JieTagTmp.Init(FB_StrDictionaryProvider.Instance.GetDataById(1664000 + i).StrDictionary, 202 + i);
        }
        
        //第三个grid
        GameObject StarObj = NGUITools.AddChild(m_EquipStarGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag StarTag = CheckAndAddComp<GuildWarehouseSelectTag>(StarObj);
        StarTag.Init(StrDictionary.GetClientDictionaryString(1671030), 300);


        // Clean-up star tags 301 to 303 give star counts 1 to 3.
        for (int i = 1; i <= MaxStar; i++)
        {
            GameObject go = NGUITools.AddChild(m_EquipStarGrid.gameObject, m_SelectTag);
            GuildWarehouseSelectTag Tag = CheckAndAddComp<GuildWarehouseSelectTag>(go);
            Tag.Init(FB_StrDictionaryProvider.Instance.GetDataById(1662079 + i).StrDictionary, 300 + i);
        }

        //normal状态下的物品品质、阶数、星级

        //品质
        GameObject oneObj = NGUITools.AddChild(m_QualityGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag oneTag = CheckAndAddComp<GuildWarehouseSelectTag>(oneObj);
        oneTag.Init(StrDictionary.GetClientDictionaryString(1671030), 400);


        // Normal-mode quality tags 401 to 404; NormalSelectQuality adds 2, so they filter exact
        // qualities 3 to 6.
        for (int i = 1; i <=4; i++)
        {
            GameObject go = NGUITools.AddChild(m_QualityGrid.gameObject, m_SelectTag);
            GuildWarehouseSelectTag Tag = CheckAndAddComp<GuildWarehouseSelectTag>(go);
            Tag.Init(FB_StrDictionaryProvider.Instance.GetDataById(1662085 + i).StrDictionary, 400 + i);
        }
    

        //阶数
        GameObject twoObj = NGUITools.AddChild(m_JieGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag twoTag = CheckAndAddComp<GuildWarehouseSelectTag>(twoObj);
        twoTag.Init(StrDictionary.GetClientDictionaryString(1671030), 500);

        // Normal jie tags 501 to 517 filter exact jie levels 1 to 17.
        for (int i = 1; i <= 17; i++)
        {
            GameObject go = NGUITools.AddChild(m_JieGrid.gameObject, m_SelectTag);
            GuildWarehouseSelectTag Tag = CheckAndAddComp<GuildWarehouseSelectTag>(go);
            Tag.Init(FB_StrDictionaryProvider.Instance.GetDataById(1667063 + i).StrDictionary, 500 + i);
        }


        //星级
        GameObject threeObj = NGUITools.AddChild(m_StarGrid.gameObject, m_SelectTag);
        GuildWarehouseSelectTag threeTag = CheckAndAddComp<GuildWarehouseSelectTag>(threeObj);
        threeTag.Init(StrDictionary.GetClientDictionaryString(1671030), 600);


        // Normal star tags 601 to 603 use the same dictionary entries as the clean-up star tags.
        for (int i = 1; i <= 3; i++)
        {
            GameObject go = NGUITools.AddChild(m_StarGrid.gameObject, m_SelectTag);
            GuildWarehouseSelectTag Tag = CheckAndAddComp<GuildWarehouseSelectTag>(go);
            Tag.Init(FB_StrDictionaryProvider.Instance.GetDataById(1662079 + i).StrDictionary, 600 + i);
        }
    }

    private void UpdateGuildWarehouseMoney(long nMoneyNum)
    {
        // Shows the amount and also stores it in PlayerDataPool.
        m_MoneyLabel.text = nMoneyNum.ToString();
        GameManager.gameManager.PlayerDataPool.GuildWarehouseMoney = nMoneyNum;
    }

    private void UpdateGuildWarehouseSizeShow(int curItemCount, int totalCount)
    {
        // nTotleCount has to be set before InitLoopItemList because it is the slot count given to
        // the wrap content; for example 40 used of 120 shows "40/120" and gives the list 120
        // positions.
        nTotleCount = totalCount;
        InitLoopItemList();
      
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(curItemCount);
        sb.Append("/");
        sb.Append(totalCount);
        string nowShow = sb.ToString();
        MyStrBuilder.Recycle(sb);

        m_guildBagSizeShow.text = nowShow;
    }

    /// <summary>
    /// When isNeedSetAutoDelete is false, as on entering or leaving clean-up, the list is
    /// re-filtered without overwriting the server auto-delete value or the local toggle.
    /// </summary>
    private void UpdateGuildWarehouseItem(List<SMDEquipItem> vEquipList, bool isNeedAutoDelete,bool isNeedSetAutoDelete = true)
    {
        bool active = GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip;
        m_IsShowMyEquip.SetActive(active);
        vCurEquipList = vEquipList;
        if (isNeedSetAutoDelete)
        {
            m_IsNeedAutoDelete = isNeedAutoDelete;
            if (m_IsAutoDeleteObj.activeSelf != m_IsNeedAutoDelete)
            {
                m_IsAutoDeleteObj.SetActive(m_IsNeedAutoDelete);
            }
        }


        SortEquip(vCurEquipList);
        // The filter follows m_isCleanUping, so a refresh during clean-up still hides the items
        // that clean-up cannot mark.
        if(m_isCleanUping)
        {
            GetFiltrateListByClearBtnActive();
        }
        else
        {
            GetFiltrateList();    
        }
        
        Reposition();
        // The +1 counts real index 0, which OnGotoBack always fills with the fixed item; 42
        // equipment items with nTotleCount 100 show "43/100".
        m_guildBagSizeShow.text = (vEquipList.Count+1).ToString() + "/" + nTotleCount.ToString();

        // Auto-delete runs when the count including index 0 reaches capacity: with nTotleCount
        // 100, 99 items give 100 >= 100, and AutoDelete runs if the server value is on.
        if(vEquipList.Count+1 >= nTotleCount && m_IsNeedAutoDelete == true)
        {
            AutoDelete();
        }
    }

    /// <summary>
    /// Re-filters with the normal filter even in clean-up mode, sorts the result and scrolls the
    /// item list back to the top.
    /// </summary>
    private void UpdateGuildWarehouseItemBySelect()
    {
        GetFiltrateList();

        bool active = GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip;
        m_IsShowMyEquip.SetActive(active);

        SortEquip(vFiltrateEquipList);
        Reposition();
        m_DonationItemList.ResetPosition();
    }

    public void OnClickIsShowMyEquip()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The flag is kept in PlayerDataPool; GetFiltrateList reads it to hide items whose
        // MenPaiRequire does not match the player's MenPai after division by 10.
        GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip = !GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip;
        UpdateGuildWarehouseItemBySelect();
    }

	public void OnClickIsAutoDelete()
	{
        // Only guild positions 1, 2 and 3 may flip the local toggle; the change is sent later by
        // CloseBtn or ExitCleanUp, and other positions get tip 3283.
        if (GameManager.gameManager.PlayerDataPool.GuildPosition == 1 ||
            GameManager.gameManager.PlayerDataPool.GuildPosition == 2 ||
            GameManager.gameManager.PlayerDataPool.GuildPosition == 3)
        {
          m_IsAutoDeleteObj.SetActive(!m_IsAutoDeleteObj.activeSelf); 
        }
        else
        {
            MessageTipManager.ShowTips(3283);
        }
        
	}

    public void SortEquip(List<SMDEquipItem> vEquipList)
    {
        // Sorts in place, so passing vCurEquipList reorders the list shared with the event sender.
        vEquipList.Sort(SortByItem);
    }

    /// <summary>
    /// Items with IsShenZhuang set come first. Within each group, higher quality comes first, then
    /// higher JieLvl, then more stars. For example quality 5 jie 3 sorts before quality 5 jie 2,
    /// and items equal on all three return 0.
    /// </summary>
    public int SortByItem(SMDEquipItem x, SMDEquipItem y)
    {
        FB_EquipAttr attrTab1     = FB_EquipAttrProvider.Instance.GetDataById(x.ItemId);
        FB_CommonItem	 templateTab1 = FB_CommonItemProvider.Instance.GetDataById(x.ItemId);

        FB_EquipAttr attrTab2     = FB_EquipAttrProvider.Instance.GetDataById(y.ItemId);
        FB_CommonItem templateTab2 = FB_CommonItemProvider.Instance.GetDataById(y.ItemId);

        // If only one of the two has IsShenZhuang set, that one sorts first whatever its quality.
        if (attrTab1.IsShenZhuang || attrTab2.IsShenZhuang)
        {
            if (attrTab1.IsShenZhuang && attrTab2.IsShenZhuang)
            {
                if (templateTab1.Quality != templateTab2.Quality)
                {
                    return templateTab2.Quality - templateTab1.Quality;
                }
                if (attrTab1.JieLvl != attrTab2.JieLvl)
                {
                    return attrTab2.JieLvl - attrTab1.JieLvl;
                }
                return y.StarCount - x.StarCount;
            }
            else if (attrTab1.IsShenZhuang)
            {
                return -1;
            }
            else if (attrTab2.IsShenZhuang)
            {
                return 1;
            }
        }

        if (templateTab1.Quality != templateTab2.Quality)
        {
            if(templateTab1.Quality > templateTab2.Quality)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        if (attrTab1.JieLvl != attrTab2.JieLvl)
        {
            if(attrTab1.JieLvl > attrTab2.JieLvl)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        if (x.StarCount != y.StarCount)
        {
            if(x.StarCount > y.StarCount)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        return 0;
    }  

    private void UpdateGuildWarehouseRecord(List<SMDGuildDonationRecord> vRecordList)
    {
        // The labels are rebuilt from scratch. Each link id, "1_i" or "2_i", ties a click back to
        // record i.
        vCurDonationRecord = vRecordList;

        // Hides the previous labels before GetChild hands out label objects under m_Table again.
        NGUITools.HideChildren(m_Table, itemRoot02, 0);
        int count = 0;

        GuildWarehouseRecord Temp = null;
        for (int i = 0; i < vRecordList.Count; i++)
        {
            GameObject oneObj = NGUITools.GetChild(m_Table.gameObject, itemRoot02, RecordLabel);
            Temp = CheckAndAddComp<GuildWarehouseRecord>(oneObj);
            // ItemType 1 builds a linked line for the record's EquipItem. ItemType -1 formats
            // dictionary 1621005 with the date and OptType. Any other type links the fixed item id
            // 103002003.
            if (vRecordList[i].ItemType == 1)//装备
            {
                FB_CommonItem tmp001 = FB_CommonItemProvider.Instance.GetDataById(vRecordList[i].EquipItem.ItemId);
                // A missing table entry returns from the whole method, leaving later records
                // unbuilt and skipping the layout steps at the end.
                if (tmp001 == null)
                {
                    return;
                }
                string itemColor = Utils.GetFellowNameColor(tmp001.Quality);
                string temp = StrDictionary.GetClientDictionaryString(1663160);
                // OptType picks the action text; values other than 0, 1 and 2 keep the default set
                // just above.
                switch (vRecordList[i].OptType)
                {
                    case 1:
                        temp = StrDictionary.GetClientDictionaryString(1663161);
                        break;
                    case 0:
                        temp = StrDictionary.GetClientDictionaryString(1663162);
                        break;
                    case 2:
                        temp = StrDictionary.GetClientDictionaryString(1663160);
                        break;
                    default:
                        break;
                }

                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(DateColor);
                // The date shows month-day hour:minute; the third branch also shows seconds.
                sb.Append(LongToData(vRecordList[i].OptData).ToString("MM-dd HH:mm "));
                sb.Append("[-]");
                sb.Append(NameColor);
                sb.Append(vRecordList[i].OptPlayerName);
                sb.Append("[-]");
                sb.Append(OtherColor);
                sb.Append(temp);
                sb.Append("[-]");
                sb.Append(itemColor);
                // RecordOnClick parses link id "1_i" to show the equipment tip for record i.
                sb.Append("[url=1_");
                sb.Append(i);
                sb.Append("][");
                sb.Append(tmp001.Name);
                sb.Append("][/url]");
                string tmpstr = sb.ToString();
                MyStrBuilder.Recycle(sb);

                Temp.Init(tmpstr, i);
            }
            else if (vRecordList[i].ItemType == -1)//拍卖
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(DateColor);
                sb.Append(LongToData(vRecordList[i].OptData).ToString("MM-dd HH:mm "));
                sb.Append("[-]");
                string datetmp = sb.ToString();
                MyStrBuilder.Recycle(sb);

                // Here OptType is passed as a format argument instead of choosing the text.
                Temp.Init(StrDictionary.GetClientDictionaryString(1621005, datetmp, vRecordList[i].OptType), i);
            }
            else//道具
            {
                FB_CommonItem tmp002 = FB_CommonItemProvider.Instance.GetDataById(103002003);
                if (tmp002 == null)
                {
                    return;
                }
                
                string itemColor = Utils.GetFellowNameColor(tmp002.Quality);
                string temp = StrDictionary.GetClientDictionaryString(1663160);
                switch (vRecordList[i].OptType)
                {
                    case 1:
                        temp = StrDictionary.GetClientDictionaryString(1663161);
                        break;
                    case 0:
                        temp = StrDictionary.GetClientDictionaryString(1663162);
                        break;
                    case 2:
                        temp = StrDictionary.GetClientDictionaryString(1663160);
                        break;
                    default:
                        break;
                }
                // The count defaults to 1 when ItemNum is not present, and zero or negative counts
                // also show as 1; ItemNum 5 shows "*5".
                int itemCount = 1;
                if(vRecordList[i].ItemNumSpecified)
                {
                    itemCount = vRecordList[i].ItemNum;
                }
                if(itemCount <= 0)
                {
                    itemCount = 1;
                }

                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(DateColor);
                sb.Append(LongToData(vRecordList[i].OptData).ToString("MM-dd HH:mm:ss "));
                sb.Append("[-]");
                sb.Append(NameColor);
                sb.Append(vRecordList[i].OptPlayerName);
                sb.Append("[-]");
                sb.Append(OtherColor);
                sb.Append(temp);
                sb.Append("[-]");
                sb.Append(itemColor);
                // Link id "2_i" makes RecordOnClick show the fixed item's tip.
                sb.Append("[url=2_");
                sb.Append(i);
                sb.Append("][");
                sb.Append(tmp002.Name);
                sb.Append("][/url]");
                sb.Append("*");
                sb.Append(itemCount);
                string tmpstr = sb.ToString();
                MyStrBuilder.Recycle(sb);

                Temp.Init(tmpstr, i);  
            }
           
            // Adds up each label's rendered height; the total becomes the scroll offset below.
            count += (int)Temp.gameObject.GetComponent<UILabel>().localSize.y;
            UIEventListener.Get(oneObj).onClick = RecordOnClick;
        }
        // With more than five records, the table is laid out and reset before the height offset is
        // applied. With five or fewer, the offset is applied first and the reset comes last.
        if (vRecordList.Count > 5)
        {
            m_Table.Reposition();
            m_DonationRecordList.ResetPosition();
        }
        //记录多的时候增加resetpostion，避免记录超出范围
        if (count >= 0)
        {
            // Moves the scroll view up by the total height and moves the clip offset the same
            // amount the other way, so the visible window stays in place on screen.
            m_DonationRecordList.transform.localPosition = new Vector3(0, count, 0);
            m_DonationRecordList.GetComponent<UIPanel>().clipOffset = new Vector2(0, -count);
            m_Table.Reposition();
        }
        //记录少的时候，增加resetposition解决top标记消失
        if (vRecordList.Count <= 5)
        {
            m_Table.Reposition();
            m_DonationRecordList.ResetPosition();
        }
    }

    private DateTime LongToData(long lTimes)
    {
        // Reads the value as milliseconds after 0001-01-01 00:00. The base is already marked
        // Local, so ToLocalTime returns it unchanged; 86,400,000 gives 0001-01-02 00:00.
        DateTime dt = new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Local);
        return dt.AddMilliseconds(lTimes).ToLocalTime();
    }

    /// <summary>
    /// Opens a tip for a warehouse slot in normal mode. If the player's MenPai fits the item and
    /// the player wears an item of the same Component, a comparison view opens. Otherwise an item
    /// tip or an equipment tip opens, chosen by whether FB_EquipAttr has the id.
    /// </summary>
    private void ItemOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        guildBagMark = false;
        GuildWarehouseItem vSelectItem = CheckAndAddComp<GuildWarehouseItem>(vObj);
        CItem vItem = vSelectItem.vItem;
        // Converts the slot position into the first UIRoot's local space, then moves it right and
        // up by half the widget size.
        Vector3 vItemPos = UIRoot.list[0].transform.InverseTransformPoint(vSelectItem.transform.position);
        vItemPos.x += vSelectItem.gameObject.GetComponent<UIWidget>().width / 2;
        vItemPos.y += vSelectItem.gameObject.GetComponent<UIWidget>().height / 2;

        // IsEquipSame runs only when the MenPai check passes. It has to run before the compose
        // call, because it stores the matching worn item in OtherPlayerData.PopItem, which that
        // call reads.
        if (EquipUtils.IsFitMenPai(vItem.GetCommonItemTab.MenPaiRequire) && IsEquipSame(vItem))
        {
            GameManager.gameManager.PlayerDataPool.IsComareSelf = true;
            GameManager.gameManager.PlayerDataPool.PopItem = vItem;
            GameManager.gameManager.PlayerDataPool.IsGetEquipByGuildWarehouse = true;
            List<WarehouseBtnType> tabBtnLst = new List<WarehouseBtnType>();
            tabBtnLst.Add(WarehouseBtnType.ID_Warehouse_OnExchange);
            TipsManager.Instance.ShowCommonEquipCompose(vItem, GameManager.gameManager.OtherPlayerData.PopItem, true, true, tabBtnLst, false);
        }
        else
        {
            if (FB_EquipAttrProvider.Instance.GetDataById(vItem.ItemId) == null)
            {
                List<WarehouseBtnType> tabBtnLst = new List<WarehouseBtnType>();
                tabBtnLst.Add(WarehouseBtnType.ID_Warehouse_OnExchange);
                TipsManager.Instance.ShowCommonItemTips(vItem, true, vItemPos, true, false, true, tabBtnLst, null);
            }
            else
            {
                List<WarehouseBtnType> tabBtnLst = new List<WarehouseBtnType>();
                tabBtnLst.Add(WarehouseBtnType.ID_Warehouse_OnExchange);
                TipsManager.Instance.ShowCommonEquipTips(vItemPos, true, vItem, true, true, tabBtnLst);
            }
        }
    }

    private bool IsEquipSame(CItem vData)
    {
        // Returns true at the first worn item with a matching Component and records it as
        // OtherPlayerData.PopItem. Items with no attribute table or a guid of 0 or less never
        // match.
        if (vData.GetEquipAttrTab == null || vData.ItemGuid <= 0)
        {
            return false;
        }
        List<CItem> vPackList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < vPackList.Count; i++)
        {
            CItem tmpItem = vPackList[i];
            if (tmpItem.GetEquipAttrTab.Component == vData.GetEquipAttrTab.Component)
            {
                GameManager.gameManager.OtherPlayerData.PopItem = tmpItem;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only if the item has an attribute entry, its MenPaiRequire matches the player's MenPai
    /// after integer division by 10 (23 and 27 both give 2), and some worn item shares its
    /// Component.
    /// </summary>
    public bool HaveEquip(CItem CvItem)
    {
        FB_EquipAttr attrTab = FB_EquipAttrProvider.Instance.GetDataById(CvItem.ItemId);
        if (attrTab == null)
        {
            return false;
        }

        if (CvItem.GetCommonItemTab.MenPaiRequire / 10 != GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10)
        {
            return false;
        }
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipPack.GetList().Count; i++)
        {
            if (attrTab.Component == GameManager.gameManager.PlayerDataPool.EquipPack.GetList()[i].GetEquipAttrTab.Component)
            {
                return true;
            }
        }

        return false;
    }

    private void RecordOnClick(GameObject vObj)
    {
        guildBagMark = false;
        // Finds the clicked link from the last touch position. The part before "_" picks the
        // equipment link (1) or the fixed item link (2), and the part after indexes
        // vCurDonationRecord.
        Vector3 vPos = UICamera.lastWorldPosition;
        string tmpstr = vObj.GetComponent<UILabel>().GetUrlAtPosition(vPos);
        if (!string.IsNullOrEmpty(tmpstr))
        {
            string[] temp = tmpstr.Split('_');
            if (temp.Length >= 2)
            {
                if (int.Parse(temp[0]) == 1)//点击了装备
                {
                    int tmp001 = int.Parse(temp[1]);
                    // The index is range-checked before a CItem is built from that record's
                    // EquipItem.
                    if (tmp001 < vCurDonationRecord.Count && tmp001 >= 0)
                    {
                        CItem vItem = new CItem(vCurDonationRecord[tmp001].EquipItem);
                        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
                        TipsManager.Instance.ShowCommonEquipTips(new Vector3(275, 182), false, vItem, false, null, false);
                        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                    }
                }
                else if (int.Parse(temp[0]) == 2)//点击了灵币物品
                {
                    int tmp001 = int.Parse(temp[1]);
                    if (tmp001 < vCurDonationRecord.Count || tmp001 >= 0)
                    {
                        // The tip is built from a bare CItem that carries only the fixed id, so
                        // the record's own data is not used here.
                        CItem vItem = new CItem();
                        vItem.ItemId = 103002003;
                        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
                        TipsManager.Instance.ShowCommonItemTips(vItem, false, new Vector3(275, 182), false, null);
                        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same selection lookup as OnClickDonation but skips the RMBAttribute/quality check
    /// and sends the donation directly. The first highlighted bag slot is taken unless
    /// m_SelectWarehouseItem is already set, in which case that one is used.
    /// </summary>
    public void OnDonation()
    {
        for (int i = 0; i < m_BagItemGrid.GetChildList().Count; i++)
        {
            GuildWarehouseItem temp = CheckAndAddComp<GuildWarehouseItem>(m_BagItemGrid.GetChild(i).gameObject);
            if (temp.m_SelectSprite.activeSelf)
            {
                if (m_SelectWarehouseItem != null)
                {
                    break;
                }
                m_SelectWarehouseItem = temp;
            }

        }
        if (m_SelectWarehouseItem != null)
        {
        CG_DonationToGuildWarehouse_Ask SendMsg = new CG_DonationToGuildWarehouse_Ask();
        SendMsg.ItemGuid = m_SelectWarehouseItem.vItem.ItemGuid;
        NetworkSystem.Instance.SendMessage(SendMsg);
        UIManager.CloseUI(78);
            UIManager.CloseUI(235);
        }
        else
        {
            MessageTipManager.ShowTips(2060006);
        }
        return;
    }

    public void OnClickDonation()
    {
        CG_DonationToGuildWarehouse_Ask SendMsg = null;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        for (int i = 0; i < m_BagItemGrid.GetChildList().Count; i++)
        {
            GuildWarehouseItem temp = CheckAndAddComp<GuildWarehouseItem>(m_BagItemGrid.GetChild(i).gameObject);
            if (temp.m_SelectSprite.activeSelf)
            {
                if (m_SelectWarehouseItem != null)
                {
                    break;
                }
                m_SelectWarehouseItem = temp;
                break;
            }
        }

        if (m_SelectWarehouseItem != null)
        {
            // Items with RMBAttribute above 0 or quality 6 or more are not donated from here: a
            // CG_Level2PwdShow of type LockGuildItem is sent instead and no donation request goes
            // out.
            if (m_SelectWarehouseItem.vItem.GetEquipAttrTab.RMBAttribute > 0 || m_SelectWarehouseItem.vItem.GetQuality() >= 6)
            {
                CG_Level2PwdShow showMsg = new CG_Level2PwdShow();
                showMsg.type = (int)LockFuncType.LockGuildItem;
                NetworkSystem.Instance.SendMessage(showMsg);
            }
            else
            {
                SendMsg = new CG_DonationToGuildWarehouse_Ask();
                SendMsg.ItemGuid = m_SelectWarehouseItem.vItem.ItemGuid;
                NetworkSystem.Instance.SendMessage(SendMsg);
                UIManager.CloseUI(78);
                UIManager.CloseUI(235);
            }
            
        }
        else
        {
            // Tip 2060006 is also shown by batch donation when nothing is selected.
            MessageTipManager.ShowTips(2060006);
        }
        return;
    }

    /// <summary>
    /// 打开清理界面
    /// </summary>
    public void CleanUpEquipItem()
    {
        // The filters are reset to 0 before the permission check, so a refused attempt also clears
        // them.
        nEquipJie = 0;
        nEquipQuality = 0;
        nEquipStar = 0;

        if (GameManager.gameManager.PlayerDataPool.GuildPosition == 1 ||
            GameManager.gameManager.PlayerDataPool.GuildPosition == 2 ||
            GameManager.gameManager.PlayerDataPool.GuildPosition == 3)
        {
            // Set before the refresh below so UpdateGuildWarehouseItem uses
            // GetFiltrateListByClearBtnActive.
            m_isCleanUping = true;
            if (GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip) //清理时，取消我可穿戴状态
            {
                // Turns the MenPai filter off through the click handler, which flips the saved
                // flag and re-filters; the refresh below then filters again in clean-up mode.
                OnClickIsShowMyEquip();
            }
            UpdateGuildWarehouseItem(vCurEquipList, m_IsNeedAutoDelete, false);
            m_MoneyInfo.SetActive(false);
            m_CleanUpInfo.SetActive(true);
            m_SelectStarLabel.text = StrDictionary.GetClientDictionaryString(2010900);
            m_SelectQualityLabel.text = StrDictionary.GetClientDictionaryString(2010901);
            m_SelectJieLabel.text = StrDictionary.GetClientDictionaryString(2010902);
            m_DownButton.SetActive(false);
            EmptySelect();
            if (m_SelectWarehouseItem != null && m_SelectWarehouseItem.m_SelectSprite.activeSelf)
            {
                m_SelectWarehouseItem.m_SelectSprite.SetActive(false);
                m_SelectWarehouseItem = null;
            }
            // Switches warehouse slot clicks from ItemOnClick to ShowTips for the first pooled
            // child and ChangeItemState for the rest.
            WarehouseItemChangeState(true);

            m_QuailtyBtn.SetActive(false);
            m_JieBtn.SetActive(false);
            m_StarBtn.SetActive(false);
            m_IsShowMyEquipObj.SetActive(false);
        }
        else
        {
            MessageTipManager.ShowTips(3283); //权限不足
            SendCleanUpEquipItemLower();
        }
    }

    /// <summary>
    /// 关闭清理界面
    /// </summary>
    public void ExitCleanUp()
    {
        // Cleared first so the refresh below uses the normal filter again.
        m_isCleanUping = false;
        nEquipJie = 0;
        nEquipQuality = 0;
        nEquipStar = 0;

        UpdateGuildWarehouseItem(vCurEquipList, m_IsNeedAutoDelete, false);
        ExitGuildWareManage();
        EmptySelect();
        // Sends the auto-delete setting only if the local toggle differs from the server value and
        // the position is 1 to 3; m_IsNeedAutoDelete itself is left unchanged here.
        if (m_IsAutoDeleteObj.activeSelf != m_IsNeedAutoDelete)
        {
            bool isPermission = GameManager.gameManager.PlayerDataPool.GuildPosition == 1 ||
                                GameManager.gameManager.PlayerDataPool.GuildPosition == 2 ||
                                GameManager.gameManager.PlayerDataPool.GuildPosition == 3;
            if (isPermission)
            {
                CG_GuildWarehouseAutoDelete send = new CG_GuildWarehouseAutoDelete();
                send.IsNeed = m_IsAutoDeleteObj.activeSelf;
                NetworkSystem.Instance.SendMessage(send);                
            }
        }
    }

    /// <summary>
    /// 退出清理界面
    /// </summary>
    public void ExitGuildWareManage()
    {
        // Restores normal mode: it clears bag highlights, filters and marks, shows the money and
        // donation bars, and resets the donation button, which also sets m_SelectWarehouseItem to
        // null. It then gives slot clicks back to ItemOnClick. It is also the handler for
        // Event_ExitGuildWareManage.
        clearSelectInBag();
        nEquipJie = 0;
        nEquipQuality = 0;
        nEquipStar = 0;
        EmptySelect();
        m_MoneyInfo.SetActive(true);
        m_CleanUpInfo.SetActive(false);
        m_DownButton.SetActive(true);
        UpdateDonationBtn();
        WarehouseItemChangeState(false);

        m_QuailtyBtn.SetActive(true);
        m_QualityLabel.text = StrDictionary.GetClientDictionaryString(2010901);
        m_JieBtn.SetActive(true);
        m_JieLabel.text = StrDictionary.GetClientDictionaryString(2010902);
        m_StarBtn.SetActive(true);
        m_StarLabel.text = StrDictionary.GetClientDictionaryString(2010900);
        m_IsShowMyEquipObj.SetActive(true);
    }

    public void GuildWarehouseCleanUp(int nTagId, string nTagName)
    {
        // The hundreds digit picks the filter (1 to 3 for clean-up, 4 to 6 for normal) and the
        // remainder is the value; the matching list is then closed and its arrow reset. For
        // example 517 calls NormalSelectJie(17, name) and closes the jie panel. Ids outside 100 to
        // 699 do nothing.
        if (nTagId / 100 == 1)
        {
            SelectEquipQuality(nTagId % 100, nTagName);
            this.m_SelectQuality.SetActive(false);
            this.m_SelectQualityArrow.SetActive(true);
            this.m_SelectQualityArrowOpened.SetActive(false);
            return;
        }
        else if (nTagId / 100 == 2)
        {
            SelectEquipJie(nTagId % 100, nTagName);
            this.m_SelectJie.SetActive(false);
            this.m_SelectJieArrow.SetActive(true);
            this.m_SelectJieArrowOpened.SetActive(false);
            return;
        }
        else if(nTagId/100 == 3)
        {
            SelectEquipStar(nTagId % 100, nTagName);
            this.m_SelectStar.SetActive(false);
            this.m_SelectStarArrow.SetActive(true);
            this.m_SelectStarArrowOpened.SetActive(false);
            return;
        }
        else if (nTagId / 100 == 4) 
        {
            NormalSelectQuality(nTagId % 100, nTagName);
            this.m_QualityPanel.SetActive(false);
            this.m_QualityArrow.SetActive(true);
            this.m_QualityArrowOpened.SetActive(false);
            return;
        }
        else if (nTagId / 100 == 5)
        {
            NormalSelectJie(nTagId % 100, nTagName);
            this.m_JiePanel.SetActive(false);
            this.m_JieArrow.SetActive(true);
            this.m_JieArrowOpened.SetActive(false);
            return;
        }
        else if (nTagId / 100 == 6)
        {
            NormalSelectStar(nTagId % 100, nTagName);
            this.m_StarPanel.SetActive(false);
            this.m_StarArrow.SetActive(true);
            this.m_StarArrowOpened.SetActive(false);
            return;
        }
    }

    public void NormalSelectQuality(int nQuality, string nTagName)
    {
        nEquipQuality = nQuality;
        m_QualityLabel.text = nTagName;

        // Remainder 0 clears the filter and restores the caption; 1 to 4 become exact qualities 3
        // to 6.
        if (nQuality != 0)
        {
            nEquipQuality += 2;
        }
        else
        {
            m_QualityLabel.text = StrDictionary.GetClientDictionaryString(2010901);
        }

        UpdateGuildWarehouseItemBySelect();
    }

    public void NormalSelectJie(int nJie, string nTagName)
    {
        nEquipJie = nJie;
        m_JieLabel.text = nTagName;

        // Zero or less restores the caption; the value is still stored, and 0 means no jie filter.
        if (nJie <= 0)
        {
            m_JieLabel.text = StrDictionary.GetClientDictionaryString(2010902);
        }
        UpdateGuildWarehouseItemBySelect();
    }

    public void NormalSelectStar(int nStar, string nTagName)
    {
        nEquipStar = nStar;
        m_StarLabel.text = nTagName;
        // Zero or less restores the star caption; 0 means no star filter.
        if (nEquipStar <= 0)
        {
            m_StarLabel.text = StrDictionary.GetClientDictionaryString(2010900);
        }
        UpdateGuildWarehouseItemBySelect();
    }

    public void SelectEquipJie(int nJie,string nTagName)
    {
        nEquipJie = nJie;
        // A non-zero jie re-marks items. Choosing 0 restores the caption, and if quality and star
        // are also unset it clears all marks without re-marking.
        if (nJie != 0)
        {
            m_SelectJieLabel.text = nTagName;
            UpdateSelectEquip();
        }
        else
        {
            nEquipJie = 0;
            m_SelectJieLabel.text = StrDictionary.GetClientDictionaryString(2010902);
            if (nEquipJie == 0 || nEquipJie == -1)
            {
                if (nEquipQuality == -1 || nEquipQuality == 0)
                {
                    if (nEquipStar == -1 || nEquipStar == 0)
                    {
                        EmptySelect();
                        return;
                    }
                }
            }
            UpdateSelectEquip();
        }    
    }

    public void SelectEquipQuality(int nQuality, string nTagName)
    {
        nEquipQuality = nQuality;
        m_SelectQualityLabel.text = nTagName;

        // Values 1 to 3 become quality limits 3 to 5 for UpdateSelectEquip; 0 follows the same
        // clear-or-re-mark rule as the jie setter.
        if (nQuality != 0)
        {
            nEquipQuality += 2;
            UpdateSelectEquip();
        }
        else
        {
            m_SelectQualityLabel.text = StrDictionary.GetClientDictionaryString(2010901);
            nEquipQuality = 0;
            if (nEquipJie == 0 || nEquipJie == -1)
            {
                if (nEquipQuality == -1 || nEquipQuality == 0)
                {
                    if (nEquipStar == -1 || nEquipStar == 0)
                    {
                        EmptySelect();
                        return;
                    }
                }
            }
            UpdateSelectEquip();
        }
    }

    public void SelectEquipStar(int nStar, string nTagName)
    {
        nEquipStar = nStar;
        m_SelectStarLabel.text = nTagName;
        // Any non-zero star re-marks items by exact star count; 0 follows the same
        // clear-or-re-mark rule as the jie setter.
        if (nStar != 0)
        {
            UpdateSelectEquip();
        }
        else
        {
            m_SelectStarLabel.text = StrDictionary.GetClientDictionaryString(2010900);
            nEquipStar = 0;
            if (nEquipJie == 0 || nEquipJie == -1)
            {
                if (nEquipQuality == -1 || nEquipQuality == 0)
                {
                    if (nEquipStar == -1 || nEquipStar == 0)
                    {
                        EmptySelect();
                        return;
                    }
                }
            }
            UpdateSelectEquip();
        }
    }

    public void UpdateSelectEquip()
    {
        // Rebuilds m_ClearUpSendList from the whole warehouse list, so picks made one by one with
        // ChangeItemState are discarded.
        m_ClearUpSendList.Clear();
       
        for (int i = 0; i < vCurEquipList.Count; i++)
        {
            CItem temp = new CItem(vCurEquipList[i]);
            // Never marks items with no attribute table, with IsShenZhuang set, of quality 6, or
            // whose attribute id has 8 as the ten-thousands digit (1283456 % 100000 = 83456, then
            // / 10000 = 8).
            if(temp.GetEquipAttrTab == null || temp.GetEquipAttrTab.IsShenZhuang || temp.GetQuality() == 6 || temp.GetEquipAttrTab.Id % 100000 / 10000 == 8)
            {
                continue;
            }

            // Jie and quality work as upper bounds here, unlike the exact match in the list
            // filters. Jie 5 marks JieLvl up to 5, and jie 0 or 1 sets no bound.
            if (nEquipJie != 0 && nEquipJie != 1 && temp.GetEquipAttrTab.JieLvl > nEquipJie)
            {
                continue;
            }

            // A quality limit of 4 marks items of quality 4 or lower.
            if (nEquipQuality != -1 && nEquipQuality != 0 && temp.GetQuality() > nEquipQuality)
            {
                continue;
            }

            // The star count must match exactly.
            if (nEquipStar != -1 && nEquipStar != 0 && temp.StartCount != nEquipStar)
            {
                continue;
            }

            ChangeClearUpSendList(temp.ItemGuid, true);
        }
        // Then syncs the highlights on the pooled slots that are bound now; slots bound later by
        // OnGotoBack read m_ClearUpSendList themselves.
        for (int i = 0; i < m_Grid.GetChildList().Count; i++)
        {
            if (m_Grid.transform.childCount > i)
            {
                GuildWarehouseItem temp= CheckAndAddComp<GuildWarehouseItem>(m_Grid.GetChildList()[i].gameObject);
                if (null != temp.vItem)
                {
                    if (m_ClearUpSendList.Contains(temp.vItem.ItemGuid))
                    {
                        temp.m_SelectSprite.SetActive(true);
                    }
                    else
                    {
                        temp.m_SelectSprite.SetActive(false);
                    }
                }
            }
        }
    }

    private void ChangeClearUpSendList(long itemGuid,bool isAdd)
    {
        // Adds without duplicates; removing a guid that is not in the list does nothing.
        if (isAdd)
        {
            if (!m_ClearUpSendList.Contains(itemGuid))
            {
                m_ClearUpSendList.Add(itemGuid);
            }
        }
        else
        {
            m_ClearUpSendList.Remove(itemGuid);
        }
    }

    private int MenPai
    {
        get
        {
            // Read fresh from PlayerDataPool on each access.
            return GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        }
    }

    /// <summary>
    /// Builds the visible list. When the show-my-equip flag is on, it keeps only items whose
    /// MenPaiRequire equals the player's after division by 10, items with MenPaiRequire -1, and
    /// items with no table entry. It then applies the exact quality, jie and star filters that are
    /// set. For example quality 5 with star 2 keeps only 2-star quality-5 items.
    /// </summary>
    public void GetFiltrateList()
    {
        vFiltrateEquipList.Clear();
        bool active = GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip;

        for (int i = 0; i < vCurEquipList.Count; i++)
        {
            CItem temp = new CItem(vCurEquipList[i]);
            FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById(vCurEquipList[i].ItemId);
            if (tab == null || !active || tab.MenPaiRequire/ 10 == MenPai / 10 || tab.MenPaiRequire == -1)
            {

                if (nEquipQuality != -1 && nEquipQuality != 0 && temp.GetQuality() != nEquipQuality)
                {
                    continue;
                }

                // Here 0 or -1 means no jie filter, while the clean-up marking treats 0 or 1 as no
                // bound.
                if (nEquipJie != 0 && nEquipJie != -1 && temp.GetEquipAttrTab.JieLvl != nEquipJie)
                {
                    continue;
                }

                if (nEquipStar != -1 && nEquipStar != 0 && temp.StartCount != nEquipStar)
                {
                    continue;
                }
                vFiltrateEquipList.Add(vCurEquipList[i]);
            }
        }
    }

    /// <summary>
    /// Same as GetFiltrateList, but it also drops quality-6 items and items whose attribute id has
    /// 8 as the ten-thousands digit. These are two of the exclusions UpdateSelectEquip applies when
    /// marking.
    /// </summary>
    public void GetFiltrateListByClearBtnActive()
    {
        vFiltrateEquipList.Clear();
        bool active = GameManager.gameManager.PlayerDataPool.GuildWarehouseIsShowMyEquip;

        for (int i = 0; i < vCurEquipList.Count; i++)
        {
            CItem temp = new CItem(vCurEquipList[i]);
            FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById(vCurEquipList[i].ItemId);
            if (tab == null || !active || tab.MenPaiRequire / 10 == MenPai / 10 || tab.MenPaiRequire == -1)
            {
                if(temp.GetQuality() == 6)
                {
                    continue;
                }
                
                if(temp.GetEquipAttrTab.Id % 100000 / 10000 == 8)
                {
                    continue;
                }

                if (nEquipQuality != -1 && nEquipQuality != 0 && temp.GetQuality() != nEquipQuality)
                {
                    continue;
                }

                if (nEquipJie != 0 && nEquipJie != -1 && temp.GetEquipAttrTab.JieLvl != nEquipJie)
                {
                    continue;
                }

                if (nEquipStar != -1 && nEquipStar != 0 && temp.StartCount != nEquipStar)
                {
                    continue;
                }
                vFiltrateEquipList.Add(vCurEquipList[i]);
            }
        }
    }

    public void EmptySelect()
    {
        // Clears all clean-up marks and hides the highlight on every pooled slot.
        m_ClearUpSendList.Clear();
        for (int i = 0; i < m_Grid.GetChildList().Count; i++)
        {
            GuildWarehouseItem temp = CheckAndAddComp<GuildWarehouseItem>(m_Grid.GetChildList()[i].gameObject);
            temp.m_SelectSprite.SetActive(false);
        }
    }

    public void WarehouseItemChangeState(bool IsMark)
    {
        // Stored so OnGotoBack gives recycled slots the same handlers. The currently pooled slots
        // are then rebound right away, and in normal mode slots with no item have their listener
        // cleared.
        m_IsClearState = IsMark;
        if (IsMark == true)
        {
            // The first pooled child gets ShowTips and the others ChangeItemState; OnGotoBack
            // later rebinds each slot by real index.
            UIEventListener.Get(m_Grid.GetChildList()[0].gameObject).onClick = ShowTips;

            for (int i = 1; i < m_Grid.GetChildList().Count; i++)
            {
                UIEventListener.Get(m_Grid.GetChildList()[i].gameObject).onClick = ChangeItemState;
            }
        }
        else
        {
            for (int i = 0; i < m_Grid.GetChildList().Count; i++)
            {
                GuildWarehouseItem temp = CheckAndAddComp<GuildWarehouseItem>(m_Grid.GetChildList()[i].gameObject);
                if (temp == null)
                {
                    return;
                }
                if (temp.vItem == null)
                {
                    UIEventListener.Get(m_Grid.GetChildList()[i].gameObject).Clear();
                    continue;
                }
                UIEventListener.Get(m_Grid.GetChildList()[i].gameObject).onClick = ItemOnClick;
            }
        }
    }

    /// <summary>
    /// Clean-up click: toggles the slot's highlight and its guid in m_ClearUpSendList together so
    /// they stay in step; slots with no item are ignored.
    /// </summary>
    public void ChangeItemState(GameObject go)
    {
        GuildWarehouseItem temp = CheckAndAddComp<GuildWarehouseItem>(go);
        if (temp.vItem == null)
        {
            return;
        }
        if (temp.m_SelectSprite.activeSelf)
        {
            ChangeClearUpSendList(temp.vItem.ItemGuid, false);
            temp.m_SelectSprite.SetActive(false);
        }
        else
        {
            ChangeClearUpSendList(temp.vItem.ItemGuid, true);
            temp.m_SelectSprite.SetActive(true);
        }
    }

    public void ShowTips(GameObject go)
    {
        // Clean-up click on the first slot only shows a tip.
        MessageTipManager.ShowTips(2020159);
    }

    /// <summary>
    /// If any marked item has two or more stars, a confirmation box opens with
    /// SendCleanUpGuildWarehouseMessage as its callback and the method returns. Otherwise the
    /// request is sent at once. Only one box opens however many marked items qualify.
    /// </summary>
    public void OnClickCleanUpItem()
    {
        for (int i = 0; i < vCurEquipList.Count; i++)
        {
            CItem temp = new CItem(vCurEquipList[i]);

            if (temp == null) continue;

            if (m_ClearUpSendList.Contains(temp.ItemGuid) == false) continue;

            if (temp.StartCount >= 2)
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1621015), null, SendCleanUpGuildWarehouseMessage);
                return;
            }
        }
        SendCleanUpGuildWarehouseMessage();
    }

    private void SendCleanUpGuildWarehouseMessage()
    {
        // Sends every marked guid; an empty list shows tip 3299 and sends nothing.
        CG_CleanUpGuildWarehouse_Ask sendMsg = new CG_CleanUpGuildWarehouse_Ask();
        sendMsg.ItemList.AddRange(m_ClearUpSendList);
        if (sendMsg.ItemList.Count > 0)
        {
            NetworkSystem.Instance.SendMessage(sendMsg);
        }
        else
        {
            MessageTipManager.ShowTips(3299);
        }
    }

    public void OnClickSelectQuality()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Toggles the clean-up quality list, showing the down arrow while it is closed and the up
        // arrow while it is open; the jie and star versions below work the same way.
        bool active                             = m_SelectQuality.activeSelf;
        m_SelectQuality.SetActive              (!active);
        m_SelectQualityArrow.SetActive         (active);
        m_SelectQualityArrowOpened.SetActive   (!active);
    }

    public void OnClickSelectJie()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bool active = m_SelectJie.activeSelf;
        m_SelectJie.SetActive(!active);
        m_SelectJieArrow.SetActive(active);
        m_SelectJieArrowOpened.SetActive(!active);
    }
    public void OnClickSelectStar()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bool active = m_SelectStar.activeSelf;
        m_SelectStar.SetActive(!active);
        m_SelectStarArrow.SetActive(active);
        m_SelectStarArrowOpened.SetActive(!active);
    }

    /// <summary>
    /// 初始化本地装备列表
    /// </summary>
    public void InitEquipList()
    {
        // Offers only unbound equipment from the backpack with Component below 8, quality 3 or
        // more and at least one star; nCount numbers the kept items in order.
        int nCount = 0;
        // Hides the previous bag slots before GetChild hands out slot objects under m_BagItemGrid
        // again.
        NGUITools.HideChildren(m_BagItemGrid, itemRoot03, 0);
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; i++)
        {
            if ((GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].IsEquipMent()) &&
                (!GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].BindFlag) &&
                (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].GetEquipAttrTab.Component < 8) &&
                (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].GetCommonItemTab.Quality >= 3) &&
                GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].StartCount >= 1)
            {
                GameObject oneObj = NGUITools.GetChild(m_BagItemGrid.gameObject, itemRoot03, EquipItem);
                CheckAndAddComp<GuildWarehouseItem>(oneObj).Init(GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i], nCount++);
                UIEventListener.Get(oneObj).onClick = BagItemOnClick;
            }
        }

        // Pads with empty slots up to 25, and nCount becomes 25 once any padding is added; 7 kept
        // items add 18 blanks.
        for (int i = nCount; i < 25; i++)
        {
            GameObject oneObj = NGUITools.GetChild(m_BagItemGrid.gameObject, itemRoot03, EquipItem);
            CheckAndAddComp<GuildWarehouseItem>(oneObj).Init();
            nCount = 25;
        }
        // With more than 25 items, the last row is padded toward a multiple of five: 27 items give
        // 27 % 5 = 2, so 3 blanks are added for 30 slots.
        if (nCount > 25)
        {       
            for (int i = 0; i < 5 - nCount%5; i++)
            { 
              GameObject oneObj = NGUITools.GetChild(m_BagItemGrid.gameObject, itemRoot03, EquipItem);
              CheckAndAddComp<GuildWarehouseItem>(oneObj).Init();
            }
        }
        m_BagItemGrid.Reposition();
        // Resets the donation button and the single selection, since the slots they pointed at
        // were rebuilt.
        UpdateDonationBtn();
    }

    /// <summary>
    /// 更新装备物品列表
    /// </summary>
    /// <param name="EquipGuid"> 装备guid </param>
    private void UpdateEquipList(long EquipGuid)
    {
        // Negative guids are ignored.
        if (EquipGuid < 0) return;
       
        // Every filled bag slot (nIndex not -1) bound to this guid is hidden and a blank slot with
        // no click handler is added, so the slot count stays the same.
        for (int i = 0; i < m_BagItemGrid.GetChildList().Count; i++)
        {
            GuildWarehouseItem item = CheckAndAddComp<GuildWarehouseItem>(m_BagItemGrid.GetChild(i).gameObject);
            if (item.nIndex != -1)
            {
                UIItemCtrl ctrl = item.m_ItemCtrl;
                if (ctrl != null)
                {
                    if (ctrl.Item.ItemGuid == EquipGuid)
                    {
                        NGUITools.HideChild(itemRoot03, item.gameObject);
                        GameObject oneObj1 = NGUITools.GetChild(m_BagItemGrid.gameObject, itemRoot03, EquipItem);
                        CheckAndAddComp<GuildWarehouseItem>(oneObj1).Init();
                        UIEventListener.Get(oneObj1).Clear();
                    }
                }
            }

        }
        UpdateDonationBtn();    
        m_BagItemGrid.Reposition();
    }

    /// <summary>
    /// 清空本地已选的捐赠环
    /// </summary>
    private void clearSelectInBag()
    {
        // Hides the highlights on filled bag slots only; the single selection and the batch list
        // are left as they are.
        for (int i = 0; i < m_BagItemGrid.GetChildList().Count; i++)
        {
            GuildWarehouseItem item = CheckAndAddComp<GuildWarehouseItem>(m_BagItemGrid.GetChild(i).gameObject);
            if (item.nIndex != -1)
            {
                item.m_SelectSprite.SetActive(false);
            }     
        }
    }

    /// <summary>
    /// 只要背包装备
    /// </summary>
    /// <param name="vObj"></param>
    public void BagItemOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Set before any tip opens so the static flag shows that the last click came from the bag.
        guildBagMark = true;
        GuildWarehouseItem itemCtrl = CheckAndAddComp<GuildWarehouseItem>(vObj);  			
        Vector3 vItemPos = UIRoot.list[0].transform.InverseTransformPoint(vObj.transform.position);
        // Moved left and up by half the widget size, the opposite side from ItemOnClick.
        vItemPos.x -= itemCtrl.gameObject.GetComponent<UIWidget>().width / 2;  		  	
        vItemPos.y += itemCtrl.gameObject.GetComponent<UIWidget>().height / 2;        
        GameManager.gameManager.PlayerDataPool.ItemCtrl = itemCtrl.m_ItemCtrl;
        // Clicking a highlighted slot deselects it. Outside batch mode the donation button resets
        // and m_SelectWarehouseItem becomes null; in batch mode only the guid leaves the batch
        // list.
        if (itemCtrl.m_SelectSprite.activeSelf)//选取中
        {
            itemCtrl.m_SelectSprite.SetActive(false);
            if (!m_IsBatchState)
            {
                UpdateDonationBtn();
            }
            ChangeBatchDonationGuidList(false, itemCtrl.vItem.ItemGuid);
            
        }
        else//非选取状态
        {
            // In single mode the previous highlight is cleared and an equipment tip opens; batch
            // mode keeps earlier highlights and opens no tip.
            if (!m_IsBatchState)
            {
                if (m_SelectWarehouseItem != null)
                {
                    m_SelectWarehouseItem.m_SelectSprite.SetActive(false);
                }     
                if (FB_EquipAttrProvider.Instance.GetDataById(itemCtrl.vItem.ItemId) != null)
                {
                    TipsManager.Instance.ShowCommonEquipTips(vItemPos, false, itemCtrl.vItem, false, null);
                }    
            }    
            // In both modes the clicked slot becomes m_SelectWarehouseItem and the donation button
            // switches to its active sprite and label.
            m_SelectWarehouseItem = itemCtrl;
            m_SelectWarehouseItem.m_SelectSprite.SetActive(true);
            ChangeBatchDonationGuidList(true, itemCtrl.vItem.ItemGuid);
            m_DonationBtnSprite.spriteName = "1_public_Tab_0";
            m_DonationBtnSprite.gameObject.GetComponent<UIButton>().normalSprite = "1_public_Tab_0";
            m_DonationBtnLabel.text = StrDictionary.GetClientDictionaryString(2010910);
        }
    }

    public void UpdateDonationBtn()
    {
        // Returns the donation button to its idle sprite and label and sets the single selection
        // to null; several flows depend on this reset.
        m_DonationBtnSprite.spriteName = "1_public_Tab_1";
        m_DonationBtnSprite.gameObject.GetComponent<UIButton>().normalSprite = "1_public_Tab_1";
        m_DonationBtnLabel.text = StrDictionary.GetClientDictionaryString(2010905);
        m_SelectWarehouseItem = null;
    }

    /// <summary>
    /// Restores the normal-mode filter buttons and captions without changing the stored filter
    /// values.
    /// </summary>
    public void ResetSortLabel()
    {
        m_QuailtyBtn.SetActive(true);
        m_QualityLabel.text = StrDictionary.GetClientDictionaryString(2010901);
        m_JieBtn.SetActive(true);
        m_JieLabel.text = StrDictionary.GetClientDictionaryString(2010902);
        m_StarBtn.SetActive(true);
        m_StarLabel.text = StrDictionary.GetClientDictionaryString(2010900);
        m_IsShowMyEquipObj.SetActive(true);
    }

    public void QualitySelectBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Only opens the normal quality panel; it closes through CloseSelectPanel or a tag choice,
        // and the jie and star versions below work the same way.
        m_QualityPanel.SetActive(true);
        m_QualityArrow.SetActive(false);
        m_QualityArrowOpened.SetActive(true);
    }

    public void JieSelectBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_JiePanel.SetActive(true);
        m_JieArrow.SetActive(false);
        m_JieArrowOpened.SetActive(true);
    }

    public void StarSelectBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_StarPanel.SetActive(true);
        m_StarArrow.SetActive(false);
        m_StarArrowOpened.SetActive(true);
    }

    public void InfoBtnOnClick(GameObject go)
    {
        m_infoPanel.SetActive(true);

    }

    public void OnCloseGuildCreatorExplain(GameObject go)
    {
        m_infoPanel.SetActive(false);
    }

    public void CloseSelectPanel()
    {
        // Closes each normal filter panel that is open and resets its arrows; Awake wires this
        // handler to three buttons.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_QualityPanel.activeSelf)
        {
            m_QualityPanel.SetActive(false);
            m_QualityArrow.SetActive(true);
            m_QualityArrowOpened.SetActive(false);
        }
        if (m_JiePanel.activeSelf)
        {
            m_JiePanel.SetActive(false);
            m_JieArrow.SetActive(true);
            m_JieArrowOpened.SetActive(false);
        }
        if (m_StarPanel.activeSelf)
        {
            m_StarPanel.SetActive(false);
            m_StarArrow.SetActive(true);
            m_StarArrowOpened.SetActive(false);
        }
    }

    #region 仓库无限列表

    /// <summary>
    /// Slot size passed to the wrap content.
    /// </summary>
    private int nItemSize       = 86;
    /// <summary>
    /// Total positions in the loop list, including index 0; the bag size event replaces the
    /// default.
    /// </summary>
    private int nTotleCount     = 100;
    /// <summary>
    /// Number of slot objects actually created and recycled across all nTotleCount positions.
    /// </summary>
    private int nActualCount    = 35;
    private GameObject           WrapSVContentObj;
    private ItemWrapScrollViewContent WrapSVContent;

    private void InitLoopItemList()
    {
        // The first call creates the pooled objects. Later calls re-init with the new total and
        // only recount the existing children. Both callbacks passed to Init are OnGotoBack.
        bool needCreate = WrapSVContent == null;
        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);        
        WrapSVContent.Init(nItemSize, nTotleCount, nActualCount, OnGotoBack, OnGotoBack);
   
        if (needCreate)
        {
            CreateItemObj(nActualCount);
        }
        else
        {
            WrapSVContent.CalChild(WrapSVContent.transform);
        }
    }

    private void CreateItemObj(int nCount)
    {
        // Makes copies of the EquipItem template under the wrap content, named by index with
        // identity local transforms, then has the content collect them.
        for (int i = 0; i < nCount; i++)
        {
            GameObject itemRoot = GameObject.Instantiate(EquipItem) as GameObject;
            itemRoot.name = i.ToString();
            itemRoot.transform.parent = WrapSVContent.transform;
            itemRoot.transform.localPosition = Vector3.zero;
            itemRoot.transform.localRotation = Quaternion.identity;
            itemRoot.transform.localScale = Vector3.one;
        }
        WrapSVContent.CalChild(WrapSVContent.transform);
    }

    /// <summary>
    /// Guids marked for clean-up: UpdateSelectEquip rebuilds it, ChangeItemState edits it,
    /// OnGotoBack reads it for highlights and SendCleanUpGuildWarehouseMessage sends it.
    /// </summary>
    private List<long> m_ClearUpSendList;
    /// <summary>
    /// Rebuilt by each AutoDelete call.
    /// </summary>
    private List<long> m_AutoClearUpSendList;
    /// <summary>
    /// True in clean-up mode; it decides which click handler OnGotoBack and
    /// WarehouseItemChangeState assign.
    /// </summary>
    private bool m_IsClearState = false;

    private void OnGotoBack(Int32 nRealIndex, GameObject go)
    {
        // Binds a pooled object to a real index: 0 always shows the fixed item, n shows
        // vFiltrateEquipList[n-1], and indexes past the filtered list show a blank with no
        // handler. With 10 filtered items, index 11 is blank. Indexes outside 0 to nTotleCount-1
        // leave the object unchanged.
        if (nRealIndex >= 0 && nRealIndex < nTotleCount)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }

            GuildWarehouseItem itemCtrl = CheckAndAddComp<GuildWarehouseItem>(go);
            if (null == itemCtrl)
            {
                return;
            }

            if (0 == nRealIndex)
            {
                itemCtrl.Init(103002003, 0, 1);
                if (m_IsClearState)
                {
                    UIEventListener.Get(go).onClick = ShowTips;
                }
                else
                {
                    UIEventListener.Get(go).onClick = ItemOnClick;
                }
                return;
            }

            Int32 nIndex = nRealIndex - 1;

            if (nIndex < vFiltrateEquipList.Count)
            {
                SMDEquipItem equipTab = vFiltrateEquipList[nIndex];
                CItem temp = new CItem(equipTab);
                // Init gets nIndex + 1, which is the real index.
                itemCtrl.Init(temp, nIndex + 1);

                // The highlight is restored from m_ClearUpSendList so marks survive scrolling.
                if (m_ClearUpSendList.Contains(equipTab.ItemGuid))
                {
                    itemCtrl.m_SelectSprite.SetActive(true);
                }

                if (m_IsClearState)
                {
                    UIEventListener.Get(go).onClick = ChangeItemState;
                }
                else
                {
                    UIEventListener.Get(go).onClick = ItemOnClick;
                }
                return;
            }
            else
            {
                itemCtrl.Init();
                UIEventListener.Get(go).onClick = null;
                return;
            }
        }
    }

    private void Reposition()
    {
        // Called after each re-filter of the warehouse list.
        WrapSVContent.ResetPosition();
    }

    #endregion

    #region 批量捐赠

    private void ChangeBatchDonationGuidList(bool isAdd,long guid)
    {
        // Does nothing outside batch mode, so single-mode clicks never touch the list; no
        // duplicates are stored.
        if(!m_IsBatchState)
        {
            return;
        }

        if (isAdd)
        {
            if (!m_SelectWarehouseGuidList.Contains(guid))
            {
                m_SelectWarehouseGuidList.Add(guid);
            }
        }
        else
        {
            if (m_SelectWarehouseGuidList.Contains(guid))
            {
                m_SelectWarehouseGuidList.Remove(guid);
            }
        }
    }

    private void UpdateBatchDonationBtn()
    {
        // The label text follows whether batch mode is on.
        if(m_IsBatchState)
        {
            m_BatchDonationBtnLabel.text = StrDictionary.GetClientDictionaryString(1621017);
        }
        else
        {
            m_BatchDonationBtnLabel.text = StrDictionary.GetClientDictionaryString(1621016);
        }
    }

    private void OnClickBatchDonation()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Leaving batch mode clears the list, all bag highlights and the single selection.
        if (m_IsBatchState)
        {
            m_IsBatchState = false;
            m_SelectWarehouseGuidList.Clear();
            clearSelectInBag();
            UpdateDonationBtn();
            UpdateBatchDonationBtn();
        }
        else
        {
            // Entering batch mode fills the list from bag slots that are already highlighted, so
            // an earlier single selection carries over.
            m_IsBatchState = true;
            m_SelectWarehouseGuidList.Clear();
            for (int i = 0; i < m_BagItemGrid.GetChildList().Count; i++)
            {
                var t = m_BagItemGrid.GetChild(i);
                if (t == null)
                    continue;

                GuildWarehouseItem temp = CheckAndAddComp<GuildWarehouseItem>(t.gameObject);
                if (temp.nIndex != -1)
                {
                    if (temp.m_SelectSprite.activeSelf)
                    {
                        m_SelectWarehouseGuidList.Add(temp.vItem.ItemGuid);
                    }
                }
            }
            UpdateBatchDonationBtn();
        }
    }

    private void SendBatchDonationMessage()
    {
        // Does nothing outside batch mode, and shows tip 2060006 when no guid has been picked.
        if (!m_IsBatchState)
        {
            return;
        }

        if (null == m_SelectWarehouseGuidList || m_SelectWarehouseGuidList.Count <= 0)
        {
            MessageTipManager.ShowTips(2060006);
            return;
        }
    }

    #endregion


	private void SendCleanUpEquipItemLower()
	{

	}

    /// <summary>
    /// Takes every item with an attribute table, quality 3 or less, at most one star and a
    /// Component other than 2, and sends them in one clean-up request with AutoCleanCount set to
    /// their number. Nothing is sent when none qualify, and the filters and marks are not used.
    /// </summary>
    private void AutoDelete()
    {
        m_AutoClearUpSendList.Clear();
        
        for (int i = 0; i < vCurEquipList.Count; i++)
        {
            CItem temp = new CItem(vCurEquipList[i]);
            if (temp.GetEquipAttrTab == null || temp.GetQuality() > 3 || temp.StartCount > 1 || temp.GetEquipAttrTab.Component == 2)
            {
                continue;
            }
            if (!m_AutoClearUpSendList.Contains(temp.ItemGuid))
            {
                m_AutoClearUpSendList.Add(temp.ItemGuid);
            }
        }

        CG_CleanUpGuildWarehouse_Ask sendMsg = new CG_CleanUpGuildWarehouse_Ask();
        sendMsg.ItemList.AddRange(m_AutoClearUpSendList);
        if (sendMsg.ItemList.Count > 0)
        {
            sendMsg.AutoCleanCount = sendMsg.ItemList.Count;
            NetworkSystem.Instance.SendMessage(sendMsg);
        }
    }

    public void CloseBtn()
    {
        // Title close callback: sends the local auto-delete toggle when it differs from the server
        // value, without the position check that ExitCleanUp makes.
        if (m_IsAutoDeleteObj.activeSelf != m_IsNeedAutoDelete)
        {
            CG_GuildWarehouseAutoDelete send = new CG_GuildWarehouseAutoDelete();
            send.IsNeed = m_IsAutoDeleteObj.activeSelf;
            NetworkSystem.Instance.SendMessage(send);
        }
    }
}
