/*
 * Shows the cross-server rank tab. RefreshRank reads the rank list and the player's own index from
 * ZhanJiaData, fills a separate self row, then tells the wrap-content helper how many rows exist.
 * The helper calls OnRenderWrapContentRank for a row object and its index, which binds a
 * ZhanJiaRankItem to the list entry at that index. Awake must resolve the inspector slots before
 * the first refresh, and each later enable reloads the list.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ZhanJiaCSRank : ComponentBase
{
    private UIScrollView m_RankScrollView;
    private UICustomWrapContent m_RankWarpContent;
    private UIWrapContentHelper m_RankWrapContentHelp;
    /// <summary>
    /// Holds the same list object as ZhanJiaData; the render callback indexes into it, so it must
    /// be set before the helper is refreshed.
    /// </summary>
    private List<SMDZhanJiaPlayerData> m_RankList;

    private GameObject m_Self;
    private GameObject m_SearchNotice;

    public override void Awake()
    {
        // Slots must be resolved first, since the OnEnable call right after it uses m_Self,
        // m_SearchNotice and the helper.
        InitInspector();
        OnEnable();
    }

    /// <summary>界面显示</summary>
    public override void OnEnable()
    {
        RefreshRank();
    }

    public override void OnDisable()
    {
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    #region 初始化组件

    private void InitInspector()
    {
        var attr = GetAttrList();
        m_RankScrollView = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_RankWarpContent = attr.m_lstGameObj[1].GetComponent<UICustomWrapContent>();
        m_RankWrapContentHelp = UIWrapContentHelper.Create(m_RankWarpContent);
        m_RankWrapContentHelp.OnRenderEvent = OnRenderWrapContentRank;
        m_SearchNotice = attr.m_lstGameObj[2];
        m_Self = attr.m_lstGameObj[3];
    }

    /// <summary>
    /// Reuses the row's ZhanJiaRankItem, adding one only if absent, and shows entry nIndex as
    /// ranked: the last argument false is the same flag the self row gets as isNotInRank.
    /// </summary>
    private void OnRenderWrapContentRank(GameObject vObj, int nIndex)
    {
        if (m_RankList != null && m_RankList.Count > 0)
        {
            ZhanJiaRankItem itemCtrl = this.CheckAndAddComp<ZhanJiaRankItem>(vObj);
            itemCtrl.InitItem(m_RankList[nIndex], nIndex, false);
        }
    }

    #endregion

    private void RefreshRank()
    {
        ZhanJiaRankItem item = this.CheckAndAddComp<ZhanJiaRankItem>(m_Self);
        SMDZhanJiaPlayerData selfData = new SMDZhanJiaPlayerData();

        m_RankList = GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_RankList;
        var selfIndex = GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_SelfIndex;
        var isNotInRank = false;
        if (m_RankList != null && m_RankList.Count > 0)
        {
            m_SearchNotice.SetActive(false);
            m_Self.SetActive(true);
            // An index above 999 counts as outside the ranking even if the list has an entry
            // there; for example, 1000 flags the self row as unranked.
            if (selfIndex > 999)
            {
                isNotInRank = true;
            }
        }
        else
        {
            m_SearchNotice.SetActive(true);
        }

        // The list entry is used for the self row only when the index is in range and that entry's
        // guid is the main player's. Otherwise a record is built from local player data and
        // flagged unranked.
        if (m_RankList != null && m_RankList.Count > selfIndex
                               && m_RankList[selfIndex].charguid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
        {
            selfData = m_RankList[selfIndex];
        }
        else
        {
            isNotInRank = true;
            selfData.MenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
            selfData.ChangeJobId = GameManager.gameManager.PlayerDataPool.ChangeJobId;
            selfData.VipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            selfData.FightPower = GameManager.gameManager.PlayerDataPool.AttrData.CombatValue;
            // Negative mission data, for example -1, is shown as tower level 0; any other value is
            // used as it is.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TowerAllFloor) < 0)
            {
                selfData.TowerLevel = 0;
            }
            else
            {
                selfData.TowerLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TowerAllFloor);
            }
            selfData.char_name = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
            selfData.WingId = (int)GameManager.gameManager.PlayerDataPool.RealmData.BigLevel;
            selfData.World = GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_SelfServerName;
            selfData.QQData = GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo;
        }
        item.InitItem(selfData, selfIndex, isNotInRank);
        
        // Resets the scroll first, then passes the row count, which is 0 when there is no list or
        // it is empty.
        m_RankWrapContentHelp.ResetScroll();
        if (m_RankList == null || m_RankList.Count == 0)
        {
            m_RankWrapContentHelp.Refresh(0);
            
        }
        else
        {
            m_RankWrapContentHelp.Refresh(m_RankList.Count);
        }
    }
}
