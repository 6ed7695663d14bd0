/*
 * Drives a guild group panel with three parts: a wrap-content list of group members, a list of
 * applicants to a group, and warning sprites for groups 1 to 10 in a left column. Awake builds the
 * wrap helper and registers the server-result handlers, and OnDisable and OnDestroy unregister
 * them. Those handlers turn result codes into tips or switch between the member and applicant
 * views. Member data goes from GuildManager into mGuildAllMems and then mGroupMemberDatas, and
 * RefreshGroupMember passes its count to the helper, which renders each row. The clicked group id
 * and the selected member row are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using Shark;
using GameUtils;
using UnityEngine;

public class GuildTeamPanel : ComponentBase
{
    public GameObject m_Grid;
    public GameObject m_LeftGroup;
    public GameObject m_LeaveTeamBtn;
    public GameObject m_ApplyGroupBtn;
    public GameObject m_MemberList;
    public GameObject m_ApplyList;
    public GameObject m_GroupMem;
    public GameObject m_ApplyMem;
    public GameObject m_ApplyGroupGrid;
    public GameObject m_GuildMemberUnit;
    public UILabel m_OnlineCountNum;
    public GameObject GroupApplyBtnRedPoint;
    public GameObject m_allMember;

    private Dictionary<long, GuildMemberUnit> GuildDict;

    private long mCurClickedGroupMemId = -1;
    /// <summary>
    /// Wrap-content index of the selected member row, where -1 means none. A repeated click on the
    /// same index is ignored, and rendering reselects the row with this index.
    /// </summary>
    private int mLastClickedIdx = -1;
    private SMDGuildGroup mMemberData = new SMDGuildGroup();
    /// <summary>
    /// Data source of the wrap list: RefreshGroupMember uses its Count, and each rendered row reads
    /// its entry by index. AllStartToShow makes this the same list object as mGuildAllMems.
    /// </summary>
    private List<SMDGuildMember> mGroupMemberDatas = new List<SMDGuildMember>();
    private List<SMDGuildMember> mGuildAllMems = new List<SMDGuildMember>();
    public UICustomWrapContent m_FriendWrapContent;
    private UIWrapContentHelper m_FriendWrapContentHelper;
    private static GameObject mLastClickedGuild = null;
    /// <summary>
    /// Static, so the group chosen in one panel instance is seen by all instances.
    /// OnClickMemberList treats only values above 0 as a real group.
    /// </summary>
    private static int mClickedGroupId = -1;

    public static int ClickedGroupId
    {
        get { return mClickedGroupId; }
        set { mClickedGroupId = value; }
    }

    /// <summary>
    /// True while the member view is shown. OnClickMemberList returns early when it is set, and a
    /// successful proposer-list reply clears it.
    /// </summary>
    private bool mShowMemberList;
    private GameObject m_LastClickedApplyMem;
    /// <summary>
    /// Guid of the clicked applicant row, parsed from the row name, where -1 means none. Agree and
    /// refuse reject -1 with a tip, and a 0 reply to refuse or clear resets it.
    /// </summary>
    private long m_ClickedApplyMemGuid = -1;
    /// <summary>
    /// Set by IsOwnGroup and read by the leave and agree/refuse permission checks, so IsOwnGroup
    /// must run after mClickedGroupId changes.
    /// </summary>
    private bool isOwnGroup;

    private GameObject mLastClickGroupBtn = null;

    //谁曾经被点击过
    private static GameObject mLastClickedGuildTeamMem;

    /// <summary>
    /// Wires the render callback before anything can refresh the list. It then runs Start and
    /// OnEnable directly, so the grid is placed and the events are registered as soon as the
    /// component wakes.
    /// </summary>
    public override void Awake()
    {
        m_FriendWrapContentHelper = UIWrapContentHelper.Create(m_FriendWrapContent);
        m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentGroupMem;
        Start();
        OnEnable();
    }

    private bool HaveExGroupClicked = false;
    private long ExClickGroupOfMemberGuid = 0;
    private int ExGroupClickedNum = -2;

    /// <summary>
    /// Each registration here has a matching UnRegisterEvent in OnDisable with the same event type
    /// and generic arguments, so change the two lists together.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ApplyPlayerGuildGroup, ShowApplyGroupReslut);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetGroupProposersList, ShowGetGroupProposersListReslut);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RefuseJionGroup, ShowRefuseJionGroupReslut);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ClearGroupProposer, ShowClearGroupApplyReslut);
        CEventManager.Instance.RegisterEvent<bool, List<int>>(EEventType.Event_ChangeGuildGroupRed, SetGroupRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuildRefreshForMemberAndTeam, RefreshTeamDetails);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject, SetClickedMemberGameobject);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ApplyPlayerGuildGroup, ShowApplyGroupReslut);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetGroupProposersList, ShowGetGroupProposersListReslut);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RefuseJionGroup, ShowRefuseJionGroupReslut);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ClearGroupProposer, ShowClearGroupApplyReslut);
        CEventManager.Instance.UnRegisterEvent<bool, List<int>>(EEventType.Event_ChangeGuildGroupRed, SetGroupRed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuildRefreshForMemberAndTeam, RefreshTeamDetails);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject, SetClickedMemberGameobject);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void Start()
    {
        m_Grid.transform.localPosition = new Vector3(-84f, 10000, 0f);
    }

    private void RefreshTeamDetails()
    {
        SendMemberListMsg();
    }

    private void SendMemberListMsg()
    {
        CG_GetAllGuildMembersData cGGetAllGuildMembersData = new CG_GetAllGuildMembersData();
        cGGetAllGuildMembersData.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        NetworkSystem.Instance.SendMessage(cGGetAllGuildMembersData);
    }

    /// <summary>
    /// Linear search through mGroupMemberDatas. It returns 0 when the guid is at index 0, when it
    /// is absent and when the list is empty, so callers cannot tell these cases apart.
    /// </summary>
    private int GetIndexIngroupByGuid(long playerGuid)
    {
        int idx = 0;
        for (int i = 0; i < mGroupMemberDatas.Count; i++)
        {
            if (mGroupMemberDatas[i].CharGuid == playerGuid)
            {
                idx = i;
                break;
            }
        }
        return idx;
    }

    /// <summary>
    /// Scrolls a wrap grid so row nIndex shows, counting active children up to the first inactive
    /// one. Nothing moves when all rows fit or the target lies within the first panel height. When
    /// the rows after nIndex fill less than one panel height, the view springs to the end. Example
    /// with itemSize 100, height 400 and 10 rows: nIndex 8 leaves 200 below, so it springs to y 600
    /// plus clip softness; nIndex 5 leaves 500, so it jumps to y 500 with clip offset -500.
    /// </summary>
    public static void MoveScrollView(int nIndex, GameObject mGrid)
    {
        var grid = mGrid.transform;
        UIPanel pParent = grid.parent.GetComponent<UIPanel>();
        UIScrollView scrollview = grid.parent.GetComponent<UIScrollView>();
        UICustomWrapContent warp = grid.GetComponent<UICustomWrapContent>();

        int dislayCount = 0;
        for (int i = 0; i < grid.childCount; i++)
        {
            if (!grid.GetChild(i).gameObject.activeSelf)
                break;
            ++dislayCount;
        }

        if (dislayCount * warp.itemSize <= pParent.height)
            return;

        if (nIndex * warp.itemSize <= pParent.height)
            return;

        if ((dislayCount - nIndex) * warp.itemSize < pParent.height)
        {
            float y = dislayCount * warp.itemSize - pParent.height + pParent.clipSoftness.y;
            SpringPanel.Begin(scrollview.gameObject, new Vector3(0f, y, 0f), 1000f);
        }
        else
        {
            scrollview.transform.localPosition = new Vector3(0f, nIndex * warp.itemSize, 0f);
            pParent.clipOffset = new Vector2(0f, -nIndex * warp.itemSize);
        }
    }

    /// <summary>
    /// Matches a grid row whose name is the guid string, as assigned during rendering. When no row
    /// matches, the old selection stays.
    /// </summary>
    public void SetClickedMemberBg(long memberGuid)
    {
        Transform memberTransfrom = m_Grid.transform;
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            Transform curGridChild = memberTransfrom.GetChild(i);
            if (curGridChild.name == memberGuid.ToString())
            {
                if (mLastClickedGuildTeamMem != null)
                {
                    mLastClickedGuildTeamMem.transform.Find("SelectIcon").gameObject.SetActive(false);
                }
                curGridChild.transform.Find("SelectIcon").gameObject.SetActive(true);
                mLastClickedGuildTeamMem = curGridChild.gameObject;
                break;
            }
        }
    }

    /// <summary>
    /// Stores the guid only if it occurs in mGroupMemberDatas, and always records the index so
    /// rendering can reselect the row.
    /// </summary>
    private void OnClickGroupMemBtn(long guildid, int idx)
    {
        if (mLastClickedIdx == idx)
            return;
        for (int i = 0; i < mGroupMemberDatas.Count; i++)
        {
            if (mGroupMemberDatas[i].CharGuid == guildid)
            {
                mCurClickedGroupMemId = guildid;
            }
            else LogModule.ErrorLog("字典中未找到該公會");
        }
        mLastClickedIdx = idx;
    }

    public void OnClickGroupMemBtn()
    {

    }

    public void OnClickApplyMemBtn()
    {
    }

    /// <summary>
    /// Groups are the m_LeftGroup children named 1 to 10. Each must exist with a GroupWarningSprite
    /// child, because Find returns null otherwise.
    /// </summary>
    public void SetAllGroupRedPoint()
    {
        List<int> groupIdList = GameManager.gameManager.PlayerDataPool.GuildAlert.GroupList;
        for (int i = 1; i < 11; i++)
        {
            if (groupIdList.Contains(i))
            {
                m_LeftGroup.transform.Find(string.Format("{0}/GroupWarningSprite", i)).gameObject
                    .SetActive(true);
            }
            else
            {
                m_LeftGroup.transform.Find(string.Format("{0}/GroupWarningSprite", i)).gameObject
                    .SetActive(false);
            }
        }
    }

    private void SetAllMemCount()
    {
        m_LeftGroup.transform.Find("AllMember/Count").GetComponent<UILabel>().text = mGuildAllMems.Count.ToString();
    }

    /// <summary>
    /// Online members go in before offline ones, and their references are copied before both source
    /// lists are recycled to MyListPool. Once AllStartToShow has aliased mGroupMemberDatas to this
    /// list, the Clear here also empties the list being shown.
    /// </summary>
    private void GetGuildMem()
    {
        List<SMDGuildMember> onlineMems = GameManager.gameManager.GuildManager.GetOnlineGuildMem();
        List<SMDGuildMember> unOnlineMems = GameManager.gameManager.GuildManager.GetUnOnlineGuildMem();

        if (mGuildAllMems.Count != 0)
            mGuildAllMems.Clear();

        for (int i = 0; i < onlineMems.Count; i++)
        {
            mGuildAllMems.Add(onlineMems[i]);
        }
        for (int i = 0; i < unOnlineMems.Count; i++)
        {
            mGuildAllMems.Add(unOnlineMems[i]);
        }

        MyListPool<SMDGuildMember>.Recycle(onlineMems);
        MyListPool<SMDGuildMember>.Recycle(unOnlineMems);
    }

    /// <summary>
    /// The apply button needs a clicked group id above 0 and permission entry 8. The leave button
    /// depends on isOwnGroup through SetLeaveGroupPower.
    /// </summary>
    public void OnClickMemberList()
    {
        if (mShowMemberList) return;
        m_GroupMem.gameObject.SetActive(true);
        m_ApplyMem.gameObject.SetActive(false);
        SetBtnBG(true);
        m_ApplyGroupBtn.gameObject.SetActive((mClickedGroupId > 0) && SetGroupMemberApplyPower());
        m_LeaveTeamBtn.gameObject.SetActive(SetLeaveGroupPower());
        RefreshGroupMember();
        mShowMemberList = true;
    }

    private void SetBtnBG(bool show)
    {
        m_MemberList.transform.Find("SelectIcon").gameObject.SetActive(show);
        m_ApplyList.transform.Find("SelectIcon").gameObject.SetActive(!show);
    }

    /// <summary>
    /// Deselects the previous row only when a different row was clicked, then stores the new row in
    /// the shared static.
    /// </summary>
    private void SetClickedMemberGameobject(GameObject curClickedMember)
    {
        if (curClickedMember != mLastClickedGuildTeamMem && mLastClickedGuildTeamMem != null)
        {
            mLastClickedGuildTeamMem.transform.Find("SelectIcon").gameObject.SetActive(false);
        }
        mLastClickedGuildTeamMem = curClickedMember;
    }

    private void IsOwnGroup()
    {
        long guid = ObjManager.Instance.MainPlayer.GUID;
        SMDGuildMember myselfData = GameManager.gameManager.GuildManager.GetGuildMemberData(guid);
        if (mClickedGroupId == myselfData.GroupId)
        {
            isOwnGroup = true;
        }
        else
        {
            isOwnGroup = false;
        }
    }

    private bool SetGroupMemberApplyPower()
    {
        long myGuid = ObjManager.Instance.MainPlayer.GUID;
        int myPosition = GameManager.gameManager.GuildManager.GetPositionInGuild(myGuid);

        if (!FB_GuildPermissionProvider.Instance.GetDataById((int)myPosition).GetPermissionList(8))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns true only when the player's position has permission entry 11 and isOwnGroup is set.
    /// </summary>
    private bool SetLeaveGroupPower()
    {
        long myGuid = ObjManager.Instance.MainPlayer.GUID;
        int myPosition = GameManager.gameManager.GuildManager.GetPositionInGuild(myGuid);

        if (!FB_GuildPermissionProvider.Instance.GetDataById((int)myPosition).GetPermissionList(11))
        {
            return false;
        }

        int myGroup = GameManager.gameManager.GuildManager.GetGuildMemberData(myGuid).GroupId;

        if (!isOwnGroup)
        {
            return false;
        }


        return true;
    }


    /// <summary>
    /// Assigns the reference rather than a copy, so later changes to mGuildAllMems also appear in
    /// the member list.
    /// </summary>
    private void AllStartToShow()
    {
        mGroupMemberDatas = mGuildAllMems;
    }

    public void RefreshGroupMember()
    {
        m_FriendWrapContentHelper.ResetScroll();
        m_FriendWrapContentHelper.Refresh(mGroupMemberDatas.Count);
    }
    /// <summary>
    /// The index goes into the Idx label and is read back, so the selection check amounts to
    /// comparing mLastClickedIdx with idx. Renaming the row to the member guid is what
    /// SetClickedMemberBg searches for. GuildGroupMemberItem is added when the row lacks it.
    /// </summary>
    private void OnRenderWrapContentGroupMem(GameObject gameObj, int idx)
    {
        if (mGroupMemberDatas.Count > 0)
        {
            gameObj.transform.Find("Idx").GetComponent<UILabel>().text = idx.ToString();
            if (mLastClickedIdx == int.Parse(gameObj.transform.Find("Idx").GetComponent<UILabel>().text))
            {
                gameObj.transform.Find("SelectIcon").gameObject.SetActive(true);
            }
            SMDGuildMember data = mGroupMemberDatas[idx];
            gameObj.name = mGroupMemberDatas[idx].CharGuid.ToString();
            this.CheckAndAddComp<GuildGroupMemberItem>(gameObj).SetGuildGroupMemberItem(data);
        }
    }

    public void OnClickRefuseGroupBtn()
    {
        if (m_ClickedApplyMemGuid == -1)
        {
            MessageTipManager.ShowTips(3223);
            return;
        }
        if (!HavePowerCanRefuseOrAgree())
        {
            MessageTipManager.ShowTips(3205);
            return;
        }
    }

    /// <summary>
    /// Requires permission entry 10. With it, positions 1 and 2 pass for any group, position 4
    /// passes only when isOwnGroup is set, and every other position gets false.
    /// </summary>
    private bool HavePowerCanRefuseOrAgree()
    {
        long myGuid = ObjManager.Instance.MainPlayer.GUID;
        int myPosition = GameManager.gameManager.GuildManager.GetPositionInGuild(myGuid);
        if (FB_GuildPermissionProvider.Instance.GetDataById((int)myPosition).GetPermissionList(10))
        {
            if (myPosition == 1 || myPosition == 2)
            {
                return true;
            }
            if (myPosition == 4 && isOwnGroup)
            {
                return true;
            }
        }
        return false;
    }

    public void OnClickAgreeGroupBtn()
    {
        if (m_ClickedApplyMemGuid == -1)
        {
            MessageTipManager.ShowTips(3223);
            return;
        }
        if (!HavePowerCanRefuseOrAgree())
        {
            MessageTipManager.ShowTips(3205);
            return;
        }
    }

    /// <summary>
    /// Codes 0, 66 and 67 each show their own tip; any other code is ignored.
    /// </summary>
    private void ShowApplyGroupReslut(int result)
    {
        if (result == 0)
        {
            MessageTipManager.ShowTips(3200);
            return;
        }
        if (result == 66)
        {
            MessageTipManager.ShowTips(3212);
            return;
        }
        if (result == 67)
        {
            MessageTipManager.ShowTips(3210);
            return;
        }
        return;
    }

    /// <summary>
    /// Result 0 switches to the applicant view and clears mShowMemberList so OnClickMemberList can
    /// switch back.
    /// </summary>
    private void ShowGetGroupProposersListReslut(int result)
    {
        if (result == 0)
        {
            m_GroupMem.gameObject.SetActive(false);
            m_ApplyMem.gameObject.SetActive(true);
            SetBtnBG(false);
            mShowMemberList = false;
        }
        if (result == 65)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (result == 66)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (result == 59)
        {
            MessageTipManager.ShowTips(3205);
        }
    }


    /// <summary>
    /// The row's name and Idx label both hold the CharGuid. OnClikcApllyMember parses the name with
    /// Int64.Parse, so the name must stay numeric.
    /// </summary>
    private void LoadPrefeb(SMDGuildProposer guildMember)
    {
        GameObject item = NGUITools.AddChild(m_ApplyGroupGrid, m_GuildMemberUnit, false);
        item.name = guildMember.CharGuid.ToString();
        item.transform.Find("jobIcon").GetComponent<UISprite>().spriteName = GuildChooseTabUI.GetMenPaiIconName(guildMember.MenPai, true);
        item.transform.Find("Name").GetComponent<UILabel>().text = guildMember.CharName;
        item.transform.Find("Realm").GetComponent<UILabel>().text = GetRealmName(guildMember.RealmBigLevel, guildMember.RealmSmallLevel);
        item.transform.Find("Level").GetComponent<UILabel>().text = guildMember.CharLevel.ToString();
        item.transform.Find("MenPai").GetComponent<UILabel>().text = GuildManager.GetMenPaiName(guildMember.MenPai + guildMember.ChangeJobLevel);
        // Uses fixed position 6 with group 0; because 6 is neither 4 nor 5, no group prefix is
        // added.
        item.transform.Find("Position").GetComponent<UILabel>().text = GetPositionName(6, 0);
        item.transform.Find("Idx").GetComponent<UILabel>().text = guildMember.CharGuid.ToString();
        UIEventListener.Get(item).onClick = OnClikcApllyMember;
    }

    /// <summary>
    /// Hides the icon of the stored row, shows this row's icon and records its guid for agree and
    /// refuse.
    /// </summary>
    void OnClikcApllyMember(GameObject go)
    {
        if (go == m_LastClickedApplyMem)
            return;
        if (m_LastClickedApplyMem != null)
        {
            m_LastClickedApplyMem.transform.Find("SelectIcon").gameObject.SetActive(false);
        }
        go.transform.Find("SelectIcon").gameObject.SetActive(true);
        m_ClickedApplyMemGuid = Int64.Parse(go.name);
    }

    private string GetRealmName(int bigLevel, int smallLevel)
    {
        string resultStr = null;
        FB_AdvancedBase advanceData = RealmData.GetAdvancedDataByLevel((eBigLevel)bigLevel);
        if (advanceData != null)
            resultStr = advanceData.Name;
        else LogModule.ErrorLog("未能成功獲取境界名字");
        return resultStr;
    }

    /// <summary>
    /// Runs the same 1 to 10 sprite loop from the event's list. The apply red point changes only
    /// while m_ApplyList is active: it is on when the clicked group is listed and off otherwise.
    /// </summary>
    private void SetGroupRed(bool show, List<int> groups)
    {
        for (int i = 1; i < 11; i++)
        {
            if (groups.Contains(i))
            {
                m_LeftGroup.transform.Find(string.Format("{0}/GroupWarningSprite", i)).gameObject
                    .SetActive(true);
            }
            else
            {
                m_LeftGroup.transform.Find(string.Format("{0}/GroupWarningSprite", i)).gameObject
                    .SetActive(false);
            }
        }
        if (m_ApplyList.gameObject.activeSelf && groups.Contains(mClickedGroupId))
        {
            GroupApplyBtnRedPoint.gameObject.SetActive(true);
        }
        else if (m_ApplyList.gameObject.activeSelf)
        {
            GroupApplyBtnRedPoint.gameObject.SetActive(false);
        }
    }

    private void ShowRefuseJionGroupReslut(int result)
    {
        if (result == 0)
        {
            m_ClickedApplyMemGuid = -1;
        }
        if (result == 65)
        {
            MessageTipManager.ShowTips(3203);
        }
        if (result == 66)
        {
            MessageTipManager.ShowTips(3204);
        }
        if (result == 59)
        {
            MessageTipManager.ShowTips(3205);
        }
    }
    /// <summary>
    /// Resets the selection on 0 like the refuse reply, but here 59 maps to tip 3204 and 66 to tip
    /// 3205.
    /// </summary>
    private void ShowClearGroupApplyReslut(int result)
    {
        if (result == 0)
        {
            m_ClickedApplyMemGuid = -1;
        }
        if (result == 65)
        {
            MessageTipManager.ShowTips(3203);
            return;
        }
        if (result == 59)
        {
            MessageTipManager.ShowTips(3204);
            return;
        }
        if (result == 66)
        {
            MessageTipManager.ShowTips(3205);
            return;
        }
        return;
    }

    /// <summary>
    /// Returns null with a log when the id has no row. For positions 4 and 5 with group 3, the text
    /// is string 1663089, then 3, then string 1663090, then the name.
    /// </summary>
    private string GetPositionName(int position, int groupId)
    {
        string resultStr = null;
        FB_GuildPermission data = FB_GuildPermissionProvider.Instance.GetDataById(position);
        if (data == null)
        {
            LogModule.ErrorLog("未找到，職位是否正確");
            return resultStr;
        }
        else
        {
            resultStr = data.Name;
            if (position == 5 || position == 4)
            {
                resultStr = StrDictionary.GetClientDictionaryString(1663089) + groupId + StrDictionary.GetClientDictionaryString(1663090) + resultStr;
            }
        }
        return resultStr;
    }
}
