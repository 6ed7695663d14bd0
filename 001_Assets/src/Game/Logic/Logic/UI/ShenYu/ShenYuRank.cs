/*
 * Drives the rank screen: a left accordion of three main tabs, one per camp, whose sub tabs come
 * from FB_ShenYuRankBase rows, and right-side wrapped lists filled from the server's rank data.
 * Clicking a main tab builds its sub tabs; clicking a sub tab stores the row ID in m_tabId and
 * sends a request with a 1-based camp and rank class. Rank data arrives through
 * Event_UpdateShenYuRankList in RefreshRank, which stores the lists and sizes both wrap contents.
 * Their shared render callback fills each row from the stored lists and calls UpdateSelf, which
 * picks the list view by camp and finds the player's own entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shark;



public class ShenYuRank : ComponentBase
{
    private UIScrollView m_LeftScroll;

    private GameObject m_LeftGrid;

    private UIGrid m_LeftMainGrid;

    private UIGrid m_LeftSubGrid;

    private GameObject m_MainTab;

    private GameObject m_SubTab;

    private UIScrollView m_RightScroll;

    public UICustomWrapContent m_RankWarpContent;

    private UnityEngine.GameObject m_RightRankItem;

    private UICommonTitle m_Title;

    private ShenYuRightItem m_SelfRnkItem;

    private GameObject m_NoRanTips;

    private UILabel m_NameLabel;

    private UILabel m_ServerLabel;

    private UILabel m_PowerLabel;

    private LeftMainItem m_CurrentMainItem;

    private LeftSubItem m_CurrentSubItem;

    /// <summary>
    /// Set to 3 in InitAttribute, matching the three names LeftMainItem.SetMainName knows.
    /// </summary>
    private int m_LeftMainItemCount;

    /// <summary>
    /// -1 until a main tab is clicked; index + 1 is the camp sent to the server and compared with
    /// the player's camp.
    /// </summary>
    private int m_LeftCurrentMainIndex = -1;

    /// <summary>
    /// Position of the selected sub tab within GetSubList of the current main tab; index + 1 is
    /// sent as the rank class.
    /// </summary>
    private int m_LeftCurrentSubIndex = -1;

    private int m_SelfCamp = -1;

    private UnityEngine.GameObject m_LeftCurrentObj;

    /// <summary>
    /// ID of the config row behind the selected sub tab; RefreshRank and UpdateSelf stop early when
    /// the provider returns no row for it.
    /// </summary>
    private int m_tabId = -1;

    /// <summary>
    /// Rank class from the last rank data: 2 selects the server lists, and any other value selects
    /// the user lists.
    /// </summary>
    private int m_RankType = -1;

    /// <summary>
    /// Node passed to NGUITools.GetChild when creating main tabs; itemRoot02 plays the same part
    /// for sub tabs.
    /// </summary>
    private UnityEngine.GameObject itemRoot01;

    private UnityEngine.GameObject itemRoot02;

    private UIWrapContentHelper m_RankWrapContentHelp;

    /// <summary>
    /// The player's own server and user entries as sent in the rank data; m_MyUserRank and
    /// m_MyServerRank below hold the matching entries that UpdateSelf finds in the lists.
    /// </summary>
    private Shark.SMDShenYuUserRankUnit m_MySelfUserRank;

    private Shark.SMDShenYuServerRankUnit m_MySelfServerRank;

    private System.Collections.Generic.List<Shark.SMDShenYuUserRankUnit> m_UserRankList;

    private System.Collections.Generic.List<Shark.SMDShenYuServerRankUnit> m_ServerRankList;

    private Shark.SMDShenYuUserRankUnit m_MyUserRank;

    private Shark.SMDShenYuServerRankUnit m_MyServerRank;

    /// <summary>
    /// Shown instead of m_RightScroll when the camp being viewed is the player's own camp.
    /// </summary>
    private GameObject m_RightList;

    public UICustomWrapContent m_SelfRankWarpContent;

    private UIWrapContentHelper m_SelfRankWrapContentHelp;

    private ShenYuData m_ShenYuData
    {
        get { return GameManager.gameManager.PlayerDataPool.ShenYuData; }
    }

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            this.itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        // Order matters: InitLeft reads m_LeftMainGrid, m_MainTab and the item count that
        // InitAttribute sets.
        InitAttribute();
        InitLeft();
        // Called here so the rank data handler is registered as soon as the panel is built.
        OnEnable();
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Shark.GC_GetShenYuRankData>(EEventType.Event_UpdateShenYuRankList,
            this.RefreshRank);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Shark.GC_GetShenYuRankData>(EEventType.Event_UpdateShenYuRankList,
            this.RefreshRank);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitAttribute()
    {
        // The attribute list order is fixed: game objects 0 to 12 and labels 0 to 2 must match the
        // slots read below.
        AttributeList attrList = GetAttrList();
        m_LeftScroll = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();

        m_LeftGrid = attrList.m_lstGameObj[1];

        m_LeftMainGrid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();

        m_LeftSubGrid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();

        m_MainTab = attrList.m_lstGameObj[4];

        m_SubTab = attrList.m_lstGameObj[5];

        m_RightScroll = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();

        m_RankWarpContent = attrList.m_lstGameObj[7].GetComponent<UICustomWrapContent>();

        m_RightRankItem = attrList.m_lstGameObj[8];

        m_Title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[9], true);
        m_Title.Init(629, true, false,
            moneyType0: Shark.MONEYTYPE.MONEYTYPE_DIAMOND,
            moneyType1: Shark.MONEYTYPE.MONEYTYPE_TITLE);

        m_SelfRnkItem = CheckAndAddComp<ShenYuRightItem>(attrList.m_lstGameObj[10], true);

        m_NoRanTips = attrList.m_lstGameObj[11];

        m_RightList = attrList.m_lstGameObj[12];


        m_NameLabel = attrList.m_lstLabel[0];
        m_ServerLabel = attrList.m_lstLabel[1];
        m_PowerLabel = attrList.m_lstLabel[2];

        m_LeftMainItemCount = 3;

        // Both wrap helpers use the same render callback, so rows in either list are drawn from
        // the same stored data.
        m_RankWrapContentHelp = UIWrapContentHelper.Create(m_RankWarpContent);
        m_RankWrapContentHelp.OnRenderEvent = this.OnRenderWrapContentRank;


        // The own-camp list's grid is found by the child path Scrollview/Grid under m_RightList.
        this.m_SelfRankWarpContent = m_RightList.transform.Find("Scrollview/Grid").GetComponent<UICustomWrapContent>();
        m_SelfRankWrapContentHelp = UIWrapContentHelper.Create(m_SelfRankWarpContent);
        m_SelfRankWrapContentHelp.OnRenderEvent = this.OnRenderWrapContentRank;
    }

    private void InitLeft()
    {
        for (int i = 0; i < m_LeftMainItemCount; i++)
        {
            UnityEngine.GameObject go = NGUITools.GetChild(m_LeftMainGrid.gameObject, itemRoot01.gameObject, m_MainTab);
            LeftMainItem item = CheckAndAddComp<LeftMainItem>(go, true);
            item.SetMainName(i);
            // The tab's name is its position; LeftMainItemOnClick parses it back with Int32.Parse
            // to get the camp index.
            go.name = i.ToString();
            item.Selected = false;
            UIEventListener.Get(go).onClick = this.LeftMainItemOnClick;
        }

        m_LeftMainGrid.Reposition();
        m_LeftScroll.ResetPosition();
    }

    /// <summary>
    /// Repositions both grids and then, only when expanding, moves every main tab after the
    /// selected one down to make room for the sub grid. For example, with 3 sub grid children and a
    /// cellHeight of 40, each later tab moves down by 3 * 40 + 6 = 126.
    /// </summary>
    private void ShiftMainDiamondTypeItemPosit(LeftMainItem vTypeItem, bool bExpand)
    {
        m_LeftSubGrid.Reposition();
        m_LeftMainGrid.Reposition();
        if (!bExpand)
        {
            return;
        }

        for (int index = m_LeftCurrentMainIndex + 1; index < m_LeftMainGrid.transform.childCount; index++)
        {
            m_LeftMainGrid.transform.GetChild(index).localPosition +=
                new UnityEngine.Vector3(0.0f,
                    -1 * m_LeftSubGrid.transform.childCount * m_LeftSubGrid.cellHeight -
                    6); // 设置一级页签和二级页签的层级间距
        }
    }

    /// <summary>
    /// Hides the current sub tabs, then creates one per config row whose RankPage equals index,
    /// naming each by its position so that SubTypeOnClick can find the same row again in
    /// GetSubList.
    /// </summary>
    private void InitLeftSub(int index)
    {
        NGUITools.HideChildren(m_LeftSubGrid, itemRoot02, 0);
        for (int i = 0; i < GetSubList(index).Count; i++)
        {
            UnityEngine.GameObject go =
                NGUITools.GetChild(m_LeftSubGrid.gameObject, itemRoot02.gameObject, m_SubTab);
            LeftSubItem item = CheckAndAddComp<LeftSubItem>(go, true);
            item.Selected = false;
            UIEventListener.Get(go).onClick = this.SubTypeOnClick;
            go.name = i.ToString();
            item.SetSubName(index, i);
        }

        GetSubList(index).Clear();
        // Places the sub grid one cell below the selected main tab before laying it out.
        m_LeftSubGrid.transform.localPosition =
            m_CurrentMainItem.transform.localPosition - new UnityEngine.Vector3(0.0f, m_LeftSubGrid.cellHeight, 0.0f);
        m_LeftSubGrid.Reposition();
    }

    /// <summary>
    /// nIndex indexes the stored list directly; RefreshRank sizes the wrap contents to at most the
    /// list's count, which keeps it in range. Each row render also reruns UpdateSelf.
    /// </summary>
    private void OnRenderWrapContentRank(UnityEngine.GameObject vObj, int nIndex)
    {
        if (m_RankType == 2) // 代表是服务器
        {
            if (m_ServerRankList != null && m_ServerRankList.Count != 0)
            {
                ShenYuRightItem rightItem = CheckAndAddComp<ShenYuRightItem>(vObj, true);
                rightItem.InitServerItem(m_ServerRankList[nIndex], nIndex, m_LeftCurrentMainIndex);
            }
        }
        else
        {
            if (m_UserRankList != null && m_UserRankList.Count != 0)
            {
                ShenYuRightItem rightItem = CheckAndAddComp<ShenYuRightItem>(vObj, true);
                rightItem.InitUserItem(m_UserRankList[nIndex], nIndex, m_LeftCurrentMainIndex);
            }
        }

        UpdateSelf();
    }

    /// <summary>
    /// Collects rows with RankPage equal to index in the provider dictionary's enumeration order,
    /// and that order decides which sub tab position maps to which row ID. Returns an empty list
    /// when no row matches.
    /// </summary>
    private System.Collections.Generic.List<Shark.FB_ShenYuRankBase> GetSubList(int index)
    {
        List<Shark.FB_ShenYuRankBase> subList = new System.Collections.Generic.List<Shark.FB_ShenYuRankBase>();
        Dictionary<Int32, Shark.FB_ShenYuRankBase>.Enumerator eData = FB_ShenYuRankBaseProvider.Instance.GetData().GetEnumerator();
        while (eData.MoveNext())
        {
            if (eData.Current.Value.RankPage == index)
            {
                subList.Add(eData.Current.Value);
            }
        }
        eData.Dispose();
        return subList;
    }

    private void RefreshRank(Shark.GC_GetShenYuRankData vMsg)
    {
        this.m_RankWrapContentHelp.ResetScroll();
        this.m_SelfRankWrapContentHelp.ResetScroll();
        Shark.FB_ShenYuRankBase json = FB_ShenYuRankBaseProvider.Instance.GetDataById(m_tabId);
        // With no config row for m_tabId, the incoming data is ignored and the previous lists stay
        // in place.
        if (json == null) return;
        UIManager.SetLabel(m_NameLabel, json.GetTitleList(0));
        UIManager.SetLabel(m_ServerLabel, json.GetTitleList(1));
        UIManager.SetLabel(m_PowerLabel, json.GetTitleList(2));

        m_SelfCamp = vMsg.Camp;
        m_RankType = vMsg.ShenYuRankClass;
        m_MySelfUserRank = vMsg.MyUserRankData;
        m_MySelfServerRank = vMsg.MyServerRankData;
        m_UserRankList = vMsg.UserRankData;
        m_ServerRankList = vMsg.ServerRankData;
        // 刷新右侧的排行榜的item数目.
        if (m_RankType == 2)
        {
            // Row count is the smaller of the list size and the row's ShowNum, so 50 entries with
            // ShowNum 20 give 20 rows and 7 entries give 7. A null or empty list shows the no-rank
            // tip and 0 rows.
            if (m_ServerRankList == null || m_ServerRankList.Count == 0)
            {
                m_NoRanTips.gameObject.SetActive(true);
                m_RankWrapContentHelp.Refresh(0);
                m_SelfRankWrapContentHelp.Refresh(0);
            }
            else
            {
                m_NoRanTips.gameObject.SetActive(false);
                if (m_ServerRankList.Count < json.ShowNum)
                {
                    m_RankWrapContentHelp.Refresh(m_ServerRankList.Count);
                    m_SelfRankWrapContentHelp.Refresh(m_ServerRankList.Count);
                }
                else
                {
                    m_RankWrapContentHelp.Refresh(json.ShowNum);
                    m_SelfRankWrapContentHelp.Refresh(json.ShowNum);
                }
            }
        }
        else
        {
            if (m_UserRankList == null || m_UserRankList.Count == 0)
            {
                m_NoRanTips.gameObject.SetActive(true);
                m_RankWrapContentHelp.Refresh(0);
                m_SelfRankWrapContentHelp.Refresh(0);
            }
            else
            {
                m_NoRanTips.gameObject.SetActive(false);
                if (m_UserRankList.Count < json.ShowNum)
                {
                    m_RankWrapContentHelp.Refresh(m_UserRankList.Count);
                    m_SelfRankWrapContentHelp.Refresh(m_UserRankList.Count);
                }
                else
                {
                    m_RankWrapContentHelp.Refresh(json.ShowNum);
                    m_SelfRankWrapContentHelp.Refresh(json.ShowNum);
                }
            }
        }

        // Refreshes the own-entry row even when the lists are empty and no row renders.
        UpdateSelf();
    }


    /// <summary>
    /// Shows either the general list or the own-camp list by comparing the player's camp with the
    /// viewed camp, index + 1. If a config row exists for m_tabId, it looks for the player in the
    /// current list, by server name for server ranks and by main player GUID for user ranks. The
    /// own row is shown only when an entry was found and the camp matches, and the entry's position
    /// nIndex drives its rank badge.
    /// </summary>
    private void UpdateSelf()
    {
        this.m_RightScroll.gameObject.SetActive(m_ShenYuData.Camp != m_LeftCurrentMainIndex + 1);
        this.m_RightList.gameObject.SetActive(m_ShenYuData.Camp == m_LeftCurrentMainIndex + 1); // 高亮判断之后判断是否玩家自己的阵营和排行榜显示的阵营是一样的

        if (FB_ShenYuRankBaseProvider.Instance.GetDataById(m_tabId) == null) return;

        int nIndex = 0;
        // Cleared first so that an entry from earlier data is not shown for the current data.
        m_MyUserRank = null;
        m_MyServerRank = null;
        if (m_RankType == 2)
        {
            for (int i = 0; i < m_ServerRankList.Count; ++i)
            {
                if (m_ServerRankList[i].ServerName == m_MySelfServerRank.ServerName)
                {
                    m_MyServerRank = m_ServerRankList[i];
                    nIndex = i;
                    break;
                }
            }

            m_SelfRnkItem.gameObject.SetActive(m_MyServerRank != null &&
                                               m_ShenYuData.Camp == m_LeftCurrentMainIndex + 1); // 高亮判断之后判断是否玩家自己的阵营和排行榜显示的阵营是一样的
            // With no match, InitServerItem returns at once and the hidden row keeps its old
            // contents.
            m_SelfRnkItem.InitServerItem(m_MyServerRank, nIndex, m_LeftCurrentMainIndex, true);
        }
        else
        {
            for (int i = 0; i < m_UserRankList.Count; ++i)
            {
                if (m_UserRankList[i].UserGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
                {
                    m_MyUserRank = m_UserRankList[i];
                    nIndex = i;
                    break;
                }
            }

            m_SelfRnkItem.gameObject.SetActive(m_MyUserRank != null &&
                                               m_ShenYuData.Camp == m_LeftCurrentMainIndex + 1); // 高亮判断之后判断是否玩家自己的阵营和排行榜显示的阵营是一样的
            m_SelfRnkItem.InitUserItem(m_MyUserRank, nIndex, m_LeftCurrentMainIndex, true);
        }
    }

    #region Logic Fuction

    private void LeftMainItemOnClick(UnityEngine.GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (go == null)
        {
            return;
        }

        // Updated before the branches so that ShiftMainDiamondTypeItemPosit pushes down the tabs
        // after the clicked one.
        m_LeftCurrentMainIndex = Int32.Parse(go.name);
        // Clicking the open tab collapses it. Clicking the current but closed tab reopens it
        // without rebuilding its sub tabs. Clicking another tab closes the old one, builds the new
        // tab's sub tabs and expands it.
        if ((m_CurrentMainItem != null) && (m_CurrentMainItem.Selected) && (m_CurrentMainItem.gameObject == go))
        {
            m_CurrentMainItem.Selected = false;
            m_LeftSubGrid.gameObject.SetActive(false);
            m_LeftMainGrid.Reposition();
        }
        else if ((m_CurrentMainItem != null) && (m_CurrentMainItem.gameObject == go))
        {
            m_CurrentMainItem.Selected = true;
            m_LeftSubGrid.gameObject.SetActive(true);
            ShiftMainDiamondTypeItemPosit(this.m_CurrentMainItem, true);
        }
        else
        {
            if (m_CurrentMainItem != null)
            {
                m_CurrentMainItem.Selected = false;
                m_LeftSubGrid.gameObject.SetActive(false);
            }

            m_CurrentMainItem = this.CheckAndAddComp<LeftMainItem>(go, true);
            m_CurrentMainItem.Selected = true;
            m_LeftMainGrid.Reposition();
            m_LeftSubGrid.gameObject.SetActive(true);
            InitLeftSub(Int32.Parse(go.name));
            ShiftMainDiamondTypeItemPosit(this.m_CurrentMainItem, true);
        }
    }

    private void SubTypeOnClick(UnityEngine.GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (go == null)
        {
            return;
        }

        // Clicking the current sub tab only keeps it selected and sends no new request; only a
        // different sub tab updates the index, resolves m_tabId and asks the server.
        if ((m_CurrentSubItem != null) && (m_CurrentSubItem.Selected) && (m_CurrentSubItem.gameObject == go))
        {
            m_CurrentSubItem.Selected = true;
        }
        else if ((m_CurrentSubItem != null) && (m_CurrentSubItem.gameObject == go))
        {
            m_CurrentSubItem.Selected = true;
        }
        else
        {
            if (m_CurrentSubItem != null)
            {
                m_CurrentSubItem.Selected = false;
            }

            m_CurrentSubItem = this.CheckAndAddComp<LeftSubItem>(go, true);
            m_CurrentSubItem.Selected = true;
            m_LeftCurrentSubIndex = Int32.Parse(go.name);

            // Uses the same position lookup as InitLeftSub, so the ID matches the clicked tab.
            m_tabId = GetSubList(m_LeftCurrentMainIndex)[m_LeftCurrentSubIndex].ID;
            GetShenYuRankData();
        }
    }

    /// <summary>
    /// Both values are 1-based: main tab 1 with sub tab 0 sends Camp 2 and ShenYuRankClass 1.
    /// RefreshRank, registered for Event_UpdateShenYuRankList, consumes the rank data.
    /// </summary>
    private void GetShenYuRankData()
    {
        Shark.CG_RequestShenYuRankData msg = new Shark.CG_RequestShenYuRankData();
    
        msg.Camp = this.m_LeftCurrentMainIndex + 1;
        msg.ShenYuRankClass = this.m_LeftCurrentSubIndex + 1;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }

    #endregion
}
