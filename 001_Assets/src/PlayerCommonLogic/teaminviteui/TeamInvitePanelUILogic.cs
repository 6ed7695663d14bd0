/*
 * Shows a team-invite panel with three tabs: friends, players in the same scene, and guild
 * members. Each tab keeps a cached list of SameSceneUserInfo with its own expiry time. Clicking a
 * tab calls ShowInviteList, which clears the rows, rebuilds the cache once it has expired, and
 * draws it through UpdateUserList. Friend and guild lists are built at once from their managers.
 * The same-scene list is requested from TeamManager and arrives later through the
 * Event_GetSameSceneUserInfo handler. Each row is named after its index in m_CurList, which is how
 * OnInviteBtnClick finds the player to invite.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

public class TeamInvitePanelUILogic : ComponentBase
{
    private GameObject UserInfo;

    private UIGrid UserList;

    private UIScrollView ScrollView;

    private UIButton[] BtnList;

    private GameObject DianFengLevelPrefab;

    /// <summary>
    /// Seconds a rebuilt list stays cached. ShowInviteList empties a tab's list once Time.time
    /// passes the expiry stored for it.
    /// </summary>
    private float RefreshTime = 5.0f;

    public enum TeamInviteListType : Int32
    {
        Invalid = 0,
        Friend,
        SameScene,
        Guild,
    }

    /// <summary>
    /// One list per tab, created in Awake for Friend, SameScene and Guild only. Invalid has no
    /// entry, so ShowInviteList returns early for it.
    /// </summary>
    private Dictionary<TeamInviteListType, List<SameSceneUserInfo>> m_UserInfoDic = new Dictionary<TeamInviteListType, List<SameSceneUserInfo>>();

    /// <summary>
    /// Expiry time per tab. It is seeded at -1, below any Time.time, so the first ShowInviteList
    /// for each tab always clears and rebuilds.
    /// </summary>
    private Dictionary<TeamInviteListType, float> m_UserInfoTime = new Dictionary<TeamInviteListType, float>();

    /// <summary>
    /// Tab currently displayed. OnGetSameSceneUserInfo redraws only when this is SameScene.
    /// </summary>
    private TeamInviteListType InviteType = TeamInviteListType.Invalid;

    private FriendManager FriendManager { get { return GameManager.gameManager.FriendManager; } }

    private GuildManager GuildManager { get { return GameManager.gameManager.GuildManager; } }

    private TeamManager TeamManager { get { return GameManager.gameManager.TeamManager; } }

    /// <summary>
    /// List that UpdateUserList last drew. Row names are indexes into it, so it must stay in step
    /// with the visible rows.
    /// </summary>
    private List<SameSceneUserInfo> m_CurList = null;

    public override void Awake()
    {
        InitAttr();
        m_UserInfoDic.Clear();
        m_UserInfoTime.Clear();
        // The loop covers the enum values from Friend to Guild inclusive, so a tab added after
        // Guild would need this bound changed.
        for (int i = (int)TeamInviteListType.Friend; i <= (int)TeamInviteListType.Guild; ++i)
        {
            m_UserInfoDic.Add((TeamInviteListType)i, new List<SameSceneUserInfo>());
            m_UserInfoTime.Add((TeamInviteListType)i, -1);
        }

        // Called directly here so the same-scene result handler is registered as soon as the panel
        // wakes.
        OnEnable();
    }

    private void InitAttr()
    {
        // Object slots 0 to 3 hold the row template, the grid, the scroll view and the level
        // prefab. Button slots 0 to 2 are the tabs, and slot 3 closes the panel.
        AttributeList list = GetAttrList();

        UserInfo = list.m_lstGameObj[0];
        UserList = list.m_lstGameObj[1].GetComponent<UIGrid>();
        ScrollView = list.m_lstGameObj[2].GetComponent<UIScrollView>();
        DianFengLevelPrefab = list.m_lstGameObj[3];

        BtnList = new UIButton[3];
        BtnList[0] = list.m_lstUIButton[0];
        BtnList[1] = list.m_lstUIButton[1];
        BtnList[2] = list.m_lstUIButton[2];
        for (int i = 0; i < BtnList.Length; ++i)
        {
            // Each tab passes its own GameObject, so OnLeftBtnClick can tell which tab was
            // pressed.
            BtnList[i].onClick.Add(new EventDelegate(OnLeftBtnClick, BtnList[i].gameObject));
        }

        list.m_lstUIButton[3].onClick.Add(new EventDelegate(OnCloseButtonClick));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<SameSceneUserInfo>>(EEventType.Event_GetSameSceneUserInfo, OnGetSameSceneUserInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<SameSceneUserInfo>>(EEventType.Event_GetSameSceneUserInfo, OnGetSameSceneUserInfo);
    }

    public override void OnDestroy()
    {
        OnDisable();

        UserInfo = null;
        UserList = null;
        ScrollView = null;
        BtnList = null;
        DianFengLevelPrefab = null;

        m_UserInfoDic = null;
        m_UserInfoTime = null;
        m_CurList = null;
    }

    public void OnLeftBtnClick(GameObject go)
    {
        // All tabs are re-enabled first. The pressed tab is then disabled and its label
        // recoloured, so exactly one tab looks selected.
        ClearAllButton();

        int index = 0;
        for (int i = 0; i < BtnList.Length; ++i)
        {
            if (go == BtnList[i].gameObject)
            {
                BtnList[i].isEnabled = false;
                Transform child = go.transform.Find("Label");
                if (child != null)
                {
                    var label = child.GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.color = Utils.GetColorByString("2d303c");
                    }
                }

                index = i;
            }
        }

        // Button position picks the list: 0 is Friend, 1 is SameScene, anything else is Guild. If
        // go matches no button, index stays 0 and the friend list is shown.
        if (index == 0)
        {
            ShowInviteList(TeamInviteListType.Friend);
        }
        else if (index == 1)
        {
            ShowInviteList(TeamInviteListType.SameScene);
        }
        else
        {
            ShowInviteList(TeamInviteListType.Guild);
        }
    }

    public void Init()
    {
        UIAnimationUtil.AddPopUIAnimation(1, gameObject);

        // The panel always opens on the first tab, the friend list.
        OnLeftBtnClick(BtnList[0].gameObject);
    }

    private void ClearAllButton()
    {
        for (int i = 0; i < BtnList.Length; ++i)
        {
            BtnList[i].isEnabled = true;
            Transform child = BtnList[i].transform.Find("Label");
            if (child != null)
            {
                var label = child.GetComponent<UILabel>();
                if (label != null)
                {
                    label.color = Utils.GetColorByString("B8D7FF");
                }
            }
        }
    }

    public void ShowInviteList(TeamInviteListType type)
    {
        // Rows are hidden before any early return, so a tab that cannot be shown is left empty
        // rather than showing the previous tab's rows.
        ClearRightPanle();
        InviteType = type;

        List<SameSceneUserInfo> list = null;
        if(!m_UserInfoDic.TryGetValue(type, out list))
        {
            return;
        }

        if (list == null)
        {
            return;
        }

        // While the main player is in another world, only the same-scene tab gets filled. Friend
        // and guild tabs stay blank.
        if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.IsInOtherWorld)
        {
            if (type != TeamInviteListType.SameScene)
            {
                return;
            }
        }

        // Example: shown at Time.time 12 with expiry 10, the expiry becomes 17 and the list is
        // emptied. Shown again at 15, the cached list is reused.
        if (m_UserInfoTime[type] < Time.time)
        {
            m_UserInfoTime[type] = Time.time + RefreshTime;
            list.Clear();
        }

        // An empty list is refilled even before it expires, so a tab with no results is rebuilt on
        // every visit.
        if (list.Count <= 0)
        {
            switch (type)
            {
                case TeamInviteListType.Friend:
                    list.AddRange(GetFriendList());
                    break;
                case TeamInviteListType.SameScene:
                    // The result comes back through OnGetSameSceneUserInfo, so nothing is drawn
                    // here.
                    TeamManager.RequestSameSceneUserList();
                    return;
                case TeamInviteListType.Guild:
                    list.AddRange(GetGuildList());
                    break;
            }

        }

        UpdateUserList(list);
    }

    public void OnInviteBtnClick(GameObject go)
    {
        Int32 index;
        // The row's name is its index in m_CurList, as set by UpdateUserList.
        bool ret = Int32.TryParse(go.name, out index);
        if (ret == false)
            return;

        if (index < 0 || index >= m_CurList.Count)
            return;

        TeamManager.RequestInvitePlayer(m_CurList[index].Guid, m_CurList[index].Name, -1);

        // Re-parenting makes the row the last child of the grid before it is hidden. The remaining
        // rows then close up when the grid repositions.
        go.transform.parent = null;
        go.transform.parent = UserList.transform;
        go.SetActive(false);

        UserList.Reposition();
    }

    public void OnCloseBtnClick()
    {
        // The close animation runs first, and OnClose deactivates the panel when it ends.
        UIAnimationUtil.CommonCloseUI(gameObject, new EventDelegate.Callback(OnClose));
    }

    private void OnClose()
    {
        gameObject.SetActive(false);
    }

    public void OnCloseButtonClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        OnCloseBtnClick();
    }

    private void UpdateUserList(List<SameSceneUserInfo> list)
    {
        m_CurList = list;
        Int32 nListCount = 0;
        UISprite sprite = null;
        // Grid child i is reused for entry i. A new row is instantiated from the UserInfo template
        // only when the grid has fewer children than the list.
        for (int i = 0; i < m_CurList.Count; ++i)
        {
            SameSceneUserInfo info = m_CurList[i];
            GameObject child = null;
            if (i < UserList.transform.childCount)
            {
                child = UserList.transform.GetChild(i).gameObject;
            }

            Transform tf = null;
            if (child == null)
            {
                child = GameObject.Instantiate(UserInfo) as GameObject;
                child.transform.parent = UserList.transform;
                child.transform.localPosition = Vector3.zero;
                child.transform.localRotation = Quaternion.identity;
                child.transform.localScale = Vector3.one;

                tf = child.transform.Find("InviteBtn");      //按钮
                if (tf != null)
                {
                    // The click listener is attached only when a row is created, and it passes the
                    // row itself so OnInviteBtnClick can read its name.
                    tf.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnInviteBtnClick, child));
                }
            }

            child.SetActive(true);
            // Reused rows are renamed every time, so a name always matches the row's current index
            // in m_CurList.
            child.name = i.ToString();
            nListCount++;

            tf = child.transform.Find("HeadInfo");        //头像
            if (tf != null)
            {
                sprite = tf.GetComponent<UISprite>();
                GameManager.Instance.SetHeadIcon(sprite, info.MenPai, info.Sex);
            }

            tf = child.transform.Find("Name");            //名字
            if (tf != null)
            {
                UIManager.SetLabel(tf.GetComponent<UILabel>(), info.Name);
            }

            tf = child.transform.Find("Level");           //等级
            if (tf != null)
            {
                GameObject levelGo = null;
                // The level display is instantiated once under Level and then reused on later
                // draws.
                if (tf.childCount <= 0)
                {
                    levelGo = GameObject.Instantiate(DianFengLevelPrefab, tf) as GameObject;
                }
                else
                {
                    levelGo = tf.GetChild(0).gameObject;
                }
                DianFengLevelLogic level = CheckAndAddComp<DianFengLevelLogic>(levelGo);
                if (level != null)
                {
                    level.SetLevel((Int32)info.Level);
                }
            }

            tf = child.transform.Find("Realm");
            if (tf != null)
            {
                sprite = tf.GetComponent<UISprite>();
                UIManager.SetSprite(sprite, UITool.GetJingJieSprite(info.Realm));
            }

            tf = child.transform.Find("MenPai");
            if (tf != null)
            {
                sprite = tf.GetComponent<UISprite>();
                UIManager.SetSprite(sprite, Utils.GetTeamMemPaiSprite(info.MenPai));
            }
        }

        // Hides leftover rows from a longer earlier list. For example, 8 rows shown before and 5
        // entries now leaves rows 5 to 7 hidden.
        for (Int32 i = nListCount; i < UserList.transform.childCount; i++)
            UserList.transform.GetChild(i).gameObject.SetActive(false);

        UserList.Reposition();
        // The scroll view is reset after the grid is laid out, so the view starts at the top of
        // the new list.
        ScrollView.ResetPosition();
    }

    private void ClearRightPanle()
    {
        // Rows are only deactivated, not destroyed, so UpdateUserList can reuse them.
        for (int i = 0; i < UserList.transform.childCount; ++i)
        {
            UserList.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void OnGetSameSceneUserInfo(List<SameSceneUserInfo> list)
    {
        //检查在同场景的玩家是不否在队伍中
        //如果队伍中有这个玩家，则移除列表
        for (int i = list.Count - 1; i >= 0; i--)
        {
            // Players already in the team are removed. The loop walks backward so RemoveAt does
            // not skip the element that shifts into the removed slot.
            TeamMemberUnit mem = TeamManager.GetMemberByGuid(list[i].Guid);
            if (mem != null)
            {
                list.RemoveAt(i);
            }
        }

        List<SameSceneUserInfo> tmpList = null;
        if (!m_UserInfoDic.TryGetValue(TeamInviteListType.SameScene, out tmpList))
        {
            return;
        }

        // The incoming entries are copied into the cached SameScene list. The expiry is then
        // restarted, so reopening the tab within RefreshTime reuses them.
        tmpList.Clear();
        tmpList.AddRange(list);

        m_UserInfoTime[TeamInviteListType.SameScene] = Time.time + RefreshTime;

        // Data for a tab that is not on screen is cached but left unsorted and undrawn.
        if (InviteType != TeamInviteListType.SameScene)
        {
            return;
        }

        SortSameSceneUserList(tmpList);

        UpdateUserList(tmpList);
    }

    //获取好友列表
    private List<SameSceneUserInfo> GetFriendList()
    {
        // Walks all friends, skipping offline ones and team members, and stops once 30 entries are
        // collected. Each entry is inserted before the first lower-level entry. For example,
        // levels 50, 70, 60 build [50], then [70,50], then [70,60,50]. Equal levels keep the order
        // they were met in.
        Dictionary<Int64, FriendUnit>.Enumerator etr = GameManager.gameManager.FriendManager.FriendDict.GetEnumerator();
        List<SameSceneUserInfo> tempList = new List<SameSceneUserInfo>();
        while (etr.MoveNext())
        {
            if (!etr.Current.Value.IsOnline)
            {
                continue;
            }

            if (tempList.Count >= 30)
            {
                break;
            }

            TeamMemberUnit mem = TeamManager.GetMemberByGuid(etr.Current.Key);
            if(mem != null)
            {
                continue;
            }

            SameSceneUserInfo info = new SameSceneUserInfo();
            FriendUnit unit = etr.Current.Value;
            info.Guid = etr.Current.Key;
            info.Name = unit.Name;
            info.Level = unit.Level;
            info.MenPai = unit.Menpai;
            info.Realm = unit.RealmLvl;
            info.Sex = unit.Sex;
            info.Occupation = -1;           //排序等级从高到低

            bool isAdd = false;
            for (int i = 0; i < tempList.Count; ++i)
            {
                if (tempList[i].Level < info.Level)
                {
                    tempList.Insert(i, info);
                    isAdd = true;
                    break;
                }
            }

            if (!isAdd)
            {
                tempList.Add(info);
            }
            
        }

        // The dictionary enumerator is a struct, and it is disposed here explicitly.
        etr.Dispose();
        return tempList;
    }

    //获取工会列表
    private List<SameSceneUserInfo> GetGuildList()
    {
        // Returns an empty list when the player's GuildId is negative. Otherwise it collects
        // online guild members other than the main player and current team members, up to 30. They
        // are placed in descending level order by the same insertion used for friends.
        List<SameSceneUserInfo> tempList = new List<SameSceneUserInfo>();
        if (GameManager.gameManager.PlayerDataPool.GuildId < 0)
        {
            return tempList;
        }

        Dictionary<Int64, SMDGuildMember>.Enumerator etr = GameManager.gameManager.GuildManager.GuildContainerForMem.GuildMemberDict.GetEnumerator();
        while (etr.MoveNext())
        {
            if (!etr.Current.Value.IsOnline)
            {
                continue;
            }

            if (etr.Current.Value.CharGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                continue;
            }

            TeamMemberUnit mem = TeamManager.GetMemberByGuid(etr.Current.Value.CharGuid);
            if (mem != null)
            {
                continue;
            }

            if (tempList.Count >= 30)
            {
                break;
            }

            SameSceneUserInfo info = new SameSceneUserInfo();
            SMDGuildMember unit = etr.Current.Value;
            info.Guid = etr.Current.Key;
            info.Name = unit.CharName;
            info.Level = unit.CharLevel;
            info.MenPai = unit.MenPai;
            info.Realm = unit.RealmBigLevel;
            info.Sex = unit.Sex;
            info.Occupation = -1;           //排下等级从高到低

            bool isAdd = false;
            for (int i = 0; i < tempList.Count; ++i)
            {
                if (tempList[i].Level < info.Level)
                {
                    tempList.Insert(i, info);
                    isAdd = true;
                    break;
                }
            }

            if (!isAdd)
            {
                tempList.Add(info);
            }
            
        }

        etr.Dispose();
        return tempList;
    }

    /// <summary>
    /// In-place exchange sort into descending level: position i is swapped with any later,
    /// higher-level entry. For example, [40,60,50] becomes [60,40,50], then [60,50,40]. Entries of
    /// equal level may change order.
    /// </summary>
    private void SortSameSceneUserList(List<SameSceneUserInfo> list)
    {
        for(int i=0;i < list.Count;++i)
        {
            for(int j=i+1;j<list.Count;++j)
            {
                if(list[i].Level < list[j].Level)
                {
                    SameSceneUserInfo temp = list[i];
                    list[i] = list[j];
                    list[j] = temp;
                }
            }
        }
    }
}
