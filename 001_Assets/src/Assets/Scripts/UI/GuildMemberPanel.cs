/*
 * Drives the member tab of a guild window, which switches between a sortable, searchable member
 * list, a list of pending applicants and a guild event log. Tab clicks and buttons send a Shark
 * network request carrying the current GuildId. The reply arrives later as a CEventManager event,
 * whose handler redraws rows from data held by GuildManager or shows a tip. The member list is
 * drawn through a UIWrapContentHelper whose render callback reads either mGuildAllMems or
 * SearchList, depending on isSearching, and that list is ordered by sortType and isDownSort before
 * each redraw. Handlers are registered in OnEnable and removed in OnDisable, and InitInspector
 * must bind the widgets before anything reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// Widget references are bound by position from an AttributeList on the same transform rather than
/// looked up by name, so most fields below are only valid after InitInspector has run.
/// </summary>
public class GuildMemberPanel : GuildTabTypeBase
{
    private GameObject m_TopBtns;

    private GameObject m_MemberList;
    private GameObject m_ApplyList;
    private GameObject m_ActivityList;

    //帮派成员
    private GameObject m_MemGrid;
    /// <summary>
    /// Cached transform of m_MemGrid. Awake parks it at y 10000, and ShowGuildMemsReslut moves it
    /// to y 186 once member data has arrived. Its children are the recycled row objects, which
    /// other methods find by their CharGuid names.
    /// </summary>
    private Transform m_MemGridTr;
    private GameObject m_LeftTitle;
    private GameObject m_RightTitle;
    private GameObject m_BackBtn;
    private GameObject m_NoneGUildExplain;
    private UILabel m_NoneGUildExplainLabel;
    private GameObject m_ImpeachmentBtn;
    private GameObject m_SearchGuildMemberBtn;

    //审批列表
    private GameObject m_ApplyGrid;
    /// <summary>
    /// Template for the applicant rows that LoadApplyPrefeb fills in.
    /// </summary>
    private GameObject m_ApplyUnit;
    private GameObject m_ApplyChoice;
    /// <summary>
    /// Blocks repeated auto-accept requests. SendSetChoiceMsg clears it after sending, and only a
    /// SUCESS result in ShowAutoAcceptGuildResult sets it back to true.
    /// </summary>
    private bool mAutoSet = true;

    //帮派大事记
    private GameObject m_ActivityGrid;
    /// <summary>
    /// Template for the event log rows that LoadActivityPrefeb fills in.
    /// </summary>
    private GameObject m_ActivityDetails;

    private GameObject mMemberApplyWarningRedPoint;
    private UICustomWrapContent m_FriendWrapContent = null;
    private UIScrollView m_MemScrollView = null;
    private UILabel m_BtnName_1;
    private UILabel m_BtnName_2;
    private UILabel m_BtnName_3;
    private UILabel m_SearchGuildMemberName;
    private UIInput m_SearchInput;


    /// <summary>
    /// Holder node passed to NGUITools.HideChildren and GetChild for applicant rows; itemRoot02
    /// plays the same part for event log rows.
    /// </summary>
    private GameObject itemRoot01;

    private GameObject itemRoot02;

    private GameObject arrowGameObject;

    /// <summary>
    /// Row most recently reported through Event_GuildMemberItemClickedGameobject. Its SelectIcon is
    /// turned off when another row is clicked or when the list is redrawn without resetting
    /// position, and ShowChangePositionReulst writes the new position name onto it.
    /// </summary>
    private GameObject mLastClickedGuildMem = null;

    private Shark.GuildMemberUnit mCurGuildData = null;

    /// <summary>
    /// Replaced with a new instance in Awake, ShowGuildMemsReslut and ShowSearchGuildMembers. The
    /// OnRenderEvent it currently holds decides whether rows are filled from the full member list
    /// or from the search results.
    /// </summary>
    private UIWrapContentHelper m_FriendWrapContentHelper = null;

    /// <summary>
    /// Captured by RefreshGuildMember before the list is rebuilt, together with pos, and written
    /// back by UpdatePos.
    /// </summary>
    private Vector2 offset;

    private Vector3 pos;
    /// <summary>
    /// True means the list is read back-to-front from the order GuildManager sorts into.
    /// OnclickSortBtn sets it to true for a newly chosen header and flips it when the same header
    /// is clicked again.
    /// </summary>
    private bool isDownSort = true;
    Shark.GuildSortCompare.GuildSortType sortType = Shark.GuildSortCompare.GuildSortType.Invalid; //0.暂时无法获取 1.职位 2.境界 3.等级 4.贡献 5.任务 6.活跃 7.战斗 8.五行属性

    /// <summary>
    /// Members whose CharName contains the search text. OnClickSearchBtn rebuilds it, and
    /// GetSearchMem replaces it with a freshly ordered copy.
    /// </summary>
    private List<Shark.SMDGuildMember> SearchList = new List<Shark.SMDGuildMember>();
    /// <summary>
    /// Decides which list RefreshGuildMember orders and counts. OnClickSearchBtn sets it; the
    /// member tab button and OnClickBackListBtn clear it.
    /// </summary>
    private bool isSearching = false;
    /// <summary>
    /// Ordered copy of GuildManager's member container that OnRenderWrapContentGuildMem indexes
    /// into; GetGuildMem rebuilds it on every non-search refresh.
    /// </summary>
    private List<Shark.SMDGuildMember> mGuildAllMems = new List<Shark.SMDGuildMember>();

    /// <summary>
    /// Compared with each rendered row's index to decide whether ClickBG is shown. The starting
    /// value of -1 matches no row, because row indexes start at 0.
    /// </summary>
    private int mLastClickedIdx = -1;


    /// <summary>
    /// The order matters here: InitInspector must fill the widget fields before the grid transform
    /// and wrap content are touched. The grid is moved far out of view until ShowGuildMemsReslut
    /// places it. Start and OnEnable are called directly, so the sort headers get bound and the
    /// events registered during Awake.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        m_MemGridTr.localPosition = new Vector3(0, 10000, 0);
        m_FriendWrapContentHelper = UIWrapContentHelper.Create(m_FriendWrapContent);
        m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentGuildMem;
        m_FriendWrapContentHelper.SetNoStopSpring(true);
        Start();
        OnEnable();
    }

    //手動綁定
    private void InitInspector()
    {
        // Each list is read by fixed index, so reordering or inserting entries in the prefab's
        // AttributeList shifts every binding after that point. An index past the end of a list
        // throws.
        var attrList = transform.GetComponent<AttributeList>();

        var goList = attrList.m_lstGameObj;
        var lbList = attrList.m_lstLabel;
        var spList = attrList.m_lstSprite;
        var texList = attrList.m_lstTexture;
        var btnList = attrList.m_lstUIButton;

        m_TopBtns = goList[0];
        m_MemberList = goList[1];
        m_ApplyList = goList[2];
        m_ActivityList = goList[3];

        m_MemGrid = goList[4];
        m_MemGridTr = m_MemGrid.transform;
        m_LeftTitle = goList[5];
        m_RightTitle = goList[6];
        m_BackBtn = goList[9];
        m_NoneGUildExplain = goList[10];
        m_ImpeachmentBtn = goList[11];
        m_SearchGuildMemberBtn = goList[12];

        // 审批列表
        m_ApplyGrid = goList[13];
        m_ApplyUnit = goList[14];
        m_ApplyChoice = goList[17];

        //帮派大事记
        m_ActivityGrid = goList[18];
        m_ActivityDetails = goList[19];

        mMemberApplyWarningRedPoint = goList[20];

        m_FriendWrapContent = goList[21].GetComponent<UICustomWrapContent>();

        m_MemScrollView = goList[22].GetComponent<UIScrollView>();

        m_SearchInput = goList[23].GetComponent<UIInput>();

        m_BtnName_1 = lbList[0];
        m_BtnName_2 = lbList[1];
        m_BtnName_3 = lbList[2];
        m_SearchGuildMemberName = lbList[3];
        m_NoneGUildExplainLabel = lbList[4];

        // The null checks stop a second call from creating extra holder nodes.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        // The order of m_lstUIButton in the prefab decides which handler each button fires, in the
        // same way as the object lists above.
        btnList[0].onClick.Add(new EventDelegate(OnClickGuildMemberBtn));

        btnList[1].onClick.Add(new EventDelegate(OnClickApplyMemberBtn));

        btnList[2].onClick.Add(new EventDelegate(OnClickGuildEventBtn));

        btnList[3].onClick.Add(new EventDelegate(OnClickLeaveGuildBtn));

        btnList[4].onClick.Add(new EventDelegate(OnClickDissolveBtn));

        btnList[5].onClick.Add(new EventDelegate(OnClickGuildListBtn));

        btnList[6].onClick.Add(new EventDelegate(OnClickSearchBtn));

        btnList[7].onClick.Add(new EventDelegate(OnClickBackListBtn));

        btnList[9].onClick.Add(new EventDelegate(SendSetChoiceMsg));

        btnList[10].onClick.Add(new EventDelegate(OnClickRefreshApplyListBtn));

        btnList[11].onClick.Add(new EventDelegate(OnClickClearApplyListBtn));
    }

    /// <summary>
    /// Every RegisterEvent here has a matching UnRegisterEvent in OnDisable, with the same type
    /// arguments and delegate. Adding a handler to only one of the two lists breaks that pairing.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetAllGuildMems, ShowGuildMemsReslut);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowAnnouncementList, ShowGuildAnnouncementResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowProposersList, ShowGuildProposersResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ClearProposersList, ShowClearProposersResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AddPlayerToGuild, ShowApplyOkBtnReulst);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RefusePlayerToGuild, ShowApplyRefuseBtnReulst);
        CEventManager.Instance.RegisterEvent<int, int, long>(EEventType.Event_ChangeGuildPosition, ShowChangePositionReulst);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DelelteGuildMember, ShowDeleteGuildMemberReulst);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_QuitGuild, LeaveGuildResult);
        CEventManager.Instance.RegisterEvent<int, string>(EEventType.Event_ChiefQuitGuild, ChiefLeaveGuildResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DisbandGuild, ShowDisbandGuildResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetAutoAccept, ShowAutoAcceptGuildResult);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChangeGuildMemberApplyRed, SetApplyMemberRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildRefreshForMemberAndTeam, RefreshMemberDetails);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject, SetClickedMemberGameobject);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetAllGuildMems, ShowGuildMemsReslut);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowAnnouncementList, ShowGuildAnnouncementResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowProposersList, ShowGuildProposersResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ClearProposersList, ShowClearProposersResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AddPlayerToGuild, ShowApplyOkBtnReulst);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RefusePlayerToGuild, ShowApplyRefuseBtnReulst);
        CEventManager.Instance.UnRegisterEvent<int, int, long>(EEventType.Event_ChangeGuildPosition, ShowChangePositionReulst);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DelelteGuildMember, ShowDeleteGuildMemberReulst);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_QuitGuild, LeaveGuildResult);
        CEventManager.Instance.UnRegisterEvent<int, string>(EEventType.Event_ChiefQuitGuild, ChiefLeaveGuildResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DisbandGuild, ShowDisbandGuildResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetAutoAccept, ShowAutoAcceptGuildResult);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChangeGuildMemberApplyRed, SetApplyMemberRed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildRefreshForMemberAndTeam, RefreshMemberDetails);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject, SetClickedMemberGameobject);
    }

    /// <summary>
    /// Unregistering again on destroy covers the case where the object is destroyed without being
    /// disabled first.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }


    private void Start()
    {
        // The red dot on the applicant tab is only driven for GuildPosition values below 3; for
        // other positions it keeps whatever state the prefab gave it.
        if (GameManager.Instance.PlayerDataPool.GuildPosition < 3)//帮主副帮主以下
        {
            mMemberApplyWarningRedPoint.gameObject.SetActive(GameManager.gameManager.PlayerDataPool.GuildAlert.MemberAlert);
        }

        // The header click bindings are set up once here, before any member data arrives.
        SetGuildSortTypeEvent();
    }

    void SetSortTypeClear()
    {
        sortType = Shark.GuildSortCompare.GuildSortType.Invalid;
    }

    /// <summary>
    /// Handler for Event_GuildRefreshForMemberAndTeam. A hidden left title means the rows show
    /// their right-hand columns, so the layout is switched back first. Clearing sortType means the
    /// sort triggered by the coming member reply starts fresh with isDownSort true, instead of
    /// flipping the previous direction.
    /// </summary>
    void RefreshMemberDetails()
    {
        if (!m_LeftTitle.transform.gameObject.activeSelf)
        {
            OnClickBackLeftArrow();
        }
        SetSortTypeClear();
        OnClickGuildMemberBtn();
    }

    /// <summary>
    /// Only the first three children of m_TopBtns are visited. Passing 3, as OnClickTeamManageBtn
    /// does, matches none of them, so all three get the unselected icon and label color.
    /// </summary>
    void SetBtnState(int m)
    {
        Transform btns = m_TopBtns.transform;
        for (int i = 0; i < 3; i++)
        {
            Transform btn = btns.GetChild(i);
            if (m == i)
            {
                btn.Find("SelectIcon").gameObject.SetActive(true);
                btn.Find("Name").GetComponent<UILabel>().color = Utils.GetColorByString("[2D303C]");
            }
            else
            {
                btn.Find("SelectIcon").gameObject.SetActive(false);
                btn.Find("Name").GetComponent<UILabel>().color = Utils.GetColorByString("[D4CC9E]");
            }
        }
    }

    //帮派成员按钮
    public void OnClickGuildMemberBtn()
    {
        // The selected tab's label gets one color and the other two get another; the apply and
        // event tab handlers repeat the same pattern.
        m_BtnName_1.color = Utils.GetColorByString("1c2832");
        m_BtnName_2.color = Utils.GetColorByString("43596b");
        m_BtnName_3.color = Utils.GetColorByString("43596b");

        m_MemberList.gameObject.SetActive(true);//列表显示
        m_MemGrid.gameObject.SetActive(true);
        m_NoneGUildExplain.SetActive(false);

        m_ApplyList.gameObject.SetActive(false);//审批列表关闭
        m_ActivityList.gameObject.SetActive(false);//大事记列表关闭
        SetBtnState(0);

        SetDissoveBtnState();
        // The rows are drawn later, when ShowGuildMemsReslut handles the reply. sortType is not
        // cleared on this path, so if it already equals the header that reply selects, the sort
        // direction flips instead of starting fresh.
        SendMemberListMsg();
        isSearching = false;
    }
    /// <summary>
    /// SetAutoPass decides whether the auto-accept toggle is visible before the proposer list is
    /// requested. Clearing sortType makes the next return to the member tab start a fresh sort.
    /// </summary>
    public void OnClickApplyMemberBtn()
    {
        m_BtnName_1.color = Utils.GetColorByString("43596b");
        m_BtnName_2.color = Utils.GetColorByString("1c2832");
        m_BtnName_3.color = Utils.GetColorByString("43596b");

        m_MemberList.gameObject.SetActive(false);
        m_ApplyList.gameObject.SetActive(true);
        m_ActivityList.gameObject.SetActive(false);
        m_NoneGUildExplain.SetActive(false);
        SetBtnState(1);

        SetAutoPass();

        SendApplyListMsg();
        SetSortTypeClear();
    }
    /// <summary>
    /// Requests the event log; ShowGuildAnnouncementResult builds the rows when the reply arrives.
    /// Clearing sortType has the same effect as on the applicant tab.
    /// </summary>
    public void OnClickGuildEventBtn()
    {
        m_BtnName_1.color = Utils.GetColorByString("43596b");
        m_BtnName_2.color = Utils.GetColorByString("43596b");
        m_BtnName_3.color = Utils.GetColorByString("1c2832");

        m_MemberList.gameObject.SetActive(false);
        m_ApplyList.gameObject.SetActive(false);
        m_ActivityList.gameObject.SetActive(true);
        m_NoneGUildExplain.SetActive(false);
        SetBtnState(2);
        SendGuildEventListMsg();
        SetSortTypeClear();
    }

    //[帮派信息] 我要退出
    public void OnClickLeaveGuildBtn()
    {
        // Leaving is refused while activity 24 is running. When IsZongZhu is true, no confirmation
        // is shown here: an inheritor query is sent instead, and ChiefLeaveGuildResult asks for
        // confirmation once the reply carrying a name arrives. Everyone else confirms directly,
        // and SendLevelGuildMsg runs only on OK.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (ActivityUtils.IsActivityTime(24))//帮派大比武时间
        {
            MessageTipManager.ShowTips(1623001);
            return;
        }

        if (IsZongZhu())
        {
            SendChiefLevelGuildMsg();
            return;
        }

        string goalKey = StrDictionary.GetClientDictionaryString(3262);
        string titleID = StrDictionary.GetClientDictionaryString(3265);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        MessageBoxLogic.OpenOKCancelBox(titleID, goalKey, SendLevelGuildMsg);
    }
    //[帮派管理] 解散帮派
    public void OnClickDissolveBtn()
    {
        // The checks run in this order: position first, then activity time. A player whose
        // IsZongZhu is false therefore always gets tip 3223, even during the activity. The disband
        // request is sent only from the OK button of the confirmation box.
        if (!IsZongZhu())
        {
            MessageTipManager.ShowTips(3223);
            return;
        }
        if (ActivityUtils.IsActivityTime(24))//帮派大比武时间
        {
            MessageTipManager.ShowTips(1623003);
            return;
        }
        string goalKey = StrDictionary.GetClientDictionaryString(3231);
        string titleID = StrDictionary.GetClientDictionaryString(3232);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        MessageBoxLogic.OpenOKCancelBox(titleID, goalKey, SendDissolveMsg);
    }

    public void OnClickGuildListBtn()
    {
        // ShowGuildListCall is passed as the callback for opening UI 98, and it fires
        // Event_ShowGuildList.
        UIManager.ShowUI(98, ShowGuildListCall);
    }

    //搜索
    public void OnClickSearchBtn()
    {
        // The search text is read from the m_SearchGuildMemberName label, not from m_SearchInput.
        // Null or empty text shows tip 3213 and leaves the current list untouched.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_SearchGuildMemberName.text == null || m_SearchGuildMemberName.text == "")
        {
            MessageTipManager.ShowTips(3213);
            return;
        }

        // Matching uses string.Contains, an ordinal, case-sensitive substring test; for example,
        // "ab" matches "xaby" but not "ABy". Online members are added before offline ones, and
        // GetSearchMem later reorders them by the active sort.
        List<Shark.SMDGuildMember> onList = GameManager.gameManager.GuildManager.GetOnlineGuildMem();
        List<Shark.SMDGuildMember> unOnList = GameManager.gameManager.GuildManager.GetUnOnlineGuildMem();
        SearchList.Clear();
        for (int i = 0; i < onList.Count; i++)
        {
            if (onList[i].CharName.Contains(m_SearchGuildMemberName.text))
            {
                SearchList.Add(onList[i]);
            }
        }
        for (int i = 0; i < unOnList.Count; i++)
        {
            if (unOnList[i].CharName.Contains(m_SearchGuildMemberName.text))
            {
                SearchList.Add(unOnList[i]);
            }
        }
        
        // Both lists came from GuildManager and go back to MyListPool here, after every match has
        // been copied into SearchList, so they must not be read after this point.
        MyListPool<Shark.SMDGuildMember>.Recycle(onList);
        MyListPool<Shark.SMDGuildMember>.Recycle(unOnList);
        isSearching = true;

        // GetSearchMem must run before ShowSearchGuildMembers, because the search renderer indexes
        // SearchList in its final order.
        GetSearchMem();
        ShowSearchGuildMembers();
    }

    //取消搜索
    public void OnClickBackListBtn()
    {
        // Undoes the search view. It swaps the back and search buttons, clears the input and
        // brings the grid back if the no-result text was showing. Then it puts the member renderer
        // back on the helper, and RefreshGuildMember redraws the full list from the top.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_BackBtn.gameObject.SetActive(false);
        m_SearchGuildMemberBtn.SetActive(true);
        m_SearchInput.value = "";

        if (m_NoneGUildExplain.gameObject.activeSelf)
        {
            m_NoneGUildExplain.gameObject.SetActive(false);
            m_MemGrid.gameObject.SetActive(true);
        }

        isSearching = false;
        ShowMembersTitle(true);
        // Without this, the helper would keep OnRenderWrapContentFriend2 from
        // ShowSearchGuildMembers and read SearchList using the full member count.
        m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentGuildMem;
        RefreshGuildMember(true);
    }

    public void HelpTipsBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // The dictionary text stores line breaks as a literal backslash followed by n, and these
        // are turned into real newlines before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(3239).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(3238), NGUIText.Alignment.Left);
    }


    //--------------------------------------------审批成员列表

    //发送自动通过
    public void SendSetChoiceMsg()
    {
        // A click made while a request is still outstanding plays the sound and then returns
        // without sending.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (mAutoSet == false)
        {
            return;
        }
        // Only GuildId is set on the request. The checkmark follows CurGuild.IsAutoAccept when
        // ShowAutoAcceptGuildResult receives the result.
        Shark.CG_SetGuildAutoAccept setAction = new Shark.CG_SetGuildAutoAccept();
        setAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(setAction);
        mAutoSet = false;
    }

    //刷新申请列表
    public void OnClickRefreshApplyListBtn()
    {
        //申请成员获取
        Shark.CG_GetGuildProposers getAction = new Shark.CG_GetGuildProposers();
        // Same request as SendApplyListMsg. The reply reaches ShowGuildProposersResult, which
        // redraws only while the applicant panel is active.
        getAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(getAction);
    }

    //清空申请列表
    public void OnClickClearApplyListBtn()
    {
        // ShowClearProposersResult only shows tips for this request's result; it does not redraw
        // the applicant rows.
        Shark.CG_ClearGuildProposers clearAction = new Shark.CG_ClearGuildProposers();
        clearAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(clearAction);
    }

    //同意按钮
    public void OnClickApplyOkBtn(GameObject go)
    {
        // The clicked object is the Ok button under a row's Names node, so its grandparent is the
        // row itself, which LoadApplyPrefeb names after the applicant's CharGuid. long.Parse turns
        // that name back into the player id and throws if the name is not numeric.
        Shark.CG_AddPlayerGuild addAction = new Shark.CG_AddPlayerGuild();
        addAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        addAction.AddedPlayerId = long.Parse(go.transform.parent.parent.name);
        Shark.NetworkSystem.Instance.SendMessage(addAction);
    }
    //拒绝按钮
    public void OnClickApplyRefuseBtn(GameObject go)
    {
        // Same grandparent lookup as OnClickApplyOkBtn, starting from the Refuse button.
        Shark.CG_RefusePlayerGuild refuseAction = new Shark.CG_RefusePlayerGuild();
        refuseAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        refuseAction.RefusedPlayerId = long.Parse(go.transform.parent.parent.name);
        Shark.NetworkSystem.Instance.SendMessage(refuseAction);
    }


    //----------------------------------------------
    public void OnclickSortBtn(GameObject go)
    {
        // Each header object is named with the integer value of its GuildSortType. A header
        // different from the current sortType moves the visible arrow to itself and starts with
        // isDownSort true; clicking the same header again only flips the direction. For example,
        // clicking header "3" twice, starting from Invalid, gives sortType 3 with isDownSort true,
        // then false.
        if (int.Parse(go.name) != (int)sortType)//点击新的排序按钮
        {
            if (arrowGameObject != null)
            {
                arrowGameObject.gameObject.SetActive(false);
            }
            go.transform.Find("Arrow").gameObject.SetActive(true);
            isDownSort = true;
        }
        else//点击同一按钮，只改变排序方式
        {
            isDownSort = !isDownSort;
        }

        if (!isDownSort)
        {
            // The quaternion (0,0,1,0) is a half turn about the z axis, so the arrow points the
            // other way for the non-down order.
            go.transform.Find("Arrow").gameObject.transform.localRotation = new Quaternion(0, 0, 1, 0);
        }
        else
        {
            go.transform.Find("Arrow").gameObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
        }
        // sortType must be set before RefreshGuildMember, which sorts by it. The arrow is stored
        // afterwards so that the next newly chosen header can hide it.
        sortType = (Shark.GuildSortCompare.GuildSortType)int.Parse(go.name);
        RefreshGuildMember();
        arrowGameObject = go.transform.Find("Arrow").gameObject;
    }

    //按钮音效
    private void OnclickSortBtnSound(GameObject go)
    {
        // SetGuildSortTypeEvent binds every header to this wrapper, so user clicks play a sound,
        // while ShowGuildMemsReslut calls OnclickSortBtn directly without one.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        OnclickSortBtn(go);
    }

    /// <summary>
    /// The impeachment button is visible only while IsZongZhu is true, so it is re-evaluated
    /// whenever positions may have changed.
    /// </summary>
    private void SetDissoveBtnState()
    {
        //帮主
        m_ImpeachmentBtn.gameObject.SetActive(IsZongZhu());
    }

    //帮派成员
    private void SendMemberListMsg()
    {
        // The reply arrives as Event_GetAllGuildMems and is handled by ShowGuildMemsReslut.
        Shark.CG_GetAllGuildMembersData getAction = new Shark.CG_GetAllGuildMembersData();
        getAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(getAction);
    }

    //审批列表发送
    private void SendApplyListMsg()
    {
        //申请成员获取
        Shark.CG_GetGuildProposers getAction = new Shark.CG_GetGuildProposers();
        getAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(getAction);
    }

    //自动通过设置显示
    private void SetAutoPass()
    {
        // The permission row is looked up by the player's current position in the guild.
        // GetPermissionList(1) controls both whether the toggle is visible and whether its Sprite
        // checkmark is updated from CurGuild.IsAutoAccept.
        long playerId = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        int playerPosition = GameManager.gameManager.GuildManager.GetPositionInGuild(playerId);
        Shark.FB_GuildPermission dbGuildPermission = FB_GuildPermissionProvider.Instance.GetDataById(playerPosition);
        m_ApplyChoice.gameObject.SetActive(dbGuildPermission.GetPermissionList(1));
        if (dbGuildPermission.GetPermissionList(1))
        {
            m_ApplyChoice.transform.Find("Sprite").gameObject.SetActive(GameManager.gameManager.GuildManager.CurGuild.IsAutoAccept);
        }
    }

    //发送大事件同步
    private void SendGuildEventListMsg()
    {
        //获取帮派大事点
        Shark.CG_GetGuildAnnouncement getAction = new Shark.CG_GetGuildAnnouncement();
        getAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(getAction);
    }



    //点击队伍管理，弹出效果展示
    public void OnClickTeamManageBtn()
    {
        // Index 3 matches none of the three top buttons in SetBtnState, so all of them show as
        // unselected.
        SetBtnState(3);
    }

    //右箭头
    public void OnClickToRightArrow()
    {
        // Walks every row object currently under the grid and shows the right-hand columns in
        // place of the name and job icon, then swaps the titles to match.
        for (int i = 0; i < m_MemGridTr.childCount; i++)
        {
            Transform child = m_MemGridTr.GetChild(i);
            child.Find("LeftNames").gameObject.SetActive(false);
            child.Find("jobIcon").gameObject.SetActive(false);
            child.Find("RightNames").gameObject.SetActive(true);
        }
        ShowMembersTitle(false);
    }

    //左箭头
    public void OnClickBackLeftArrow()
    {
        // Reverses OnClickToRightArrow. RefreshMemberDetails uses the left title's visibility to
        // tell which layout is active.
        for (int i = 0; i < m_MemGridTr.childCount; i++)
        {
            Transform child = m_MemGridTr.GetChild(i);
            child.Find("LeftNames").gameObject.SetActive(true);
            child.Find("jobIcon").gameObject.SetActive(true);
            child.Find("RightNames").gameObject.SetActive(false);
        }
        ShowMembersTitle(true);
    }

    void ShowMembersTitle(bool showLeft)
    {
        // Exactly one of the two titles is visible at a time.
        m_LeftTitle.gameObject.SetActive(showLeft);
        m_RightTitle.gameObject.SetActive(!showLeft);
    }



    //帮派成员
    private void OnRenderWrapContentGuildMem(GameObject gameObj, int idx)
    {
        //----------------------------------------处理点击效果
        if (mGuildAllMems.Count > 0)
        {
            // The index is written into the row's Idx label and read back for the ClickBG
            // comparison, so a row is compared using the index it was last rendered for.
            gameObj.transform.Find("Idx").GetComponent<UILabel>().text = idx.ToString();

            if (mLastClickedIdx == int.Parse(gameObj.transform.Find("Idx").GetComponent<UILabel>().text))
            {
                gameObj.transform.Find("ClickBG").gameObject.SetActive(true);
            }

            // idx must be below mGuildAllMems.Count, which RefreshGuildMember passed to the helper
            // as the amount. Naming the row after CharGuid lets ShowChangePositionReulst find it
            // with m_MemGridTr.Find. Rows at even indexes get one background state and rows at odd
            // indexes the other.
            Shark.SMDGuildMember guildMem = mGuildAllMems[idx];
            gameObj.name = mGuildAllMems[idx].CharGuid.ToString();
            var pItem = CheckAndAddComp<GuildMemberItem>(gameObj, true);
            pItem.SetGuildListItem(guildMem);
            pItem.SetBgState(idx % 2 == 0);
        }
    }

    /// <summary>
    /// GuildManager first sorts its member container by sortType. The list is then copied
    /// back-to-front when isDownSort is true and front-to-back otherwise: a sorted container A, B,
    /// C gives C, B, A for the down order and A, B, C otherwise.
    /// </summary>
    private void GetGuildMem()
    {
        mGuildAllMems.Clear();
        GameManager.gameManager.GuildManager.SortGuildMemberByType(sortType);
        if (isDownSort)
        {
            for (int i = GameManager.gameManager.GuildManager.m_GuildContainerForMem.GuildMembers.Count - 1; i >= 0; i--)
            {
                mGuildAllMems.Add(GameManager.gameManager.GuildManager.m_GuildContainerForMem.GuildMembers[i]);
            }
        }
        else
        {
            for (int i = 0; i < GameManager.gameManager.GuildManager.m_GuildContainerForMem.GuildMembers.Count; i++)
            {
                mGuildAllMems.Add(GameManager.gameManager.GuildManager.m_GuildContainerForMem.GuildMembers[i]);
            }
        }
    }

    /// <summary>
    /// Applies the same ordering rule as GetGuildMem to the search results, through the container's
    /// SortGuildMemberByType overload. The copy is assigned back to SearchList, so the search
    /// renderer reads the ordered result.
    /// </summary>
    private void GetSearchMem()
    {
        List<Shark.SMDGuildMember> tempList = new List<Shark.SMDGuildMember>();
        GameManager.gameManager.GuildManager.GuildContainerForMem.SortGuildMemberByType(sortType, SearchList);
        if (isDownSort)
        {
            for (int i = SearchList.Count - 1; i >= 0; i--)
            {
                tempList.Add(SearchList[i]);
            }
        }
        else
        {
            for (int i = 0; i < SearchList.Count; i++)
            {
                tempList.Add(SearchList[i]);
            }
        }
        SearchList = tempList;
    }

    //帮派成员人数刷新
    public void RefreshGuildMember(bool resetPosition = true)
    {
        // The panel's clip offset and position are saved before anything is rebuilt, because
        // ResetPosition below moves them. UpdatePos puts them back when resetPosition is false.
        offset = m_MemScrollView.GetComponent<UIPanel>().clipOffset;
        pos = m_MemScrollView.transform.localPosition;
        int amount = 0;
        // The count given to Refresh must match the list the current renderer indexes: SearchList
        // while searching, mGuildAllMems otherwise.
        if (isSearching)
        {
            GetSearchMem();//排序  
            amount = SearchList.Count;
        }
        else
        {
            GetGuildMem();
            amount = mGuildAllMems.Count;
        }

        m_FriendWrapContentHelper.ResetScroll();
        m_FriendWrapContentHelper.Refresh(amount);
        m_FriendWrapContentHelper.SetRestrictWithinPanel(true);
        m_MemScrollView.ResetPosition();
        // With resetPosition false the view returns to where it was. The old selection icon is
        // cleared first, because after re-sorting the reused row objects may show different
        // members.
        if (resetPosition == false)
        {
            if (mLastClickedGuildMem != null)
            {
                mLastClickedGuildMem.transform.Find("SelectIcon").gameObject.SetActive(false);//取消点击选中效果
            }
            AddAndProcessCoroutine(UpdatePos());
        }
    }

    /// <summary>
    /// SpringPanel animates toward the saved position with strength 1000. After the frame ends, the
    /// saved clip offset and position are written directly, so the final values match what
    /// RefreshGuildMember captured.
    /// </summary>
    IEnumerator UpdatePos()
    {
        SpringPanel.Begin(m_MemScrollView.gameObject, pos, 1000);
        yield return new WaitForEndOfFrame();
        m_MemScrollView.GetComponent<UIPanel>().clipOffset = offset;
        m_MemScrollView.transform.localPosition = pos;
    }
    /// <summary>
    /// On success, the grid moves from its parking spot to y 186, and a new helper with the member
    /// renderer replaces any search renderer. An open search is closed by swapping the back and
    /// search buttons. The list is then drawn by a simulated click on the eighth child of the left
    /// title, so sorting and the first refresh both go through OnclickSortBtn. If sortType already
    /// equals that header, the click flips the direction instead.
    /// </summary>
    private void ShowGuildMemsReslut(int result)
    {
        if (result == (int)GuildMemConst.GetGuildMems.SUCESS)
        {
            m_MemGridTr.localPosition = new Vector3(0, 186, 0);
            m_FriendWrapContentHelper = UIWrapContentHelper.Create(m_FriendWrapContent);
            m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentGuildMem;
            m_FriendWrapContentHelper.SetNoStopSpring(true);
            if (m_BackBtn.gameObject.activeSelf == true)
            {
                m_BackBtn.gameObject.SetActive(false);
                m_SearchGuildMemberBtn.SetActive(true);
            }
            Transform mTitle = m_LeftTitle.transform;
            OnclickSortBtn(mTitle.GetChild(7).gameObject);
        }
        else if (result == (int)GuildMemConst.GetGuildMems.NoPermission)
            MessageTipManager.ShowTips(3203);
    }

    /// <summary>
    /// Returns the permission table's name for a position, or logs an error and returns null when
    /// no row exists. Positions 4 and 5 get a prefix built from two dictionary strings around
    /// groupId: position 5 with groupId 2 yields string 1663089, then "2", then string 1663090,
    /// then the table name. ShowChangePositionReulst always passes groupId 0.
    /// </summary>
    private string GetPositionName(int position, int groupId)
    {
        string strPosition = null;
        var dbGuildPermission = FB_GuildPermissionProvider.Instance.GetDataById(position);//从数据表中获取职位名称
        if (dbGuildPermission == null)
        {
            LogModule.ErrorLog("未找到，職位是否正確");
            return null;
        }
        else
        {
            strPosition = dbGuildPermission.Name;
        }
        if (position == 5 || position == 4)//如果是堂主
        {
            strPosition = StrDictionary.GetClientDictionaryString(1663089) + groupId + StrDictionary.GetClientDictionaryString(1663090) + strPosition;//堂主名字
        }
        return strPosition;
    }

    /// <summary>
    /// The realm row is chosen by bigLevel cast to eBigLevel. When no row exists, an error is
    /// logged and null is returned.
    /// </summary>
    private string GetRealmName(int bigLevel, int smallLevel)
    {
        string strRealmName = null;
        var dbRealmAdvanced = RealmData.GetAdvancedDataByLevel((Shark.eBigLevel)bigLevel);//从数据表中获取境界
        if (dbRealmAdvanced != null)
        {
            strRealmName = dbRealmAdvanced.Name;
        }
        else
        {
            LogModule.ErrorLog("未能成功獲取境界名字");
        }
        return strRealmName;
    }

    /// <summary>
    /// When nothing matched, the grid is replaced by the explain label showing text 2060001.
    /// Otherwise a new helper with OnRenderWrapContentFriend2 is created so that rows read from
    /// SearchList, and the scroll view is reset to its start.
    /// </summary>
    private void ShowSearchGuildMembers()
    {
        m_BackBtn.gameObject.SetActive(true);
        m_SearchGuildMemberBtn.SetActive(false);
        if (SearchList.Count == 0)
        {
            m_NoneGUildExplainLabel.text = StrDictionary.GetClientDictionaryString(2060001);//内容
            m_NoneGUildExplain.gameObject.SetActive(true);
            m_MemGrid.gameObject.SetActive(false);
        }
        else
        {
            ShowMembersTitle(true);
            m_NoneGUildExplain.gameObject.SetActive(false);
            m_MemGrid.gameObject.SetActive(true);
            m_FriendWrapContentHelper = UIWrapContentHelper.Create(m_FriendWrapContent);
            m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentFriend2;
            m_FriendWrapContentHelper.SetNoStopSpring(true);
            m_FriendWrapContentHelper.ResetScroll();
            m_FriendWrapContentHelper.Refresh(SearchList.Count);
            m_FriendWrapContentHelper.SetRestrictWithinPanel(true);
            m_MemGridTr.parent.GetComponent<UIScrollView>().ResetPosition();
        }

    }

    /// <summary>
    /// Mirror of OnRenderWrapContentGuildMem that reads SearchList instead; idx must be below the
    /// SearchList.Count passed to Refresh.
    /// </summary>
    private void OnRenderWrapContentFriend2(GameObject gameObj, int idx)
    {
        //----------------------------------------处理点击效果
        if (SearchList.Count > 0)
        {
            gameObj.transform.Find("Idx").GetComponent<UILabel>().text = idx.ToString();

            if (mLastClickedIdx == int.Parse(gameObj.transform.Find("Idx").GetComponent<UILabel>().text))
            {
                gameObj.transform.Find("ClickBG").gameObject.SetActive(true);
            }
            Shark.SMDGuildMember guildMem = SearchList[idx];
            gameObj.name = SearchList[idx].CharGuid.ToString();
            var pItem = CheckAndAddComp<GuildMemberItem>(gameObj, true);
            pItem.SetGuildListItem(guildMem);
            pItem.SetBgState(idx % 2 == 0);
        } 
    }

    //申请成员
    private void ShowGuildProposersResult(int result)
    {
        // Replies that arrive while another tab is showing are ignored, so applicant rows are
        // rebuilt only while visible, and the scroll position is kept.
        if (m_ApplyList.gameObject.activeSelf && result == (int)GuildMemConst.GetProposers.SUCESS)
        {
            RefreshGuildProposers(false);
        }
    }

    /// <summary>
    /// Existing rows are first hidden into itemRoot01. One row per proposer is then produced
    /// through LoadApplyPrefeb, in list order. An empty list leaves every row hidden and shows the
    /// explain label with text 2060002. Passing resetPosition false keeps the scroll position after
    /// a single accept or refuse.
    /// </summary>
    private void RefreshGuildProposers(bool resetPosition = true)
    {
        if (m_ApplyGrid.transform.childCount != 0)
        {
            NGUITools.HideChildren(m_ApplyGrid, itemRoot01, 0);
        }
        List<Shark.SMDGuildProposer> proposers = GameManager.gameManager.GuildManager.GetGuildProposer();
        if (proposers.Count != 0)
        {
            m_NoneGUildExplain.SetActive(false);
            for (int i = 0; i < proposers.Count; i++)
            {
                LoadApplyPrefeb(proposers[i], i);
            }
            m_ApplyGrid.transform.GetComponent<UIGrid>().Reposition();
            if (resetPosition)
            {
                m_ApplyGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            }
        }
        else
        {
            m_NoneGUildExplainLabel.text = StrDictionary.GetClientDictionaryString(2060002);//内容
            m_NoneGUildExplain.SetActive(true);
        }
    }

    private void ShowClearProposersResult(int result)
    {
        // Each branch only shows a tip; success does not redraw the applicant list here.
        if (result == (int)GuildMemConst.ClearProposers.SUCESS)
        {
            MessageTipManager.ShowTips(3200);
        }
        if (result == (int)GuildMemConst.ClearProposers.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (result == (int)GuildMemConst.ClearProposers.GuildNotFound)
        {
            MessageTipManager.ShowTips(3205);
        }
        if (result == (int)GuildMemConst.ClearProposers.FANPAI)
        {
            MessageTipManager.ShowTips(3212);
        }
    }

    //帮派大事件
    private void ShowGuildAnnouncementResult(int result)
    {
        // Entries are built from the last index to the first, but each keeps its own index as j,
        // so the stripe pattern follows the list index rather than the build order.
        if (result == (int)GuildMemConst.GetAnnouncement.SUCESS)
        {
            List<Shark.SMDGuildAnnouncement> proposers = GameManager.gameManager.GuildManager.GetGuildAnnouncement();
            if (proposers.Count != 0)
            {
                if (m_ActivityGrid.transform.childCount != 0)
                {
                    NGUITools.HideChildren(m_ActivityGrid, itemRoot02, 0);
                }
                m_NoneGUildExplain.SetActive(false);
                for (int i = proposers.Count - 1; i >= 0; i--)
                {
                    LoadActivityPrefeb(proposers[i], i);
                }
                m_ActivityGrid.GetComponent<UIGrid>().Reposition();
            }
            else
            {
                m_NoneGUildExplainLabel.text = StrDictionary.GetClientDictionaryString(2060003);//内容
                m_NoneGUildExplain.SetActive(true);
            }
        }
        else if (result == (int)GuildMemConst.GetAnnouncement.NoPermission)
            MessageTipManager.ShowTips(3203);
    }

    //加载申请列表的预制体
    void LoadApplyPrefeb(Shark.SMDGuildProposer proposers, int j)
    {
        // The row comes from NGUITools.GetChild with itemRoot01, the same holder
        // RefreshGuildProposers hides old rows into. It is named after CharGuid so the Ok and
        // Refuse handlers can read the id back from it.
        GameObject apply = NGUITools.GetChild(m_ApplyGrid, itemRoot01, m_ApplyUnit);
        apply.name = proposers.CharGuid.ToString();
        apply.transform.Find("Names/jobIcon").GetComponent<UISprite>().spriteName = GuildChooseTabUI.GetMenPaiIconName((int)proposers.MenPai, true);
        apply.transform.Find("Names/Name").GetComponent<UILabel>().text = proposers.CharName;
        CheckAndAddComp<GuildApplyItem>(apply, true);
        // Realm sprite names always use two digits: RealmBigLevel 7 gives "JJ07", and 12 gives
        // "JJ12".
        if (proposers.RealmBigLevel < 10)
        {
            apply.transform.Find("Names/RealmIcon").GetComponent<UISprite>().spriteName = "JJ0" + proposers.RealmBigLevel;
        }
        else
        {
            apply.transform.Find("Names/RealmIcon").GetComponent<UISprite>().spriteName = "JJ" + proposers.RealmBigLevel;
        }
        apply.transform.Find("Names/Level").GetComponent<UILabel>().text = Utils.GetLvlString(proposers.CharLevel);
        // MenPai and ChangeJobLevel are added together into a single key for GetMenPaiName.
        apply.transform.Find("Names/MenPai").GetComponent<UILabel>().text = GuildManager.GetMenPaiName(proposers.MenPai + proposers.ChangeJobLevel);
        // The id is shown as uppercase hexadecimal, so a CharGuid of 255 displays as FF.
        apply.transform.Find("Names/ID").GetComponent<UILabel>().text = string.Format("{0:X}", proposers.CharGuid);

        // Plain assignment replaces any handler a reused row already had, so repeated rebuilds do
        // not stack click handlers.
        UIEventListener.Get(apply.transform.Find("Names/Ok").gameObject).onClick = OnClickApplyOkBtn;
        UIEventListener.Get(apply.transform.Find("Names/Refuse").gameObject).onClick = OnClickApplyRefuseBtn;

        // Even j shows DefaultBG and odd j hides it, giving alternating stripes: j 0 shown, j 1
        // hidden, j 2 shown.
        if (j % 2 != 0)
        {
            apply.transform.Find("DefaultBG").gameObject.SetActive(false);
        }
        else
        {
            apply.transform.Find("DefaultBG").gameObject.SetActive(true);
        }

        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(apply.transform.Find("Names/DaWanKaIcon").GetComponent<UISprite>(), proposers.QQData);
    }

    //加载大事件列表的预制体
    void LoadActivityPrefeb(Shark.SMDGuildAnnouncement proposers, int j)
    {
        GameObject activity = NGUITools.GetChild(m_ActivityGrid, itemRoot02, m_ActivityDetails);
        // Time is read as DateTime ticks and displayed as a date only, without the time of day.
        System.DateTime dTime = new System.DateTime(proposers.Time);
        activity.transform.Find("Time").GetComponent<UILabel>().text = dTime.ToString("yyyy-MM-dd");

        int eventType = proposers.EventType;
        // Each event type picks a dictionary format and fills it with the names the entry carries.
        // Demotion passes MemberNameTwo before MemberNameOne, the reverse of Promotion.
        switch (eventType)
        {
            case (int)GuildMemConst.GuildEventId.AddMember://加入帮派
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620002, new object[] { proposers.MemberNameOne });
                break;
            case (int)GuildMemConst.GuildEventId.LeaveGuild://离开帮派
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620003, new object[] { proposers.MemberNameOne });
                break;
            case (int)GuildMemConst.GuildEventId.Promotion://升职
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620004, new object[] { proposers.MemberNameOne, proposers.MemberNameTwo });
                break;
            case (int)GuildMemConst.GuildEventId.Demotion://降职
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620005, new object[] { proposers.MemberNameTwo, proposers.MemberNameOne });
                break;
            case (int)GuildMemConst.GuildEventId.Expel://除名
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620006, new object[] { proposers.MemberNameOne, proposers.MemberNameTwo, proposers.Reason });
                break;
            case (int)GuildMemConst.GuildEventId.Disband://解散
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620007, new object[] { proposers.MemberNameOne });
                break;
            case (int)GuildMemConst.GuildEventId.ZhaoCai://招财
                // Content is shown unchanged, prefixed with an NGUI color tag.
                activity.transform.Find("Detail").GetComponent<UILabel>().text = "[46A9CE]" + proposers.Content;
                break;
            case (int)GuildMemConst.GuildEventId.AutoAccept://设置免审批
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620008, new object[] { proposers.MemberNameOne });
                break;
            case (int)GuildMemConst.GuildEventId.ItemExchange://设置领取金刚石
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2020167, new object[] { proposers.Content });
                break;
            case (int)GuildMemConst.GuildEventId.AchEvent://升级功能后的成就
                // Content holds an item quality number that indexes ColorManager.ItemQualityColor.
                // The first name is wrapped in that color and closed with NGUI's [-] tag.
                // int.Parse throws if Content is not numeric.
                int itemQuality = int.Parse(proposers.Content);
                string itemColor = ColorManager.ItemQualityColor[itemQuality];
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620009, new object[] { itemColor + proposers.MemberNameOne + "[-]", proposers.MemberNameTwo });
                break;
            case (int)GuildMemConst.GuildEventId.AreaAch://帮派领地成就
                activity.transform.Find("Detail").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1620010, new object[] { proposers.MemberNameOne, proposers.MemberNameTwo });
                break;
        }

        // Same stripe rule as the applicant rows, keyed on the entry's own index.
        if (j % 2 != 0)
        {
            activity.transform.Find("DefaultBG").gameObject.SetActive(false);
        }
        else
        {
            activity.transform.Find("DefaultBG").gameObject.SetActive(true);
        }
    }

    //设置点击gameobjecy
    private void SetClickedMemberGameobject(GameObject curClickedMember)
    {
        // Clicking the row that is already selected changes nothing. A different row clears the
        // previous row's SelectIcon and is then stored.
        if (curClickedMember != mLastClickedGuildMem)
        {
            if (mLastClickedGuildMem != null)
            {
                mLastClickedGuildMem.transform.Find("SelectIcon").gameObject.SetActive(false);
            }
            mLastClickedGuildMem = curClickedMember;
        }
    }

    //同意入帮按钮
    void ShowApplyOkBtnReulst(int resultType)
    {
        // Success rebuilds the remaining applicants and keeps the scroll position; every other
        // listed result only shows a tip.
        if (resultType == (int)GuildMemConst.AddToGuild.SUCESS)
        {
            //剩余人数刷新
            RefreshGuildProposers(false);
        }
        if (resultType == (int)GuildMemConst.AddToGuild.GuildMemberFull)
        {
            MessageTipManager.ShowTips(3240);
        }
        if (resultType == (int)GuildMemConst.AddToGuild.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.AddToGuild.ActivityAlreadyAdded)
        {
            MessageTipManager.ShowTips(3206);
        }
        if (resultType == (int)GuildMemConst.AddToGuild.GuildNotFound)
        {
            MessageTipManager.ShowTips(3205);
        }
        if (resultType == (int)GuildMemConst.AddToGuild.FANPAI)
        {
            MessageTipManager.ShowTips(3212);
        }
    }

    void SetApplyMemberRed(bool show)
    {
        // Besides toggling the red dot, the proposer list is requested again; the reply redraws
        // rows only if the applicant panel is open.
        if (GameManager.Instance.PlayerDataPool.GuildPosition < 3)//帮主副帮主以下
        {
            mMemberApplyWarningRedPoint.gameObject.SetActive(show);
            SendApplyListMsg();
        }
    }

    //拒绝入帮按钮
    void ShowApplyRefuseBtnReulst(int resultType)
    {
        // Follows the same pattern as ShowApplyOkBtnReulst, for refusals.
        if (resultType == (int)GuildMemConst.RefuseToGuild.Sucess)
        {
            RefreshGuildProposers(false);
        }
        if (resultType == (int)GuildMemConst.RefuseToGuild.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.RefuseToGuild.GuildNotFound)
        {
            MessageTipManager.ShowTips(3205);
        }
    }

    //职位升降
    void ShowChangePositionReulst(int resultType, int changePosition, long downPlayerId)
    {
        // On success, the selected row's Position label is updated straight away. When
        // downPlayerId is non-zero, the row named after that id is also set to the name of
        // position 6, if that row is among the current row objects. The impeachment button is then
        // re-evaluated, and the list is re-sorted with the scroll position kept.
        if (resultType == (int)GuildMemConst.ChanageGuildJob.SUCESS)
        {
            if (mLastClickedGuildMem != null)
            {
                //左列表修改职位名称
                MessageTipManager.ShowTips(3200);
                mLastClickedGuildMem.transform.Find("LeftNames/Position").GetComponent<UILabel>().text = GetPositionName(changePosition, 0);
                if (downPlayerId != 0)//降职员工的职位设置成普通成员
                {
                    Transform downPosition = m_MemGridTr.Find(downPlayerId.ToString() + "/LeftNames/Position");
                    if (downPosition != null)
                    {
                        downPosition.GetComponent<UILabel>().text = GetPositionName(6, 0);
                    }
                }
            }
            SetDissoveBtnState();
            RefreshGuildMember(false);
        }
        if (resultType == (int)GuildMemConst.ChanageGuildJob.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.ChanageGuildJob.ActivityNoFind)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (resultType == (int)GuildMemConst.ChanageGuildJob.GuildNotFound)
        {
            MessageTipManager.ShowTips(3205);
        }
        //480250 龙王不可担任此职
        if (resultType == 68)
        {
            MessageTipManager.ShowTips(3235);
        }
    }

    //除名 删除
    void ShowDeleteGuildMemberReulst(int resultType)
    {
        // Success re-sorts and redraws the member list without moving the scroll view.
        if (resultType == (int)GuildMemConst.ExpelMember.SUCESS)
        {
            RefreshGuildMember(false);
        }
        if (resultType == (int)GuildMemConst.ExpelMember.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.ExpelMember.ActivityNoFind)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (resultType == (int)GuildMemConst.ExpelMember.GuildNotFound)
        {
            MessageTipManager.ShowTips(3205);
        }
        if (resultType == (int)GuildMemConst.ExpelMember.NotExistExpelMember)
        {
            MessageTipManager.ShowTips(3234);
        }
        //480205 该帮派应战中，不能解散
        if (resultType == (int)ResultType.GUILD_PVE_DISBAND)
        {
            MessageTipManager.ShowTips(1623002);
        }
    }

    //发送退帮消息
    void SendLevelGuildMsg()
    {
        // Sent both from the normal leave confirmation and from the box ChiefLeaveGuildResult
        // opens.
        Shark.CG_QuitGuild levelAction = new Shark.CG_QuitGuild();
        levelAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(levelAction);
    }
    //发送宗主转移消息
    void SendChiefLevelGuildMsg()
    {
        // The reply arrives as Event_ChiefQuitGuild. ChiefLeaveGuildResult handles it and only
        // then offers the actual leave request.
        Shark.CG_GetGuildInheritor levelAction = new Shark.CG_GetGuildInheritor();
        levelAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(levelAction);
    }
    //判断是否宗主
    bool IsZongZhu()
    {
        // Looks up the main player's position by GUID and returns true only for position 1.
        bool isZZ = false;
        long playerId = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        if (GameManager.gameManager.GuildManager.GetPositionInGuild(playerId) == 1)
        {
            isZZ = true;
        }
        return isZZ;
    }
    //发送解散帮派消息
    void SendDissolveMsg()
    {
        // Sent only from the confirmation box that OnClickDissolveBtn opens.
        Shark.CG_DisbandGuild dissolveAction = new Shark.CG_DisbandGuild();
        dissolveAction.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(dissolveAction);
    }

    //左右列表事件
    private void SetGuildSortTypeEvent()
    {
        // Besides the member list's "Title/0" header, every child of both title bars is bound.
        // Each child's name must therefore parse as an int matching a GuildSortType value, or
        // OnclickSortBtn throws when it is clicked.
        UIEventListener.Get(m_MemberList.transform.Find("Title/0").gameObject).onClick = OnclickSortBtnSound;

        Transform tLeft = m_LeftTitle.transform;
        for (int i = 0; i < tLeft.childCount; i++)
        {
            UIEventListener.Get(tLeft.GetChild(i).gameObject).onClick = OnclickSortBtnSound;
        }
        Transform tRight = m_RightTitle.transform;
        for (int i = 0; i < tRight.childCount; i++)
        {
            UIEventListener.Get(tRight.GetChild(i).gameObject).onClick = OnclickSortBtnSound;
        }
    }

    private void ShowGuildListCall(bool mSync, object[] mPram)
    {
        // Fires Event_ShowGuildList without reading mSync or mPram.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildList);
    }

    //退帮
    private void LeaveGuildResult(int resultType)
    {
        // On success, the tip is shown and UI 100 is closed.
        if (resultType == (int)GuildMemConst.LeaveGuild.SUCESS)
        {
            MessageTipManager.ShowTips(3200);
            UIManager.CloseUI(100);
        }
        if (resultType == (int)GuildMemConst.LeaveGuild.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.LeaveGuild.GuildNotFound)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (resultType == (int)GuildMemConst.LeaveGuild.NoInBattling)
        {
            MessageTipManager.ShowTips(3298);
        }
        //480203 帮派大比战中不能退帮
        if (resultType == (int)ResultType.GUILD_PVE_NO_QUIT)
        {
            MessageTipManager.ShowTips(1623001);
        }
    }

    //宗主退帮
    private void ChiefLeaveGuildResult(int resultType, string name)
    {
        // On success, a confirmation box uses dictionary string 3251 filled with the returned
        // name, and choosing OK sends the ordinary leave request through SendLevelGuildMsg.
        if (resultType == (int)GuildMemConst.ChiefQuitGuild.SUCESS)
        {
            string cancelInfo = StrDictionary.GetClientDictionaryString(3250);//取消
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(3251, new object[] { name }), cancelInfo, SendLevelGuildMsg);
        }
        if (resultType == (int)GuildMemConst.ChiefQuitGuild.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.ChiefQuitGuild.ActivityNoFind)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (resultType == (int)GuildMemConst.ChiefQuitGuild.GuildNotFound)
        {
            MessageTipManager.ShowTips(3205);
        }
        if (resultType == (int)GuildMemConst.ChiefQuitGuild.NotExistHINER)
        {
            MessageTipManager.ShowTips(3252);
        }
    }

    //解散
    private void ShowDisbandGuildResult(int resultType)
    {
        // On success, Event_CloseGuild is fired after the tip.
        if (resultType == (int)GuildMemConst.DisbandGuild.SUCESS)
        {
            MessageTipManager.ShowTips(2003179);
            CEventManager.Instance.FireEvent(EEventType.Event_CloseGuild);
        }
        if (resultType == (int)GuildMemConst.DisbandGuild.NOPERMISSION)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.DisbandGuild.ACTIVITYNOTFIND)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (resultType == (int)GuildMemConst.DisbandGuild.GUILDNOTFIND)
        {
            MessageTipManager.ShowTips(3205);
        }
        //480204 帮派大比战中不能解散
        if (resultType == (int)ResultType.GUILD_PVE_NO_DISBAND)
        {
            MessageTipManager.ShowTips(1623003);
        }
    }

    //设置自动通过
    private void ShowAutoAcceptGuildResult(int resultType)
    {
        // Only success sets mAutoSet back to true and redraws the checkmark from
        // CurGuild.IsAutoAccept; the other results show tips and leave mAutoSet as it is.
        if (resultType == (int)GuildMemConst.SetAutoAccept.SUCESS)
        {
            m_ApplyChoice.transform.Find("Sprite").gameObject.SetActive(GameManager.gameManager.GuildManager.CurGuild.IsAutoAccept);
            mAutoSet = true;
        }
        if (resultType == (int)GuildMemConst.SetAutoAccept.NoPermission)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (resultType == (int)GuildMemConst.SetAutoAccept.ActivityNoFind)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (resultType == (int)GuildMemConst.SetAutoAccept.ActivityAlreadyAdded)
        {
            MessageTipManager.ShowTips(3205);
        }
    }


}
