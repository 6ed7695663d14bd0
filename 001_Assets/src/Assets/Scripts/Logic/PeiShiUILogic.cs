/*
 * Drives a panel with two tabs, head and chat, that previews the player with a chosen PeiShi,
 * lists the tab's PeiShi rows in a grid, filters them through two drop-down lists and sends wear
 * or remove requests for the selected row. Awake binds the widgets by index, then InitPeiShiPanel
 * resets the filters, rebuilds the grid and picks a default selection. The grid order is the worn
 * row, then the other rows from the player's PeiShiData list, then the remaining listed rows of
 * the tab. Filter picks, selection and worn changes arrive as CEventManager events registered in
 * OnEnable and removed in OnDisable. The handlers share the current tab m_Type, the two filter
 * values and the selected row m_Data, which the wear and remove buttons read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

/// <summary>
/// Widget references sit in the Inspecter region and are filled by InitInspector; runtime state
/// sits in the other variable region at the end of the class.
/// </summary>
public class PeiShiUILogic : ComponentBase
{
    #region Inspecter

    private UILabel m_LeftDesc;
    private UILabel m_RightDesc;
    private UISprite m_HeadPeiShi;
    private UISprite m_ChatPeiShi;
    private UILabel m_VipLabel;
    private UILabel m_PlayerName;
    private UILabel m_LevelLabel;
    private UISprite m_LevelBg;
    private UILabel m_BottmDesc;
    private UILabel m_BottomHelp;
    private GameObject m_LeftSiftPanel;
    private UILabel m_LeftSiftName;
    private GameObject m_LeftArrow;
    private UIScrollView m_LeftScrollView;
    private UIGrid m_LeftGrid;
    private GameObject m_RightSiftPanel;
    private UILabel m_RightSiftName;
    private GameObject m_RightArrow;
    private UIScrollView m_RightScrollView;
    private UIGrid m_RightGrid;
    private GameObject m_PeiShiSiftItemObj;
    private GameObject m_btnHeadFrameSelected;
    private GameObject m_btnBubbleSelected;
    private UIScrollView m_PeiShiScrollView;
    private UIGrid m_PeiShiGrid;
    private GameObject m_PeiShiItemObj;
    private GameObject itemRoot01;
    private UILabel m_NoDataLabel;
    private UISprite m_headIcon;
    #endregion
    /// <summary>
    /// Read-only view of m_Type, the tab last passed to InitPeiShiPanel; SetDefaultSelect reads it
    /// to look up the worn row for that tab.
    /// </summary>
    public Shark.EPeiShiType Type
    {
        get { return m_Type; }
    }

    /// <summary>
    /// Binds every widget by its position in the AttributeList, so gols indices 1 to 27, sprite 0
    /// and buttons 0 to 7 must match the order set up on the prefab; a shifted entry yields a wrong
    /// or missing component and later null references.
    /// </summary>
    void InitInspector()
    {
        AttributeList al = GetAttrList();
        List<GameObject> gols = al.m_lstGameObj;
        m_LeftDesc = gols[1].GetComponent<UILabel>();
        m_RightDesc = gols[2].GetComponent<UILabel>();

        m_HeadPeiShi = gols[3].GetComponent<UISprite>();
        m_ChatPeiShi = gols[4].GetComponent<UISprite>();
        m_VipLabel = gols[5].GetComponent<UILabel>();
        m_PlayerName = gols[6].GetComponent<UILabel>();
        m_LevelLabel = gols[7].GetComponent<UILabel>();
        m_LevelBg = gols[8].GetComponent<UISprite>();

        m_BottmDesc = gols[9].GetComponent<UILabel>();
        m_BottomHelp = gols[10].GetComponent<UILabel>();
        m_LeftSiftPanel = gols[11];
        m_LeftSiftName = gols[12].GetComponent<UILabel>();
        m_LeftArrow = gols[13];
        m_LeftScrollView = gols[14].GetComponent<UIScrollView>();
        m_LeftGrid = gols[15].GetComponent<UIGrid>();

        m_RightSiftPanel = gols[16];
        m_RightSiftName = gols[17].GetComponent<UILabel>();
        m_RightArrow = gols[18];
        m_RightScrollView = gols[19].GetComponent<UIScrollView>();
        m_RightGrid = gols[20].GetComponent<UIGrid>();

        m_PeiShiSiftItemObj = gols[21];
        m_PeiShiScrollView = gols[22].GetComponent<UIScrollView>();
        m_PeiShiGrid = gols[23].GetComponent<UIGrid>();
        m_PeiShiItemObj = gols[24];
        m_NoDataLabel = gols[25].GetComponent<UILabel>();
        m_btnHeadFrameSelected = gols[26];
        m_btnBubbleSelected = gols[27];


        m_headIcon = al.m_lstSprite[0];
        // itemRoot01 is created once under this object and is then passed with the grid to
        // NGUITools.HideChildren and GetChild in UpdatePeiShiList.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // Button 0 calls DischargePeiShiBtnOnClick, 1 ChangePeiShiBtnOnClick, 2 and 3 open the
        // left and right filter panels, 4 and 5 close them, and 6 and 7 switch to the head and
        // chat tabs.
        List<UIButton> uiBtns = al.m_lstUIButton;
        uiBtns[0].onClick.Add(new EventDelegate(DischargePeiShiBtnOnClick));
        uiBtns[1].onClick.Add(new EventDelegate(ChangePeiShiBtnOnClick));
        uiBtns[2].onClick.Add(new EventDelegate(ShowLeftSiftPanel));
        uiBtns[3].onClick.Add(new EventDelegate(ShowRightSiftPanel));
        uiBtns[4].onClick.Add(new EventDelegate(CloseLeftSiftPanel));
        uiBtns[5].onClick.Add(new EventDelegate(CloseRightSiftPanel));
        uiBtns[6].onClick.Add(new EventDelegate(OnHeadFrameClick));
        uiBtns[7].onClick.Add(new EventDelegate(OnBubbleClick));

        // If the child UICommonTitle9 is absent, Find returns null and reading gameObject throws;
        // the title is set up with MONEYTYPE_SILVER and MONEYTYPE_CHIVALROUS.
        GameObject titleObj = transform.Find("UICommonTitle9").gameObject;
        var compTitle = CheckAndAddComp<UICommonTitle>(titleObj);
        compTitle.Init(427, true, false, Shark.MONEYTYPE.MONEYTYPE_SILVER, Shark.MONEYTYPE.MONEYTYPE_CHIVALROUS);
    }

    /// <summary>
    /// InitInspector must run first because InitPeiShiPanel writes to the bound widgets, and the
    /// head tab is the starting tab. OnEnable is then called directly to register the handlers and
    /// fire the two change events.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitPeiShiPanel(Shark.EPeiShiType.ePeiShiType_Head);
        OnEnable();
    }

    /// <summary>
    /// OnDisable runs after base.OnDestroy so the six handlers are removed from the CEventManager
    /// singleton when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Registers the handlers through which other components drive this panel: tab reset, deselect
    /// all, select a row, filter change, and worn head or chat change. Because the two change
    /// handlers are registered just above, firing their events right away makes every grid item
    /// refresh its worn marker.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Shark.EPeiShiType>(EEventType.Event_InitPeiShiPanel, InitPeiShiPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSelectAllFalse, SetSelectAllFalse);
        CEventManager.Instance.RegisterEvent<Shark.FB_PeiShiCompoundBase>(EEventType.Event_SetSelectPeiShi, SetSelectPeiShi);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, OnPeiShiSiftUpdate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnPeiShiHeadChange, OnPeiShiHeadChange);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnPeiShiChatChange, OnPeiShiChatChange);
        CEventManager.Instance.FireEvent(EEventType.Event_OnPeiShiHeadChange);
        CEventManager.Instance.FireEvent(EEventType.Event_OnPeiShiChatChange);
    }

    /// <summary>
    /// Mirrors OnEnable one for one, with the same event ids, generic arguments and methods, so
    /// each registration has a matching removal.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Shark.EPeiShiType>(EEventType.Event_InitPeiShiPanel, InitPeiShiPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSelectAllFalse, SetSelectAllFalse);
        CEventManager.Instance.UnRegisterEvent<Shark.FB_PeiShiCompoundBase>(EEventType.Event_SetSelectPeiShi, SetSelectPeiShi);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, OnPeiShiSiftUpdate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnPeiShiHeadChange, OnPeiShiHeadChange);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnPeiShiChatChange, OnPeiShiChatChange);

    }

    /// <summary>
    /// Tab buttons: switching tabs rebuilds the whole panel, which also clears both filters.
    /// </summary>
    void OnHeadFrameClick()
    {
        InitPeiShiPanel(Shark.EPeiShiType.ePeiShiType_Head);
    }
    void OnBubbleClick()
    {
        InitPeiShiPanel(Shark.EPeiShiType.ePeiShiType_Chat);
    }


    /// <summary>
    /// Order matters here. InitSiftInfo resets both filter values to -1 before UpdateRightList
    /// builds the grid, which is why that list skips IsCanShow. SetDefaultSelect needs the grid
    /// already filled. The two selected markers show which tab is active.
    /// </summary>
    void InitPeiShiPanel(Shark.EPeiShiType eType)
    {
        m_Type = eType;
        m_btnHeadFrameSelected.SetActive(eType == Shark.EPeiShiType.ePeiShiType_Head);
        m_btnBubbleSelected.SetActive(eType == Shark.EPeiShiType.ePeiShiType_Chat);
        InitLeft(eType);
        InitBottom(eType);
        InitSiftInfo(eType);
        UpdateRightList(eType);
        SetDefaultSelect();
    }

    /// <summary>
    /// Fills the preview side: the tab-specific descriptions, name, level, VIP tag and head icon.
    /// It then previews the player's currently worn head and chat PeiShi.
    /// </summary>
    void InitLeft(Shark.EPeiShiType eType)
    {
        switch (eType)
        {
            case Shark.EPeiShiType.ePeiShiType_Head:
                m_LeftDesc.text = StrDictionary.GetClientDictionaryString(8108);
                m_RightDesc.text = StrDictionary.GetClientDictionaryString(8109);
                break;
            case Shark.EPeiShiType.ePeiShiType_Chat:
                m_LeftDesc.text = StrDictionary.GetClientDictionaryString(8123);
                m_RightDesc.text = StrDictionary.GetClientDictionaryString(8124);
                break;
        }
        m_PlayerName.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName + "";

        // Above 350, the label shows the level minus 350 on the DianFengLvl_00 background, so
        // level 412 shows 62. Level 350 is not above the limit and shows 350 on DianFengLvl_01.
        int needJinxingLvl = 350; //只显示350以上的进行等级
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level > needJinxingLvl)
        {
            m_LevelLabel.text = (GameManager.gameManager.PlayerDataPool.AttrData.Level) - 350 + "";
            m_LevelBg.spriteName = "DianFengLvl_00";
        }
        else
        {
            m_LevelLabel.text = GameManager.gameManager.PlayerDataPool.AttrData.Level + "";
            m_LevelBg.spriteName = "DianFengLvl_01";
        }
        // VIP level 0 hides the label; any other value shows it as V plus the number, for example
        // V5.
        if (GameManager.gameManager.PlayerDataPool.VipLvl == 0)
        {
            m_VipLabel.gameObject.SetActive(false);
        }
        else
        {
            m_VipLabel.text = "V" + GameManager.gameManager.PlayerDataPool.VipLvl.ToString();
        }

        SetCurPlayerHeadIcon();
        int headId = GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID;
        int chatId = GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID;
        SetPeiShiIcon(headId, chatId, eType);
    }

    /// <summary>
    /// Builds the sprite name from MenPai rounded down to a multiple of ten and from the sex value
    /// after _0. MenPai 23 with Sex 1 gives touxiang_icon_20_01.
    /// </summary>
    void SetCurPlayerHeadIcon()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("touxiang_icon_");
        sb.Append(((int)Singleton<ObjManager>.Instance.MainPlayer.MenPai / 10) * 10);
        sb.Append("_0");
        sb.Append(GameManager.gameManager.PlayerDataPool.AttrData.Sex);
        m_headIcon.spriteName = sb.ToString();
        sb.Clear();
    }

    /// <summary>
    /// Previews the given id only in the slot of the tab's own category; the other slot shows the
    /// player's current worn id. So the head case ignores nChatId and the chat case ignores
    /// nHeadId. A tab value other than head or chat changes neither sprite.
    /// </summary>
    void SetPeiShiIcon(int nHeadId, int nChatId, Shark.EPeiShiType eType)
    {
        switch (eType)
        {
            case Shark.EPeiShiType.ePeiShiType_Head:
                PeiShiDatacs.SetPeiShi_Head(m_HeadPeiShi, nHeadId);
                PeiShiDatacs.SetPeiShi_Chat(m_ChatPeiShi, GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID, true);
                break;
            case Shark.EPeiShiType.ePeiShiType_Chat:
                PeiShiDatacs.SetPeiShi_Chat(m_ChatPeiShi, nChatId, true);
                PeiShiDatacs.SetPeiShi_Head(m_HeadPeiShi, GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID);
                break;
        }
    }

    /// <summary>
    /// Stores the row as m_Data, the target of both buttons, and previews it. Type divided by 100
    /// gives the category: Type 105 gives 1 and is previewed as head, Type 203 gives 2 and is
    /// previewed as chat. The cast to EPeiShiType therefore previews only if head and chat have the
    /// values 1 and 2, as GetNoActiveList also assumes. Any other category skips the preview but
    /// still sets m_Data and the bottom text.
    /// </summary>
    void SetSelectPeiShi(Shark.FB_PeiShiCompoundBase vData)
    {
        m_Data = vData;
        int eptype = vData.Type / 100;
        switch (eptype)
        {
            case 1:
                SetPeiShiIcon(vData.ID, GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID, (Shark.EPeiShiType)eptype);
                break;
            case 2:
                SetPeiShiIcon(GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID, vData.ID, (Shark.EPeiShiType)eptype);
                break;
        }

        m_BottmDesc.text = StrDictionary.GetClientDictionaryString(vData.StrID);
    }


    /// <summary>
    /// Rebuilds both filter lists for the tab and resets the filter state. The left list gets one
    /// entry with index 0 and no data, then each type row with indices 1 to n. The right list gets
    /// six entries without data, indices 0 to 5, in column 1.
    /// </summary>
    void InitSiftInfo(Shark.EPeiShiType eType)
    {
        List<Shark.FB_PeiShiCompoundType> lstDataType = null;
        switch (eType)
        {
            case Shark.EPeiShiType.ePeiShiType_Head:
                lstDataType = GetHeadType();
                break;
            case Shark.EPeiShiType.ePeiShiType_Chat:
                lstDataType = GetChatType();
                break;
        }
        // Old entries are destroyed before the empty check, so a tab without type rows shows empty
        // lists while the labels, filter values and arrows below are still reset.
        NGUITools.DestroyChildren(m_LeftGrid.transform);
        NGUITools.DestroyChildren(m_RightGrid.transform);

        if (lstDataType != null && lstDataType.Count > 0)
        {
            GameObject goLab = NGUITools.AddChild(m_LeftGrid.gameObject, m_PeiShiSiftItemObj);
            PeiShiSiftItem psiLab = CheckAndAddComp<PeiShiSiftItem>(goLab);
            psiLab.InitItem(0, 0, null);

            for (int i = 0; i < lstDataType.Count; i++)
            {
                GameObject goDataType = NGUITools.AddChild(m_LeftGrid.gameObject, m_PeiShiSiftItemObj);
                PeiShiSiftItem psiDT = CheckAndAddComp<PeiShiSiftItem>(goDataType);
                psiDT.InitItem(0, i + 1, lstDataType[i]);
            }
            m_LeftGrid.Reposition();
            m_LeftScrollView.ResetPosition();

            for (int i = 0; i < 6; i++)
            {
                GameObject goDataType = NGUITools.AddChild(m_RightGrid.gameObject, m_PeiShiSiftItemObj);
                PeiShiSiftItem psiDT = CheckAndAddComp<PeiShiSiftItem>(goDataType);
                psiDT.InitItem(1, i, null);
            }
            m_RightGrid.Reposition();
            m_RightScrollView.ResetPosition();
        }

        m_LeftSiftName.text = StrDictionary.GetClientDictionaryString(8118);
        m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8112);
        // -1 means no filter for either value; see IsCanShow.
        m_LeftSfitParam = -1;
        m_RightSfitParam = -1;
        // Rotation 0 is the closed arrow state; the Show methods turn it to 180.
        m_LeftArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        m_RightArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// Keeps the type rows whose ID divided by 100 is 1, so 101 and 115 are kept but not 201, and
    /// sorts them by ascending ID. A new list is returned, so the provider's ListData keeps its own
    /// order.
    /// </summary>
    List<Shark.FB_PeiShiCompoundType> GetHeadType()
    {
        List<Shark.FB_PeiShiCompoundType> lstRet = new List<Shark.FB_PeiShiCompoundType>();
        List<Shark.FB_PeiShiCompoundType> lstData = FB_PeiShiCompoundTypeProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            Shark.FB_PeiShiCompoundType vData = lstData[i];
            int epType = vData.ID / 100;
            if (epType == 1)
            {
                lstRet.Add(vData);
            }
        }
        lstRet.Sort(delegate (Shark.FB_PeiShiCompoundType left, Shark.FB_PeiShiCompoundType right) { return left.ID - right.ID; });
        return lstRet;
    }

    /// <summary>
    /// Same as GetHeadType, keeping category 2.
    /// </summary>
    List<Shark.FB_PeiShiCompoundType> GetChatType()
    {
        List<Shark.FB_PeiShiCompoundType> lstRet = new List<Shark.FB_PeiShiCompoundType>();
        List<Shark.FB_PeiShiCompoundType> lstData = FB_PeiShiCompoundTypeProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            Shark.FB_PeiShiCompoundType vData = lstData[i];
            int epType = vData.ID / 100;
            if (epType == 2)
            {
                lstRet.Add(vData);
            }
        }
        lstRet.Sort(delegate (Shark.FB_PeiShiCompoundType left, Shark.FB_PeiShiCompoundType right) { return left.ID - right.ID; });
        return lstRet;
    }

    /// <summary>
    /// Opening a filter panel plays sound effect 22021 and turns its arrow 180 degrees; the
    /// matching Close method undoes both.
    /// </summary>
    public void ShowLeftSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_LeftSiftPanel.SetActive(true);
        m_LeftArrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
    }

    public void CloseLeftSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_LeftSiftPanel.SetActive(false);
        m_LeftArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void ShowRightSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_RightSiftPanel.SetActive(true);
        m_RightArrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
    }

    public void CloseRightSiftPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_RightSiftPanel.SetActive(false);
        m_RightArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// -1 restores default text 8118, the same string InitSiftInfo sets. Otherwise nParam is a type
    /// row ID and that row's Name is shown; an ID with no row leaves the label unchanged.
    /// </summary>
    void SetLeftName(int nParam)
    {
        if(nParam == -1)
        {
            m_LeftSiftName.text = StrDictionary.GetClientDictionaryString(8118);
        }
        else
        {
            Shark.FB_PeiShiCompoundType vData = FB_PeiShiCompoundTypeProvider.Instance.GetDataById(nParam);
            if(vData != null)
            {
                m_LeftSiftName.text = vData.Name;
            }
        }
    }

    /// <summary>
    /// nParam is a quality value. -1 restores default text 8112, 0 gives 8117, and 2 to 5 give 8116
    /// down to 8113; other values leave the label unchanged.
    /// </summary>
    void SetRightName(int nParam)
    {
        if(nParam == -1)
        {
            m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8112);
        }
        else
        {
            switch (nParam)
            {
                case 0:
                    m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8117);
                    break;
                case 2:
                    m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8116);
                    break;
                case 3:
                    m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8115);
                    break;
                case 4:
                    m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8114);
                    break;
                case 5:
                    m_RightSiftName.text = StrDictionary.GetClientDictionaryString(8113);
                    break;
            }
        }
    }

    /// <summary>
    /// Handles a filter pick. nType 0 sets the left (type) filter and any other value sets the
    /// right (quality) filter, while the other filter keeps its value so both combine. The grid is
    /// then rebuilt in the same three groups as UpdateRightList, but every row passes through
    /// IsCanShow.
    /// </summary>
    void OnPeiShiSiftUpdate(int nType, int nParam)
    {
        CloseLeftSiftPanel();
        CloseRightSiftPanel();
        //set name
        if(nType == 0)
        {
            SetLeftName(nParam);
            m_LeftSfitParam = nParam;
        }
        else
        {
            SetRightName(nParam);
            m_RightSfitParam = nParam;
        }
        // If the worn row fails the filter it becomes null. GetActiveList then returns it among
        // the others, but the same IsCanShow check drops it again, so it is not shown.
        Shark.FB_PeiShiCompoundBase vEquip = GetActivePeiShiTab(m_Type);
        if (!IsCanShow(vEquip))
        {
            vEquip = null;
        }
        List<Shark.FB_PeiShiCompoundBase> activeLst = new List<Shark.FB_PeiShiCompoundBase>();
        if(vEquip != null)
        {
            activeLst.Add(vEquip);
        }
        //active不带装备的
        List<Shark.FB_PeiShiCompoundBase> tempActiveLst = new List<Shark.FB_PeiShiCompoundBase>();
        List<Shark.FB_PeiShiCompoundBase> allActive = GetActiveList(m_Type, vEquip);
        for (int i = 0; i < allActive.Count; i++)
        {
            Shark.FB_PeiShiCompoundBase vData = allActive[i];
            if (IsCanShow(vData))
            {
                tempActiveLst.Add(vData);
            }
        }
        if(tempActiveLst.Count > 0)
        {
            tempActiveLst.Sort(delegate (Shark.FB_PeiShiCompoundBase x, Shark.FB_PeiShiCompoundBase y)
            {
                return PeiShiCompare(x, y);
            });
            activeLst.AddRange(tempActiveLst);
        }

        List<Shark.FB_PeiShiCompoundBase> tempNoActiveLst = new List<Shark.FB_PeiShiCompoundBase>();
        // activeLst holds only rows that passed the filter, so owned rows that failed it also
        // reach allNoActive. There they fail the same IsCanShow check and stay hidden.
        List<Shark.FB_PeiShiCompoundBase> allNoActive = GetNoActiveList(m_Type, activeLst);       
        for (int i = 0; i < allNoActive.Count; i++)
        {
            Shark.FB_PeiShiCompoundBase vData = allNoActive[i];
            if (IsCanShow(vData))
            {
                tempNoActiveLst.Add(vData);
            }
        }
        if (tempNoActiveLst.Count > 0)
        {
            tempNoActiveLst.Sort(delegate (Shark.FB_PeiShiCompoundBase x, Shark.FB_PeiShiCompoundBase y)
            {
                return PeiShiCompare(x, y);
            });
        }

        // tempActiveLst is passed rather than activeLst, because the worn row is already shown
        // first through vEquip and would otherwise appear twice. SetDefaultSelect then picks the
        // selection again for the new grid.
        UpdatePeiShiList(vEquip, tempActiveLst, tempNoActiveLst);
        SetDefaultSelect();
    }

    /// <summary>
    /// Returns true for null. When m_LeftSfitParam is not -1 it must equal the row's Type, and when
    /// m_RightSfitParam is not -1 it must equal the row's Quality; with both set, both must hold.
    /// With left 103 and right 4, a row of Type 103 and Quality 4 passes and one of Type 103 and
    /// Quality 3 fails. With both at -1, every row passes.
    /// </summary>
    bool IsCanShow(Shark.FB_PeiShiCompoundBase vData)
    {
        bool ret = true;
        if(vData != null)
        {
            if(m_LeftSfitParam == -1)
            {
                if(m_RightSfitParam != -1)
                {                   
                    if (vData.Quality != m_RightSfitParam)
                    {
                        ret = false;
                    }
                }
            }
            else
            {
                if (vData.Type != m_LeftSfitParam)
                {
                    ret = false;
                }
                else
                {
                    if (m_RightSfitParam != -1)
                    {
                        if (vData.Quality != m_RightSfitParam)
                        {
                            ret = false;
                        }
                    }
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Runs after the worn head row changes and asks every child under the grid to refresh its worn
    /// marker.
    /// </summary>
    void OnPeiShiHeadChange()
    {
        for(int i = 0; i < m_PeiShiGrid.transform.childCount; i++)
        {
            PeiShiItem pItem = CheckAndAddComp<PeiShiItem>(m_PeiShiGrid.GetChild(i).gameObject);
            pItem.UpdateEquiped();
        }
    }

    /// <summary>
    /// Same loop as OnPeiShiHeadChange, run when the worn chat row changes.
    /// </summary>
    void OnPeiShiChatChange()
    {
        for (int i = 0; i < m_PeiShiGrid.transform.childCount; i++)
        {
            PeiShiItem pItem = CheckAndAddComp<PeiShiItem>(m_PeiShiGrid.GetChild(i).gameObject);
            pItem.UpdateEquiped();
        }
    }

    /// <summary>
    /// Clears the selected state of every grid child; it runs on Event_SetSelectAllFalse.
    /// </summary>
    void SetSelectAllFalse()
    {
        for (int i = 0; i < m_PeiShiGrid.transform.childCount; i++)
        {
            PeiShiItem pItem = CheckAndAddComp<PeiShiItem>(m_PeiShiGrid.GetChild(i).gameObject);
            pItem.SetSelectFalse();
        }
    }

    /// <summary>
    /// Clicks the first grid child, then sets m_Data and the preview to the worn row of the current
    /// tab if there is one, otherwise to the first child's data. With an empty grid nothing
    /// changes, and m_Data keeps its previous row.
    /// </summary>
    void SetDefaultSelect()
    {
        if(m_PeiShiGrid.transform.childCount > 0)
        {
            PeiShiItem pitem = CheckAndAddComp<PeiShiItem>(m_PeiShiGrid.transform.GetChild(0).gameObject);
            pitem.ItemBtnOnClick();
            Shark.FB_PeiShiCompoundBase vActive = GetActivePeiShiTab(Type);
            if(vActive != null)
            {
                SetSelectPeiShi(vActive);
            }
            else
            {
                SetSelectPeiShi(pitem.Data);
            }
        }
    }

    /// <summary>
    /// Builds the unfiltered grid: the worn row first, then the other rows from the player's list,
    /// then the remaining rows of the tab. vDataList, the worn row plus the rest, is passed to
    /// GetNoActiveList so none of these appears twice.
    /// </summary>
    void UpdateRightList(Shark.EPeiShiType eType)
    {
        List<Shark.FB_PeiShiCompoundBase> vDataList = new List<Shark.FB_PeiShiCompoundBase>();
        Shark.FB_PeiShiCompoundBase vEquip = GetActivePeiShiTab(eType);
        if (vEquip != null)
        {
            vDataList.Add(vEquip);
        }
        List<Shark.FB_PeiShiCompoundBase> activeList = GetActiveList(eType, vEquip);
        vDataList.AddRange(activeList);

        List<Shark.FB_PeiShiCompoundBase> noActiveList = GetNoActiveList(eType, vDataList);
        UpdatePeiShiList(vEquip, activeList, noActiveList);
    }


    /// <summary>
    /// Hides the current children, then fetches one item object per row through NGUITools.GetChild
    /// with the grid, itemRoot01 and the item prefab. Rows go in the order worn, other active, then
    /// no-active. The bool passed to InitItem is true for the first two groups and false for the
    /// last. The no-data label is toggled by the grid's child count.
    /// </summary>
    void UpdatePeiShiList(Shark.FB_PeiShiCompoundBase vEquiped, List<Shark.FB_PeiShiCompoundBase> vActiveList, List<Shark.FB_PeiShiCompoundBase> vNoActiveList)
    {
        NGUITools.HideChildren(m_PeiShiGrid, itemRoot01);
        if(vEquiped != null)
        {
            GameObject tempObj = NGUITools.GetChild(m_PeiShiGrid.gameObject, itemRoot01, m_PeiShiItemObj);
            PeiShiItem pItem = CheckAndAddComp<PeiShiItem>(tempObj);
            pItem.InitItem(vEquiped, true);
        }

        if(vActiveList.Count > 0)
        {
            for(int i = 0; i < vActiveList.Count; i++)
            {
                GameObject tempObj = NGUITools.GetChild(m_PeiShiGrid.gameObject, itemRoot01, m_PeiShiItemObj);
                tempObj.SetActive(true);
                PeiShiItem pItem = CheckAndAddComp<PeiShiItem>(tempObj);
                pItem.InitItem(vActiveList[i], true);
            }
        }

        if(vNoActiveList.Count > 0)
        {
            for (int i = 0; i < vNoActiveList.Count; i++)
            {
                GameObject tempObj = NGUITools.GetChild(m_PeiShiGrid.gameObject, itemRoot01, m_PeiShiItemObj);
                tempObj.SetActive(true);
                PeiShiItem pItem = CheckAndAddComp<PeiShiItem>(tempObj);
                pItem.InitItem(vNoActiveList[i], false);
            }
        }

        if (m_PeiShiGrid.transform.childCount > 0)
        {
            m_PeiShiGrid.Reposition();
            m_PeiShiScrollView.ResetPosition();
            m_NoDataLabel.gameObject.SetActive(false);
        }
        else
        {
            m_NoDataLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 根据当前类型获取可显示的No Active列表
    /// </summary>
    List<Shark.FB_PeiShiCompoundBase> GetNoActiveList(Shark.EPeiShiType eType, List<Shark.FB_PeiShiCompoundBase> vActiveList)
    {
        // A row is kept when its category matches eType, its type row exists and lists its ID in
        // CompoundIDList (entries of -1 are skipped), and it is not in vActiveList. For example, a
        // row with ID 2051 and Type 205 is kept on the chat tab only if type row 205 lists 2051
        // and vActiveList does not. The result is sorted with PeiShiCompare.
        List<Shark.FB_PeiShiCompoundBase> vNoActiveList = new List<Shark.FB_PeiShiCompoundBase>();
        List<Shark.FB_PeiShiCompoundBase> lstData = FB_PeiShiCompoundBaseProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            Shark.FB_PeiShiCompoundBase vData = lstData[i];
            if ((int)eType == vData.Type / 100)
            {
                Shark.FB_PeiShiCompoundType vType = FB_PeiShiCompoundTypeProvider.Instance.GetDataById(vData.Type);
                if(vType != null)
                {
                    //判断是否可以显示
                    bool isCanActive = false;
                    for(int j = 0; j < vType.CompoundIDListLength; j++)
                    {
                        int iTempID = vType.GetCompoundIDList(j);
                        if(iTempID != -1 && vData.ID == iTempID)
                        {
                            isCanActive = true;
                            break;
                        }
                    }

                    if (isCanActive)
                    {
                        //判断是否是Active
                        bool isNotActive = true;
                        for (int j = 0; j < vActiveList.Count; j++)
                        {
                            if(vActiveList[j].ID == vData.ID)
                            {
                                isNotActive = false;
                                break;
                            }
                        }

                        if (isNotActive)
                        {
                            vNoActiveList.Add(vData);
                        }
                    }
                    
                }
            }
        }
        if(vNoActiveList.Count > 0)
        {
            vNoActiveList.Sort(delegate (Shark.FB_PeiShiCompoundBase x, Shark.FB_PeiShiCompoundBase y)
            {
                return PeiShiCompare(x, y);
            });
        }        
        return vNoActiveList;
    }

    /// <summary>
    /// Maps each entry of the player's head or chat list to its FB_PeiShiCompoundBase row by Id. It
    /// drops ids that have no row, drops the worn row vEquiped, and sorts the rest with
    /// PeiShiCompare.
    /// </summary>
    List<Shark.FB_PeiShiCompoundBase> GetActiveList(Shark.EPeiShiType eType, Shark.FB_PeiShiCompoundBase vEquiped)
    {
        List<Shark.FB_PeiShiCompoundBase> vEquipedList = new List<Shark.FB_PeiShiCompoundBase>();
        List<Shark.SMDPeiShiUnitData> lstData = null;
        switch (eType)
        {
            case Shark.EPeiShiType.ePeiShiType_Head:
                lstData = GameManager.gameManager.PlayerDataPool.PeiShiData.GetHeadList();
                break;
            case Shark.EPeiShiType.ePeiShiType_Chat:
                lstData = GameManager.gameManager.PlayerDataPool.PeiShiData.GetChatList();
                break;
        }

        if (lstData != null && lstData.Count > 0)
        {
            for (int i = 0; i < lstData.Count; i++)
            {
                Shark.FB_PeiShiCompoundBase vData = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(lstData[i].Id);
                if (vData != null)
                {
                    if (vEquiped == null || vData.ID != vEquiped.ID)
                    {
                        vEquipedList.Add(vData);
                    }
                }
            }
            vEquipedList.Sort(delegate (Shark.FB_PeiShiCompoundBase x, Shark.FB_PeiShiCompoundBase y) 
            {
                return PeiShiCompare(x, y);
            });
        }
        lstData.Clear();      
        return vEquipedList;
    }

    /// <summary>
    /// Returns the row for the tab's currently worn head or chat id, or null when the provider has
    /// no row for it. For any other tab value, curId stays -1 and the lookup is made with -1.
    /// </summary>
    Shark.FB_PeiShiCompoundBase GetActivePeiShiTab(Shark.EPeiShiType eType)
    {        
        int curId = -1;      
        switch (eType)
        {
            case Shark.EPeiShiType.ePeiShiType_Head:
                curId = GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID;
                break;
            case Shark.EPeiShiType.ePeiShiType_Chat:
                curId = GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID;
                break;
        }
        Shark.FB_PeiShiCompoundBase vData = FB_PeiShiCompoundBaseProvider.Instance.GetDataById(curId);
        if (vData != null)
        {
            return vData; 
        }
        return null;
    }

    /// <summary>
    /// Orders higher Quality first, then higher AvatarExp, and returns 0 when both are equal.
    /// Comparing Quality 3 with Quality 5 returns 2, so the Quality 5 row sorts ahead.
    /// </summary>
    public int PeiShiCompare(Shark.FB_PeiShiCompoundBase x, Shark.FB_PeiShiCompoundBase y)
    {
        if (x.Quality != y.Quality)
        {
            return y.Quality - x.Quality;
        }
        else
        {
            if (x.AvatarExp != y.AvatarExp)
            {
                return y.AvatarExp - x.AvatarExp;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sets the help text for the tab and the text of the no-data label that UpdatePeiShiList shows
    /// or hides.
    /// </summary>
    void InitBottom(Shark.EPeiShiType eType)
    {
        switch (eType)
        {
            case Shark.EPeiShiType.ePeiShiType_Head:
                m_BottomHelp.text = StrDictionary.GetClientDictionaryString(8110);
                break;
            case Shark.EPeiShiType.ePeiShiType_Chat:
                m_BottomHelp.text = StrDictionary.GetClientDictionaryString(8111);
                break;
        }
        m_NoDataLabel.text = StrDictionary.GetClientDictionaryString(8121);
    }

    /// <summary>
    /// Wear button: with no selection it only plays the sound. It shows tip 8107 if the row is
    /// already worn in its category and tip 8119 if PeiShiData does not contain it; otherwise it
    /// asks ChangePeiShiUnit to wear it. A category other than 1 or 2 skips the worn check.
    /// </summary>
    public void ChangePeiShiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if(m_Data == null)
        {
            return;
        }

        bool isActive = false;
        int epType = m_Data.Type / 100;
        switch (epType)
        {
            case 1:
                if(GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID == m_Data.ID)
                {
                    isActive = true;
                }
                break;
            case 2:
                if(GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID == m_Data.ID)
                {
                    isActive = true;
                }
                break;
        }
        if (isActive)
        {
            MessageTipManager.ShowTips(8107);
            return;
        }
        if (!GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(m_Data.ID))
        {
            MessageTipManager.ShowTips(8119);
            return;
        }

        GameManager.gameManager.PlayerDataPool.PeiShiData.ChangePeiShiUnit(m_Data.ID);
    }

    /// <summary>
    /// Remove button: the containment check comes first, giving tip 8120. Then isActive is set when
    /// the selected row is not the one worn in its category, giving tip 8122, so only the worn row
    /// reaches DischargePeiShiUnit. A category other than 1 or 2 skips that second check.
    /// </summary>
    public void DischargePeiShiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_Data == null)
        {
            return;
        }

        if (!GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(m_Data.ID))
        {
            MessageTipManager.ShowTips(8120);
            return;
        }

        bool isActive = false;
        int epType = m_Data.Type / 100;
        switch (epType)
        {
            case 1:
                if (m_Data.ID != GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID)
                {
                    isActive = true;
                }
                break;
            case 2:
                if (m_Data.ID != GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID)
                {
                    isActive = true;
                }
                break;
        }
        if (isActive)
        {
            MessageTipManager.ShowTips(8122);
            return;
        }
        GameManager.gameManager.PlayerDataPool.PeiShiData.DischargePeiShiUnit(m_Data.ID);
    }
    #region other variable

    /// <summary>
    /// -1 means no filter; otherwise it holds a type row ID that IsCanShow compares with Type.
    /// </summary>
    private int m_LeftSfitParam = -1;
    /// <summary>
    /// -1 means no filter; otherwise it holds a Quality value that IsCanShow compares with the
    /// row's Quality.
    /// </summary>
    private int m_RightSfitParam = -1;
    /// <summary>
    /// Current tab, set only by InitPeiShiPanel.
    /// </summary>
    private Shark.EPeiShiType m_Type;
    /// <summary>
    /// Row last passed to SetSelectPeiShi. It stays null until the first selection, and both
    /// buttons return early while it is null.
    /// </summary>
    private Shark.FB_PeiShiCompoundBase m_Data;
    #endregion
}
