/*
 * Shows the world-cup points ranking: a fixed list of 20 rows and a header with the player's own
 * name, points, rank and rank reward items. Clicking main tab 3 sends a ranking request. When
 * Event_WorldCupRankRefresh fires, ShowRankListResult copies the list, reward tiers, rank and
 * points from the player data pool and redraws both parts. Rank 1 uses reward entry 0, ranks 2 to
 * 5 entry 1 and ranks 6 to 20 entry 2, and the header uses the last entry for players outside the
 * top 20.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupRankListUI : ComponentBase
{
    public UILabel m_PointLabel;
    public UILabel m_RankLabel;
    public UILabel m_RoleNameLabel;

    public GameObject m_RankUnitPref;
    public UIGrid m_Grid;
    public UIScrollView m_ScrollView;

    GameObject itemRoot01;
    /// <summary>
    /// Number of rows always built, whether or not the server list is that long.
    /// </summary>
    int RANKLISTCOUNT = 20;

    /// <summary>
    /// Reward item slots in the header; rewards beyond their count are not shown.
    /// </summary>
    public UIItemCtrl[] m_Ctrls;

    private int m_Rank;
    private int m_Point;

    private List<SMDWorldCupRankUnit> m_RankList;
    private List<GCWorldCupRankReward> m_RankRewardList;

    /// <summary>
    /// Registers the event handlers from Awake by calling OnEnable; OnDestroy removes them.
    /// </summary>
    public override void Awake()
    {
        InitInspector();

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Relies on the AttributeList order: points, rank and name labels, row prefab, grid, then
    /// scroll view.
    /// </summary>
    void InitInspector()
    {
        List<GameObject> objectList = GetAttrList().m_lstGameObj;

        m_PointLabel = objectList[0].GetComponent<UILabel>();
        m_RankLabel = objectList[1].GetComponent<UILabel>();
        m_RoleNameLabel = objectList[2].GetComponent<UILabel>();

        m_RankUnitPref = objectList[3];

        m_Grid = objectList[4].GetComponent<UIGrid>();
        m_ScrollView = objectList[5].GetComponent<UIScrollView>();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldCupTabClick, OnMainTabClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_WorldCupRankRefresh, ShowRankListResult);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldCupTabClick, OnMainTabClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WorldCupRankRefresh, ShowRankListResult);
    }

    /// <summary>
    /// Takes a snapshot of the pool values. The header is drawn first, then the rows, and the grid
    /// is repositioned after the rows exist.
    /// </summary>
    void ShowRankListResult()
    {
        m_RankList = GameManager.gameManager.PlayerDataPool.WorldCupRankList;
        m_RankRewardList = GameManager.gameManager.PlayerDataPool.WorldCupRankRewardList;
        m_Rank = GameManager.gameManager.PlayerDataPool.WorldCupRank;
        m_Point = GameManager.gameManager.PlayerDataPool.WorldCupRankPoint;

        ShowSelfRank();
        m_ScrollView.ResetPosition();

        SetList();
        m_Grid.Reposition();
    }

    /// <summary>
    /// Row i is rank i+1, so the reward tier is entry 0 for row 0, entry 1 for rows 1 to 4 and
    /// entry 2 for rows 5 to 19. Missing rows get a placeholder name and a point and guid of -1.
    /// The reward list must hold at least three entries. A null unit, reward or row component stops
    /// filling the remaining rows.
    /// </summary>
    void SetList()
    {
        if (m_Grid.transform.childCount > 0)
        {
            NGUITools.HideChildren(m_Grid, itemRoot01);
        }

        for (int i = 0; i < RANKLISTCOUNT; i++)
        {
            GameObject eftGO = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_RankUnitPref);
            WorldCupRankUnit unitUI = CheckAndAddComp<WorldCupRankUnit>(eftGO);

            SMDWorldCupRankUnit unit;
            if (i < m_RankList.Count)
            {
                unit = m_RankList[i];
            }
            else
            {
                unit = new SMDWorldCupRankUnit();
                unit.CharName = StrDictionary.GetClientDictionaryString(1663043);
                unit.WorldCupPoint = -1;
                unit.CharGuid = -1;
            }

            GCWorldCupRankReward reward;
            if (i == 0)
            {
                reward = m_RankRewardList[0];
            }
            else if (i <= 4)
            {
                reward = m_RankRewardList[1];
            }
            else if (i <= 19)
            {
                reward = m_RankRewardList[2];
            }
            else
            {
                reward = m_RankRewardList[3];
            }

            if (unit == null || reward == null || unitUI == null)
                return;

            unitUI.SetWorldCupRankUnit(i, unit, reward);
        }
    }

    /// <summary>
    /// All reward slots are hidden first. With 0 or fewer points, only the unranked text is set and
    /// the method returns before the rewards and styling. A rank outside 1 to 20 shows the
    /// out-of-list text and the last reward entry, with its items marked bound; rank 3 shows entry
    /// 1 and rank 25 the last entry.
    /// </summary>
    void ShowSelfRank()
    {
        for(int i = 0; i < m_Ctrls.Length; i++)
        {
            m_Ctrls[i].gameObject.SetActive(false);
        }
        m_RoleNameLabel.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        m_PointLabel.text = m_Point.ToString();

        GCWorldCupRankReward reward = null;
        if (m_Point <= 0)
        {
            m_RankLabel.text = StrDictionary.GetClientDictionaryString(1663044);
            return;
        }
        else if (m_Rank <= 0 || m_Rank > 20)
        {
            m_RankLabel.text = StrDictionary.GetClientDictionaryString(1663045);
            reward = m_RankRewardList[m_RankRewardList.Count - 1];
        }
        else
        {
            m_RankLabel.text = StrDictionary.GetClientDictionaryString(1663046, m_Rank);

            if (m_Rank == 1)
            {
                reward = m_RankRewardList[0];
            }
            else if (m_Rank <= 5)
            {
                reward = m_RankRewardList[1];
            }
            else if (m_Rank <= 20)
            {
                reward = m_RankRewardList[2];
            }
        }

        if (reward != null)
        {
            List<int> itemIdList = reward.RewardItemList;
            List<int> itemCountList = reward.RewardItemCount;

            if (itemIdList != null && itemIdList.Count > 0)
            {
                // Ids and counts are read in parallel by index. Rewards beyond the slot count are
                // dropped, and a negative id ends the method, skipping the rank styling below.
                for (int i = 0; i < itemIdList.Count; i++)
                {
                    if (i >= m_Ctrls.Length)
                        break;
                    
                        m_Ctrls[i].gameObject.SetActive(true);

                    int nItemId = itemIdList[i];

                    if (nItemId < 0)
                        return;

                    CItem itemInfo = new CItem();

                    itemInfo.ItemId = nItemId;
                    itemInfo.ItemCount = itemCountList[i];
                    itemInfo.ItemShowGetPath = false;
                    if (m_Rank <= 0 || m_Rank > 20)
                    {
                        itemInfo.BindFlag = true;
                    }

                    m_Ctrls[i].ChangeItem(itemInfo);
                    m_Ctrls[i].SetShowGetWay(false);
                }
            }
        }
        
        // First place gets a larger rank font and a green name. Every other rank resets to size 20
        // and white, which matters when the header is redrawn.
        if (m_Rank == 1)
        {
            m_RankLabel.fontSize = 30;
            m_RoleNameLabel.color = Color.green;
        }
        else
        {
            m_RankLabel.fontSize = 20;
            m_RoleNameLabel.color = Color.white;
        }
    }

    /// <summary>
    /// Main tab 3 is the ranking; the reply is drawn when Event_WorldCupRankRefresh fires.
    /// </summary>
    public void OnMainTabClick(int tabIndex)
    {
        if (tabIndex == 3)
        {
            Shark.CG_RequestWorldCupData msg = new CG_RequestWorldCupData();
            msg.Type = 3;
            NetworkSystem.Instance.SendMessage(msg);
        }

    }

    public void OnHelpBtnClick()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(13509).Replace("\\n","\n"), StrDictionary.GetClientDictionaryString(13508));
    }
}
