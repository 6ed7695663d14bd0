/*
 * Drives a team-finding panel with two lists: targets on the left, teams for the selected target
 * on the right. Awake fills the left list with a top-level item for id -1 and one item per
 * configured target the player's level allows; rows with a ClassID attach as children of that
 * parent. OnEnable subscribes to team-list, count and auto-match events. Arriving team lists are
 * cached per target with a timestamp and drawn by UpdateTeamList. Update re-enables the refresh
 * button after 5 seconds and re-requests match counts every 2 seconds. CurTargetId is the shared
 * selection read by the buttons, the count label and the auto-match markers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.LogicObj;
using GameDefine;
using GameProtocol;

public class TeamPlatformUILogic : ComponentBase
{
    private GameObject PlatformItemPrefab;
    private GameObject TeamItemPrefab;
    private UIScrollView PlatformItemScrollView;
    private UITable PlatformInfoList;
    private UIScrollView TeamInfoScrollView;
    private UIGrid TeamInfoList;
    private UILabel TargetLabel;
    private GameObject NoTeam;
    private UILabel NoTeamLabel;//申请创建队伍的描述
    private GameObject AutoMatchBtn;
    private GameObject CancleAutoMatchBtn;
    private UIButton RefreshBtn;
    private UILabel RefreshBtnLabel;
    private UILabel AutoMatchTeamCount;
    private GameObject DianFengLevelPrefab;
    private GameObject ListObj;//队伍信息Object

    /// <summary>
    /// Selected target id; -1 is the id of the top-level item Awake creates first, and
    /// UpdateAutoMatchBtn hides both auto-match buttons while it is -1. OnPanelEnable overwrites it
    /// with the manager's current auto-match target.
    /// </summary>
    private int CurTargetId = -1;

    /// <summary>
    /// Team lists cached per target id. The first arrival stores the received list itself; later
    /// arrivals replace its contents. UpdateTargetRequestTime drops an entry once it is older than
    /// RefreshDuration.
    /// </summary>
    private Dictionary<int, List<TeamInfo>> TeamInfoDic = new Dictionary<int, List<TeamInfo>>();
    /// <summary>
    /// Time.time at which each cached team list arrived, read by UpdateTargetRequestTime to decide
    /// staleness.
    /// </summary>
    private Dictionary<int, float> TeamInfoTimeDic = new Dictionary<int, float>();//队伍信息请求时间
    /// <summary>
    /// Holds only top-level items (no config row or ClassID 0); child targets live inside their
    /// parent item. Enumeration order of this dictionary is the vertical order used by
    /// OnInfoItemBtnCLick.
    /// </summary>
    private Dictionary<int, TeamPlatformItemUILogic> PlatformItemDic = new Dictionary<int, TeamPlatformItemUILogic>();
    /// <summary>
    /// Prefix placed before levels above 350 in the team level-limit text, e.g. a limit of 380
    /// shows as this prefix followed by 30.
    /// </summary>
    private string m_ChaoFan;
    //刷新按钮
    private float RefreshStartTime;
    private const float RefreshDuration = 5f;//刷新间隔时间

    //模拟人数请求
    private float GetCountStarTime;
    private const float GetCountDuration = 2f;

    //滚动区域偏移指定位置
    private const int OffsetY = 62;
    private const int ChildOffsetY = 58;
    private const int ScrollViewHeight = 450;

    /// <summary>
    /// Sprite names for member levels: the first for levels above 350, the second for the rest.
    /// </summary>
    private string DianFengLvl = "DianFengLvl_00";
    private string NormalLvl = "DianFengLvl_01";

    private TeamPlatformItemUILogic ButtonGo;

    private TeamManager TeamManager
    {
        get { return GameManager.gameManager.TeamManager; }
    }
    private Obj_MainPlayer vMainPlayer
    {
        get { return ObjManager.Instance.MainPlayer; }
    }

    public override void Awake()
    {
        // Must be read before any team row is built, since UpdateTeamList uses it for level-limit
        // text.
        m_ChaoFan = StrDictionary.GetClientDictionaryString(11450);
        InitAttr();
        // Built before the table rows so the -1 item comes first; with no config row for an id,
        // CreatePlatformItem treats it as a top-level item.
        CreatePlatformItem(-1);
        if (!Utils.IsInOtherWorld())
        {
            List<FB_TeamPlatform> lstTeamPlatform = FB_TeamPlatformProvider.Instance.ListData;
            for (int i = 0; i < lstTeamPlatform.Count; i++)
            {
                // Rows are handled in table order. A child whose parent was level-locked or not
                // yet created is silently dropped, because CreatePlatformItem only adds children
                // to an existing parent.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= FB_TeamPlatformProvider.Instance.GetDataById(lstTeamPlatform[i].ID).MinLevelLimit)
                {
                    CreatePlatformItem(lstTeamPlatform[i].ID);
                }
            }
        }
        // Init runs only after every AddChild call has been made, so each item is initialised with
        // its full child set.
        var iter = PlatformItemDic.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.Init();
        }
        iter.Dispose();
        PlatformInfoList.Reposition();
        // Called directly so event registration and the initial selection happen on creation as
        // well.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitAttr()
    {
        // Indices must match the order of objects, labels and buttons set up on the prefab's
        // AttributeList; a shorter list throws here.
        AttributeList attrList = this.gameObject.GetComponent<AttributeList>();
        PlatformItemPrefab = attrList.m_lstGameObj[0];
        TeamItemPrefab = attrList.m_lstGameObj[1];
        PlatformItemScrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
        PlatformInfoList = attrList.m_lstGameObj[3].GetComponent<UITable>();
        TeamInfoScrollView = attrList.m_lstGameObj[4].GetComponent<UIScrollView>();
        TeamInfoList = attrList.m_lstGameObj[5].GetComponent<UIGrid>();
        NoTeam = attrList.m_lstGameObj[6];
        AutoMatchBtn = attrList.m_lstGameObj[7];
        CancleAutoMatchBtn = attrList.m_lstGameObj[8];
        DianFengLevelPrefab = attrList.m_lstGameObj[9];
        ListObj = attrList.m_lstGameObj[10];

        TargetLabel = attrList.m_lstLabel[0];
        NoTeamLabel = attrList.m_lstLabel[1];
        RefreshBtnLabel = attrList.m_lstLabel[2];
        AutoMatchTeamCount = attrList.m_lstLabel[3];

        //添加按钮委托
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnAutoMatchBtnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCancleAutoMatchBtnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnCreateTeamBtnClick));
        RefreshBtn = attrList.m_lstUIButton[3];
        RefreshBtn.onClick.Add(new EventDelegate(OnRefreshBtnClick));
    }

    public override void OnEnable()
    {
        // Every registration is paired with an UnRegisterEvent in OnDisable, which OnDestroy also
        // calls.
        CEventManager.Instance.RegisterEvent<int, List<TeamInfo>>(EEventType.Event_GetTeamInfoList, GetTeamInfoList);
        CEventManager.Instance.RegisterEvent<int, int, int>(EEventType.Event_GetAutoMatchTeamCount, UpdateAutoMatchTeamCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateUserAutoMatch, OnAutoMatchTimeOutCancle);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetTeamPlayformTargetId, SetListPosition);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AutoFindTeam, AutoFindTean);
        OnPanelEnable();
        // Runs after OnPanelEnable has set CurTargetId to the auto-match target, so the list opens
        // on that target.
        SetListPosition(CurTargetId);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, List<TeamInfo>>(EEventType.Event_GetTeamInfoList, GetTeamInfoList);
        CEventManager.Instance.UnRegisterEvent<int, int, int>(EEventType.Event_GetAutoMatchTeamCount, UpdateAutoMatchTeamCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateUserAutoMatch, OnAutoMatchTimeOutCancle);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetTeamPlayformTargetId, SetListPosition);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AutoFindTeam, AutoFindTean);
    }

    public override void Update()
    {
        UpdateRefreshBtn();
        UpdateRequestAutoMatchCount();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// The clicked object or its parent carries the target id as its name, set in
    /// CreatePlatformItem. The clicked item's child list toggles and every other list collapses.
    /// Items are restacked 74 units apart, and items below an expanded list are pushed down by its
    /// height.
    /// </summary>
    public void OnInfoItemBtnCLick(GameObject go)
    {
        int nMenpai;
        if (!int.TryParse(go.transform.parent.name, out nMenpai))
        {
            if (!int.TryParse(go.name, out nMenpai))
            {
                return;
            }
        }
        TeamPlatformItemUILogic targetItemLogic;
        if (!PlatformItemDic.TryGetValue(nMenpai, out targetItemLogic))
        {
            return;
        }
        int nCount = 0;
        int nOffset = 74;
        UIPanel pan = PlatformItemScrollView.GetComponent<UIPanel>();//主攻方向滚动区域
        float childoffset = 0;
        var iter = PlatformItemDic.GetEnumerator();
        while (iter.MoveNext())
        {
            // Items above and including the clicked one use nCount*74 only; childoffset is set
            // after the clicked item is placed, so it shifts just the items below it.
            iter.Current.Value.transform.localPosition = new Vector3(0, -nCount * nOffset - childoffset, 0);
            nCount++;
            if (iter.Current.Value.Active && iter.Current.Key == nMenpai)
            {
                float ny = pan.transform.localPosition.y;
                float nHeight = pan.GetViewSize().y;
                // Example: clicked item is the third, so nTargetY = 222; with a 400 view height
                // the panel scrolls to -178 if its y is below that, or to 148 (222 - 74) if above
                // that, and otherwise stays.
                int nTargetY = nCount * nOffset;
                bool bActive = iter.Current.Value.ChildList.gameObject.activeSelf;
                if (iter.Current.Value.ChildList != null)//每个主攻方向子列表滚动区域
                {
                    iter.Current.Value.SetChildList(!bActive);
                    if (!bActive)
                    {
                        // Expanded height is cell height times child count, e.g. 3 children of 58
                        // give 174.
                        childoffset = iter.Current.Value.ChildList.GetComponent<UIGrid>().cellHeight * iter.Current.Value.ChildList.childCount;
                        iter.Current.Value.ChildList.localPosition = new Vector3(0, -nOffset, 0);
                    }
                }
                if (ny < nTargetY - nHeight)
                {
                    float nOffsetY = nTargetY - nHeight;
                    PlatformItemScrollView.transform.localPosition = new Vector3(0, nOffsetY, 0);
                    // In NGUI the panel transform and clipOffset move in opposite directions, so
                    // the content scrolls while staying in view.
                    PlatformItemScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -nOffsetY);
                }
                else if (ny > nTargetY - nOffset)
                {
                    int nOffsetY = nTargetY - nOffset;
                    PlatformItemScrollView.transform.localPosition = new Vector3(0, nOffsetY, 0);
                    PlatformItemScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -nOffsetY);
                }
            }
            else
            {
                iter.Current.Value.SetChildList(false);
            }
        }
        PlatformInfoList.Reposition();
    }

    /// <summary>
    /// The child button's name is the target id. Cached teams are reused only if they arrived
    /// within RefreshDuration; otherwise a request is sent and the reply is drawn through the
    /// Event_GetTeamInfoList handler.
    /// </summary>
    public void OnInfoItemChildBtnClick(GameObject go)
    {
        int nTargetId = -1;
        if (!int.TryParse(go.name, out nTargetId))
        {
            return;
        }
        var iter = PlatformItemDic.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.SetChildFalse();
        }
        iter.Dispose();
        CurTargetId = nTargetId;
        UpdateAutoMatchBtn();
        // Must run before the ContainsKey test so a stale entry is removed and a fresh request is
        // made.
        UpdateTargetRequestTime(CurTargetId);
        if (!TeamInfoDic.ContainsKey(CurTargetId))
        {
            TeamManager.RequestTeamInfoList(CurTargetId);
        }
        else
        {
            UpdateTeamList(TeamInfoDic[CurTargetId]);
        }

        UIManager.SetLabel(NoTeamLabel, StrDictionary.GetClientDictionaryString(2000002));
        FB_TeamPlatform platform = FB_TeamPlatformProvider.Instance.GetDataById(CurTargetId);
        if (platform != null)
        {
            UIManager.SetLabel(TargetLabel, platform.Name);
        }
        else
        {
            UIManager.SetLabel(TargetLabel, StrDictionary.GetClientDictionaryString(1672068));
        }
        PlatformInfoList.Reposition();
    }

    /// <summary>
    /// 申请加入队伍按钮
    /// </summary>
    public void OnApplyBtnClick(GameObject child)
    {
        // The button's parent is the team row, named with its TeamId by UpdateTeamList.
        GameObject go = child.transform.parent.gameObject;
        if (go == null)
        {
            return;
        }
        int nTeamId = -1;
        if (!int.TryParse(go.name, out nTeamId))
        {
            return;
        }
        // A player already in another team gets a confirmation box that joins by team id; clicking
        // one's own team does nothing.
        if (vMainPlayer.IsInTeam())
        {
            if (vMainPlayer.TeamId != nTeamId)
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1052), null, okClick: TeamManager.RequestJoinTeamByTeamId, okParam: nTeamId);
            }
            return;
        }
        TeamManager.RequestJoinTeam(nTeamId);
        Transform currTrans = go.transform.Find("ApplyBtn");
        if (currTrans != null)
        {
            UIButton btn = currTrans.GetComponent<UIButton>();
            if (btn != null)
            {
                // Disabled after one request; UpdateTeamList enables it again when the rows are
                // rebuilt.
                btn.isEnabled = false;
            }
            SetApplyBtn(currTrans, false);
        }
    }

    /// <summary>
    /// 创建队伍按钮
    /// </summary>
    public void OnCreateTeamBtnClick()
    {
        if (vMainPlayer.IsInTeam())
        {
            MessageTipManager.ShowTips(1090);
            return;
        }
        // Uses the current selection, which may be -1.
        TeamManager.RequestBuildTeam(CurTargetId);
    }

    /// <summary>
    /// 自动匹配队伍
    /// </summary>
    public void OnAutoMatchBtnClick()
    {
        if (vMainPlayer.IsInTeam())
        {
            MessageTipManager.ShowTips(1091);
            return;
        }
        // Ignores a repeat request for the target already being matched.
        if (TeamManager.UserAutoMatchTargetId == CurTargetId)//已在这个方向自动匹配
        {
            return;
        }
        TeamManager.RequestUserAutoMatch(CurTargetId);
    }

    /// <summary>
    /// 取消自动匹配队伍
    /// </summary>
    public void OnCancleAutoMatchBtnClick()
    {
        if (vMainPlayer.IsInTeam())//已经有队伍
        {
            return;
        }
        if (TeamManager.UserAutoMatchTargetId != CurTargetId)//没有这个方向自动匹配
        {
            return;
        }
        // Markers are cleared using the manager's id before OnUserCancleAutoMatch runs.
        SetAutoMatch(TeamManager.UserAutoMatchTargetId, false);
        vMainPlayer.OnUserCancleAutoMatch();
        UpdateAutoMatchBtn();
    }

    public void OnRefreshBtnClick()
    {
        // Always sends a request, even when a cached list exists; UpdateRefreshBtn unlocks the
        // button after RefreshDuration.
        TeamManager.RequestTeamInfoList(CurTargetId);
        RefreshStartTime = Time.time;
        RefreshBtn.isEnabled = false;
    }

    private void OnPanelEnable()
    {
        CurTargetId = TeamManager.UserAutoMatchTargetId;
        SetAutoMatch(CurTargetId, true);
        // Shows the count text with zeros until the first count reply arrives.
        UpdateAutoMatchTeamCount(CurTargetId, 0, 0);
        ListObj.SetActive(false);
    }

    private void CreatePlatformItem(int nTargetId)
    {
        // Targets rejected by the manager get no item, so their children are also dropped later.
        if (!TeamManager.CanAddTargetList(nTargetId))
        {
            return;
        }
        GameObject platformItemObj = null;
        FB_TeamPlatform platform = FB_TeamPlatformProvider.Instance.GetDataById(nTargetId);
        if (platform == null || platform.ClassID == 0)//无父目录
        {
            platformItemObj = GameObject.Instantiate(PlatformItemPrefab) as GameObject;
            if (platformItemObj == null)
            {
                return;
            }
            TeamPlatformItemUILogic comp = this.CheckAndAddComp<TeamPlatformItemUILogic>(platformItemObj, true);
            if (comp == null)
            {
                return;
            }
            if (!PlatformItemDic.ContainsKey(nTargetId))
            {
                // A duplicate id keeps its first item; the new object is still parented and
                // initialised.
                PlatformItemDic.Add(nTargetId, comp);
            }
            // The name is the target id; click handlers and SetListPosition find items by parsing
            // or matching this name.
            platformItemObj.name = nTargetId.ToString();
            Transform tran = platformItemObj.transform;
            tran.parent = PlatformInfoList.transform;
            tran.localPosition = Vector3.zero;
            tran.localRotation = Quaternion.identity;
            tran.localScale = Vector3.one;
            comp.Init(nTargetId, OnInfoItemBtnCLick, OnInfoItemChildBtnClick, StrDictionary.GetClientDictionaryString(1672069));
        }
        else
        {
            if (PlatformItemDic.ContainsKey(platform.ClassID))
            {
                PlatformItemDic[platform.ClassID].AddChild(nTargetId);
            }
        }
    }

    /// <summary>
    /// Sorts the given list in place, which also reorders the cached copy. Existing rows are reused
    /// by index and new ones instantiated as needed. At most 15 rows are filled, and leftover rows
    /// are hidden. Index 0 of each team's member lists is the leader.
    /// </summary>
    private void UpdateTeamList(List<TeamInfo> lstTeamInfo)
    {
        SortTeamInfo(lstTeamInfo);
        int nCount = 0;
        Transform child = null;
        Transform childChild = null;
        Transform childchildchild = null;
        UILabel compName = null;
        UISprite compSprite = null;
        for (int i = 0; i < lstTeamInfo.Count; i++)
        {
            TeamInfo tInfo = lstTeamInfo[i];
            GameObject teamItemObj = null;
            if (TeamInfoList.transform.childCount > nCount)
            {
                teamItemObj = TeamInfoList.transform.GetChild(nCount).gameObject;
                teamItemObj.SetActive(true);
            }
            if (teamItemObj == null)
            {
                teamItemObj = GameObject.Instantiate(TeamItemPrefab, TeamInfoList.transform) as GameObject;
            }
            // nCount is not advanced here, so the next team reuses this row, or the loop after the
            // for hides it.
            if (tInfo.MemPaiList.Count <= 0)
            {
                LogModule.ErrorLog($"TeamInfo MemPaiList Count is 0!");
                continue;
            }
            teamItemObj.name = tInfo.TeamId.ToString();
            child = teamItemObj.transform;
            //队长头像
            childChild = child.Find("HeadIcon");
            if (childChild != null)
            {
                compSprite = childChild.GetComponent<UISprite>();
                GameManager.Instance.SetHeadIcon(compSprite, tInfo.MemPaiList[0], tInfo.SexList[0]);
            }
            //队长名字
            childChild = child.Find("LeaderName");
            if (childChild != null)
            {
                compName = childChild.GetComponent<UILabel>();
                UIManager.SetLabel(compName, tInfo.LeaderName);
            }
            //队长境界
            childChild = child.Find("LeaderRealm");
            if (childChild != null)
            {
                compSprite = childChild.GetComponent<UISprite>();
                UIManager.SetSprite(compSprite, UITool.GetJingJieSprite(tInfo.LeaderRealm), null);
            }
            //队长门派
            childChild = child.Find("LeaderMenPai");
            if (childChild != null && tInfo.MemPaiList.Count > 0)
            {
                SetAllChild(childChild, false);
                childchildchild = childChild.Find(tInfo.MemPaiList[0].ToString());
                if (childchildchild != null)
                {
                    childchildchild.gameObject.SetActive(true);
                }
            }
            //队长等级
            childChild = child.Find("LeaderLevel");
            if (childChild != null)
            {
                int nLevel = tInfo.LevelList[0];
                GameObject levelobj = null;
                if (childChild.childCount <= 0)
                {
                    levelobj = GameObject.Instantiate(DianFengLevelPrefab, childChild) as GameObject;
                }
                else
                {
                    levelobj = childChild.GetChild(0).gameObject;
                }
                DianFengLevelLogic comp = this.CheckAndAddComp<DianFengLevelLogic>(levelobj, true);
                if (comp != null)
                {
                    comp.SetLevel(nLevel);
                }
            }
            //队长VIP
            childChild = child.Find("LeaderVIP");
            if (childChild != null)
            {
                compName = childChild.GetComponent<UILabel>();
                UIManager.SetLabel(compName, tInfo.LeaderVip.ToString());
            }
            //队伍目标
            childChild = child.Find("TargetName");
            if (childChild != null)
            {
                compName = childChild.GetComponent<UILabel>();
                string strLevelLimit = "";
                // Example: MinLimit 300 and MaxLimit 380 give "300" and m_ChaoFan + "30"; exactly
                // 350 stays "350". The whole range from 1 to the max player level uses a separate
                // single text.
                if (tInfo.MinLimit == 1 && tInfo.MaxLimit == MyTeamUILogic.GetPlayerMaxLevel())
                {
                    strLevelLimit = StrDictionary.GetClientDictionaryString(1672070);
                }
                else
                {
                    string strMinLevel = 350.ToString();
                    if (tInfo.MinLimit != 350)
                    {
                        strMinLevel = 350 > tInfo.MinLimit ? tInfo.MinLimit.ToString() : m_ChaoFan + (tInfo.MinLimit - 350);
                    }
                    string strMaxLevel = 350.ToString();
                    if (tInfo.MaxLimit != 350)
                    {
                        strMaxLevel = 350 > tInfo.MaxLimit ? tInfo.MaxLimit.ToString() : m_ChaoFan + (tInfo.MaxLimit - 350);
                    }
                    strLevelLimit = StrDictionary.GetClientDictionaryString(1672071, strMinLevel, strMaxLevel);
                }
                UIManager.SetLabel(compName, strLevelLimit);
            }

            //队伍成员
            childChild = child.Find("TeamMember");
            if (childChild != null)
            {
                for (int j = 0; j < childChild.childCount; j++)
                {
                    childchildchild = childChild.GetChild(j);
                    //门派
                    Transform childchildchildchild = childchildchild.Find("MenPai");
                    if (childchildchildchild != null)
                    {
                        // Slots past the member count show only the Empty marker.
                        bool bEmpty = j >= tInfo.MemPaiList.Count;
                        if (!bEmpty)
                        {
                            Transform menpaiChild = childchildchildchild.Find(tInfo.MemPaiList[j].ToString());
                            SetAllChild(childchildchildchild, false);
                            if (menpaiChild != null)
                            {
                                menpaiChild.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            SetAllChild(childchildchildchild, false);
                        }
                        Transform emptytrans = childchildchildchild.Find("Empty");
                        if (emptytrans != null)
                        {
                            emptytrans.gameObject.SetActive(bEmpty);
                        }
                    }
                    //等级
                    childchildchildchild = childchildchild.Find("Level");
                    if (childchildchildchild != null)
                    {
                        bool bShow = j < tInfo.LevelList.Count;
                        if (bShow)
                        {
                            int nLevel = tInfo.LevelList[j];
                            // Levels above 350 are shown minus 350 with the DianFengLvl sprite,
                            // e.g. 362 shows 12.
                            bool bDianFeng = nLevel > 350;
                            compName = childchildchildchild.GetComponent<UILabel>();
                            UIManager.SetLabel(compName, (bDianFeng ? (nLevel - 350) : nLevel).ToString());
                            Transform spriteTrans = childchildchildchild.Find("Sprite");
                            if (spriteTrans != null)
                            {
                                UIManager.SetSprite(spriteTrans.GetComponent<UISprite>(), bDianFeng ? DianFengLvl : NormalLvl, null);
                            }
                        }
                        childchildchildchild.gameObject.SetActive(bShow);
                    }
                }
            }
            //申请按钮
            childChild = child.Find("ApplyBtn");
            if (childChild != null)
            {
                UIButton btn = childChild.GetComponent<UIButton>();
                if (btn != null)
                {
                    // Clearing and assigning (not adding) keeps a reused row from collecting
                    // several handlers.
                    btn.onClick.Clear();
                    var uiEventListener = UIEventListener.Get(btn.gameObject);
                    uiEventListener.onClick = OnApplyBtnClick;//使用uiEventListener.onClick侦听点击
                    btn.isEnabled = true;
                }
                SetApplyBtn(childChild, true);
            }
            //大玩卡头像
            childChild = child.Find("DaWanKaIcon");
            if (childChild != null)
            {
                GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(childChild.GetComponent<UISprite>(), tInfo.QQData);
            }

            nCount++;
            if (nCount >= 15)
            {
                break;
            }
        }
        for (int j = nCount; j < TeamInfoList.transform.childCount; j++)
        {
            TeamInfoList.transform.GetChild(j).gameObject.SetActive(false);
        }
        // Uses the full list count, not the number of rows drawn.
        NoTeam.SetActive(lstTeamInfo.Count <= 0);
        TeamInfoList.Reposition();
        TeamInfoScrollView.ResetPosition();
    }

    private void SetAllChild(Transform t, bool bActive)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// 队伍排序 成员多的在前，等级高的在前
    /// </summary>
    private void SortTeamInfo(List<TeamInfo> teamList)
    {
        for (int i = 0; i < teamList.Count; i++)
        {
            for (int j = i + 1; j < teamList.Count; j++)
            {
                if (teamList[i].MemPaiList.Count < teamList[j].MemPaiList.Count || teamList[i].LevelList[0] < teamList[j].LevelList[0])
                {
                    TeamInfo temp = teamList[i];
                    teamList[i] = teamList[j];
                    teamList[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// 选中门派目标时，从GameManager领取列表数据
    /// </summary>  
    private void GetTeamInfoList(int nTargetId, List<TeamInfo> lstTeamInfo)
    {
        //更新记录
        if (TeamInfoDic.ContainsKey(nTargetId))
        {
            TeamInfoDic[nTargetId].Clear();
            TeamInfoDic[nTargetId].AddRange(lstTeamInfo);
        }
        else
        {
            TeamInfoDic.Add(nTargetId, lstTeamInfo);
        }
        //更新时间
        if (TeamInfoTimeDic.ContainsKey(nTargetId))
        {
            TeamInfoTimeDic[nTargetId] = Time.time;
        }
        else
        {
            TeamInfoTimeDic.Add(nTargetId, Time.time);
        }

        UpdateTeamList(lstTeamInfo);
    }

    private void UpdateAutoMatchTeamCount(int nTargetId, int nLeaderCount, int nUserCount)
    {
        // Count replies for a target other than the selection are ignored.
        if (CurTargetId != nTargetId)
        {
            return;
        }
        //                                                领队人数             玩家人数     
        string str = StrDictionary.GetClientDictionaryString(1036, nLeaderCount, nUserCount);
        UIManager.SetLabel(AutoMatchTeamCount, str);
    }

    /// <summary>
    /// 请求模拟人数
    /// </summary>
    private void RequestAutoMatchTeamCount(int nTargetId)
    {
        TeamManager.RequestPlatformCountInfo(nTargetId);
        GetCountStarTime = Time.time;
    }

    /// <summary>
    /// 自动更新模拟人数
    /// </summary>
    private void UpdateRequestAutoMatchCount()
    {
        // Polls every 2 seconds for the selection, including -1.
        if (Time.time - GetCountStarTime > GetCountDuration)
        {
            RequestAutoMatchTeamCount(CurTargetId);
        }
    }

    private void UpdateRefreshBtn()
    {
        if (RefreshBtn.isEnabled)
        {
            return;
        }
        if (Time.time - RefreshStartTime > RefreshDuration)
        {
            RefreshBtn.isEnabled = true;
            UIManager.SetLabel(RefreshBtnLabel, StrDictionary.GetClientDictionaryString(1672072));
            UIManager.SetLabelColor(RefreshBtnLabel, "[2D303Cff]");
            return;
        }
        // Whole seconds left, rounded up by the +1: 1.3 s after the click gives (int)3.7 + 1 = 4,
        // and 4.5 s gives 1.
        int nRemainTime = (int)(RefreshDuration - (Time.time - RefreshStartTime)) + 1;
        UIManager.SetLabel(RefreshBtnLabel, StrDictionary.GetClientDictionaryString(1672073, nRemainTime.ToString()));
        UIManager.SetLabelColor(RefreshBtnLabel, "[4f4f4fff]");
    }

    private void UpdateTargetRequestTime(int nTargetId)
    {
        // Cache and timestamp are removed together once the entry is older than RefreshDuration.
        if (TeamInfoTimeDic.ContainsKey(nTargetId) && TeamInfoTimeDic[nTargetId] + RefreshDuration < Time.time)
        {
            TeamInfoTimeDic.Remove(nTargetId);
            if (TeamInfoDic.ContainsKey(nTargetId))
            {
                TeamInfoDic.Remove(nTargetId);
            }
        }
    }

    private void SetApplyBtn(Transform nTrans, bool bActive)
    {
        // Active and InActive children are always shown opposite to each other.
        Transform t = nTrans.Find("Active");
        if (t != null)
        {
            t.gameObject.SetActive(bActive);
        }
        t = nTrans.Find("InActive");
        if (t != null)
        {
            t.gameObject.SetActive(!bActive);
        }
    }

    private void SetAutoMatch(int nTargetId, bool aActive)
    {
        var iter = PlatformItemDic.GetEnumerator();
        while (iter.MoveNext())
        {
            // Every top-level item receives the same id and flag.
            iter.Current.Value.SetAutoMatch(nTargetId, aActive);
        }
        iter.Dispose();
    }

    private void UpdateAutoMatchBtn()
    {
        // At most one of the two buttons shows, and neither shows while no target is selected.
        AutoMatchBtn.SetActive(TeamManager.UserAutoMatchTargetId != CurTargetId && CurTargetId != -1);
        CancleAutoMatchBtn.SetActive(TeamManager.UserAutoMatchTargetId == CurTargetId && CurTargetId != -1);
    }

    /// <summary>
    /// Opens the parent item of the given target and clicks the child row, then scrolls so they are
    /// visible. A child target is mapped to its ClassID row. A target the manager refuses falls
    /// back to the -1 row.
    /// </summary>
    private void SetListPosition(int nIndex)
    {
        int nTargetId = nIndex;
        Transform tMenPaiTrans = null;
        bool bIsMain = false;
        TeamPlatformItemUILogic mainItemLogic = null;
        Transform teamInfoTransform = PlatformInfoList.transform;
        FB_TeamPlatform platform = FB_TeamPlatformProvider.Instance.GetDataById(nIndex);
        if (platform != null && platform.ClassID != 0)
        {
            nTargetId = platform.ClassID;
        }
        else
        {
            bIsMain = true;
        }
        if (!TeamManager.CanAddTargetList(nIndex))
        {
            nTargetId = -1;
        }

        int nMainCount = 0;
        for (int j = 0; j < teamInfoTransform.childCount; j++)
        {
            // Counts top-level rows up to and including the matching one, or all rows if none
            // match.
            nMainCount++;
            tMenPaiTrans = teamInfoTransform.GetChild(j);
            if (tMenPaiTrans.name.Equals(nTargetId.ToString()))
            {
                mainItemLogic = this.CheckAndAddComp<TeamPlatformItemUILogic>(tMenPaiTrans.gameObject, true);
                if (mainItemLogic == null)
                {
                    break;
                }
                //非主方向下且主方向已经选中时不调用
                if (!bIsMain && mainItemLogic.IsShowingChild)
                {
                    break;
                }
                mainItemLogic.OnMainBtnClick();
                break;
            }
        }

        int nChildOffset = 0;
        if (!bIsMain && tMenPaiTrans != null)
        {
            tMenPaiTrans = tMenPaiTrans.Find("ChildList");
            if (tMenPaiTrans != null)
            {
                for (int j = 0; j < tMenPaiTrans.childCount; j++)
                {
                    nChildOffset++;
                    Transform child = tMenPaiTrans.GetChild(j);
                    if (child.name.Equals(nIndex.ToString()))
                    {
                        if (mainItemLogic == null)
                        {
                            break;
                        }
                        mainItemLogic.OnChildBtnClick(child.gameObject);
                        break;
                    }
                }
            }
        }
        // Example: parent is the 3rd row and the child the 4th, giving 4*58 + 4*62 = 480, which
        // exceeds 450, so the list scrolls by 30.
        int nOffset = nChildOffset * ChildOffsetY + (nMainCount + 1) * OffsetY;
        if (nOffset > ScrollViewHeight)
        {
            UIManager.SetScrollViewOffset(PlatformItemScrollView, nOffset - ScrollViewHeight);
        }
    }

    /// <summary>
    /// On this event the buttons are refreshed, items are marked for the manager's current target
    /// and the player is notified.
    /// </summary>
    private void OnAutoMatchTimeOutCancle()
    {
        UpdateAutoMatchBtn();
        SetAutoMatch(TeamManager.UserAutoMatchTargetId, true);
        vMainPlayer.OnUserAutoMatch();
    }
    private void AutoFindTean(int nTargetId)
    {

        // OnAutoMatchBtnClick reads CurTargetId, so matching goes to whatever is selected after
        // SetListPosition has run.
        SetListPosition(nTargetId);
        OnAutoMatchBtnClick();
    }
}
