/*
 * Drives the world ladder ranking panel. It requests a season's ranking from the server, renders
 * the returned LadderPlayerUnit list in a recycling wrap content, shows the local player's rank
 * and score, and offers a season picker. Awake binds widgets, creates the wrap helper, registers
 * the two event handlers and sends the first request for season 0. Replies arrive through
 * Event_UpdateLadderRank and Event_InitLadderSeasionPanel. m_CacheSeason ties these together: it
 * is reset to -1 on enable and set by season clicks, and both the picker guard and the fallback
 * score lookup depend on it.
 */
using Shark; using System.Collections.Generic; using System.Text; using UnityEngine;

public partial class WorldRankUILogic : ComponentBase
{
    #region Inspector

    UIScrollView m_RankScrollView;
    UICustomWrapContent m_RankWarpContent;
    /// <summary>我的排名 </summary>
    UILabel m_MyRank;
    /// <summary>我的天梯积分</summary>
    UILabel m_MyLadderSore;
    /// <summary>刷新限制时间</summary>
    UILabel m_TimitLimit;

    /// <summary>
    /// Wraps m_RankWarpContent so a fixed set of row objects is reused while scrolling;
    /// OnRenderWrapContentRank fills each row.
    /// </summary>
    UIWrapContentHelper m_RankWrapContentHelp;

    /// <summary>
    /// Last list received from the server. Row indices from the wrap helper index into it, and list
    /// position is the displayed rank.
    /// </summary>
    List<LadderPlayerUnit> m_RankList;
    //选择季节面板
    GameObject m_SeasionArrow;
    GameObject m_SeasionPanel;
    UIScrollView m_SeasionScrolView;
    UIGrid m_SeasionGrid;
    GameObject m_RankSeasionItem;
    UILabel m_CurSeasion;

    /// <summary>
    /// Shown in place of rows when the received list is null or empty.
    /// </summary>
    GameObject m_WarmTitle;

    //选择赛季
    int m_CurSelectSeason = 0;
    #endregion

    /// <summary>
    /// Season number currently shown, or -1 right after enabling. InitLadderSeasionPanel and
    /// CheckMySelf both compare against this value minus one.
    /// </summary>
    int m_CacheSeason = -1;

    private void InitInspector()
    {
        var m_AttributeList = GetAttrList();
        List<GameObject> m_lstObj = m_AttributeList.m_lstGameObj;
        m_RankScrollView = m_lstObj[(int)InspectorEnum.Obj_scrollview].GetComponent<UIScrollView>();
        m_RankWarpContent = m_lstObj[(int)InspectorEnum.Obj_warpContent].GetComponent<UICustomWrapContent>();
        m_MyRank = m_lstObj[(int)InspectorEnum.Label_my_rank].GetComponent<UILabel>();
        m_MyLadderSore = m_lstObj[(int)InspectorEnum.Lable_my_score].GetComponent<UILabel>();
        m_TimitLimit = m_lstObj[(int)InspectorEnum.Lable_timelimit].GetComponent<UILabel>();
        m_SeasionArrow = m_lstObj[(int)InspectorEnum.Obj_SeasionArrow];
        m_SeasionPanel = m_lstObj[(int)InspectorEnum.Obj_SeasionPanel];
        m_SeasionScrolView = m_lstObj[(int)InspectorEnum.Obj_SeasionScro].GetComponent<UIScrollView>();
        m_SeasionGrid = m_lstObj[(int)InspectorEnum.Obj_SeasionGrid].GetComponent<UIGrid>();
        m_RankSeasionItem = m_lstObj[(int)InspectorEnum.Obj_RankSeasionItem];
        m_CurSeasion = m_lstObj[(int)InspectorEnum.Label_CurSeason].GetComponent<UILabel>();
        m_WarmTitle = m_lstObj[(int)InspectorEnum.Obj_WarmTitle];

        // Buttons are wired through UIEventListener, so the handlers receive the clicked
        // GameObject.
        UIEventListener.Get(m_AttributeList.m_lstUIButton[(int)InspectorEnum.Btn_Sesion].gameObject).onClick = ShowSasionPanel;
        UIEventListener.Get(m_AttributeList.m_lstUIButton[(int)InspectorEnum.Btn_Close].gameObject).onClick = CloseSeasionPanel;
    }

    public override void Awake()
    {
        InitInspector();
        InitTimeLimit();
        m_RankWrapContentHelp = UIWrapContentHelper.Create(m_RankWarpContent);
        m_RankWrapContentHelp.OnRenderEvent = OnRenderWrapContentRank;
        // Handlers are registered in Awake and released only in OnDestroy, so updates keep
        // arriving while the panel is disabled.
        HandleOnEnable();
        OnEnable();
    }

    public override void OnEnable()
    {
        CG_LadderData pbc = new CG_LadderData();
        pbc.LadderType = (int)EnumLadderType.WORLD_LADDER; //世界排行榜
        // Season 0 is requested on every enable. The cache reset below then lets the next season
        // panel event pass the guard in InitLadderSeasionPanel.
        pbc.SeasonId = 0;
        NetworkSystem.Instance.SendMessage(pbc);
        //每次重新进入
        m_CacheSeason = -1;
    }

    private void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<LadderPlayerUnit>>(EEventType.Event_UpdateLadderRank, RefreshLadderRank);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitLadderSeasionPanel, InitLadderSeasionPanel);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<List<LadderPlayerUnit>>(EEventType.Event_UpdateLadderRank, RefreshLadderRank);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitLadderSeasionPanel, InitLadderSeasionPanel);
    }

    public void InitTimeLimit()
    {
        m_TimitLimit.text = LadderUtils.GetRefreshTime();
    }

    void OnRenderWrapContentRank(GameObject vObj, int nIndex)
    {
        if (m_RankList != null && m_RankList.Count > 0)
        {
            // The count check keeps rendering harmless after Refresh(0); nIndex must stay below
            // the count last passed to Refresh.
            CheckAndAddComp<LadderRankItem>(vObj, true, null).InitItem(m_RankList[nIndex], nIndex, m_CurSelectSeason);
        }
    }

    /// <summary>
    /// 刷新排行信息
    /// </summary>
    /// <param name="vList">V list.</param>
    void RefreshLadderRank(List<LadderPlayerUnit> vList)
    {
        //强制滑倒顶端
        m_RankWrapContentHelp.ResetScroll();
        // ResetScroll runs before the new list is stored and refreshed, so the view starts at the
        // top for every new ranking.
        m_RankList = vList;

        if (vList == null || vList.Count == 0)
        {
            m_RankWrapContentHelp.Refresh(0);
            m_WarmTitle.SetActive(true);
        }
        else
        {
            m_WarmTitle.SetActive(false);
            m_RankWrapContentHelp.Refresh(m_RankList.Count);
        }

        // Runs for empty lists too, which routes the labels to the not-ranked fallback.
        CheckMySelf();
    }

    /// <summary>
    /// 检测是否有自己的排行
    /// </summary>
    void CheckMySelf()
    {
        long myGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        int index = -1;
        // Linear search by GUID. The null test in the loop condition sends a null list straight to
        // the fallback.
        for (int i = 0; m_RankList != null && i < m_RankList.Count; i++)
        {
            if (m_RankList[i].CharGuid == myGuid)
            {
                index = i;
                break;
            }
        }

        //排行和位置
        if (index != -1)
        {
            m_MyLadderSore.text = m_RankList[index].LadderScore.ToString();
            // Rank is the 1-based list position; for example, the player found at index 4 shows
            // rank 5.
            m_MyRank.text = (index + 1).ToString();
        }
        else
        {
            m_MyRank.text = StrDictionary.GetClientDictionaryString(1662289);
            bool hasValue = false;
            SMDLadderData ladderData = GameManager.gameManager.PlayerDataPool.LadderData;
            // The fallback score is the player's stored score for the season before m_CacheSeason.
            // For example, m_CacheSeason 5 uses the MySeasonRankData entry with SeasonId 4; with
            // no match the label reads 0.
            for (int i = 0; i < ladderData.MySeasonRankData.Count; i++)
            {
                //属于上一个
                if (ladderData.MySeasonRankData[i].SeasonId == m_CacheSeason - 1)
                {
                    m_MyLadderSore.text = ladderData.MySeasonRankData[i].Score.ToString();
                    hasValue = true;
                    break;
                }
            }
            //没有上个赛季的成绩
            if (!hasValue)
            {
                m_MyLadderSore.text = "0";
            }
        }
    }

    /// <summary>
    /// 初始化赛季面板
    /// </summary>
    /// <param name="nCompleteNum">已经完成赛季数目.</param>
    public void InitLadderSeasionPanel(int nCompleteNum)
    {
        // While m_CacheSeason is -1 any count is accepted. After that, only an event whose
        // completed count equals m_CacheSeason - 1 rebuilds the picker, and any other event leaves
        // it untouched.
        if (m_CacheSeason != -1)
        {
            if (m_CacheSeason - 1 != nCompleteNum)
            {
                return;
            }
        }

        m_CurSeasion.text = "S" + (nCompleteNum + 1) + StrDictionary.GetClientDictionaryString(1662290);
        // Example: nCompleteNum 2 labels the panel S3, caches 3, and then sets up buttons S1 to
        // S3.
        m_CacheSeason = nCompleteNum + 1;

        for (int i = 0; i <= nCompleteNum; i++)
        {
            // Existing grid children are relabeled first, and new ones are cloned from
            // m_RankSeasionItem only when the grid runs short. Children beyond index nCompleteNum
            // keep their old labels and handlers.
            if (i < m_SeasionGrid.transform.childCount)
            {
                Transform seasionBtn = m_SeasionGrid.transform.GetChild(i);
                seasionBtn.GetChild(0).GetComponent<UILabel>().text = "S" + (i + 1) + StrDictionary.GetClientDictionaryString(1662290);

                // The season number is stored in the object name because SeasionBtnOnClick parses
                // it back from there.
                seasionBtn.name = (i + 1).ToString();
                UIEventListener.Get(seasionBtn.gameObject).onClick = SeasionBtnOnClick;
            }
            else
            {
                GameObject go = NGUITools.AddChild(m_SeasionGrid.gameObject, m_RankSeasionItem, false);
                go.transform.GetChild(0).GetComponent<UILabel>().text = "S" + (i + 1) + StrDictionary.GetClientDictionaryString(1662290);
                go.name = (i + 1).ToString();
                UIEventListener.Get(go).onClick = SeasionBtnOnClick;

            }
        }
    }


    public void SeasionBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        //请求排行
        int seasionId = 0;
        // A name that doesn't parse sends no request and changes no state, but the panel still
        // closes below.
        if (int.TryParse(vObj.name, out seasionId))
        {
            // With the cache set to the picked season, the next season panel event rebuilds the
            // picker only if its completed count equals seasionId - 1.
            m_CacheSeason = seasionId;
            m_CurSelectSeason = seasionId;
            CG_LadderData pbc = new CG_LadderData();
            pbc.LadderType = (int)EnumLadderType.WORLD_LADDER; //世界排行榜
            pbc.SeasonId = seasionId;
            NetworkSystem.Instance.SendMessage(pbc);
            m_CurSeasion.text = "S" + seasionId + StrDictionary.GetClientDictionaryString(1662290);
        }

        CloseSeasionPanel(null);
    }

    #region 赛季按钮

    /// <summary>
    /// 赛季选择
    /// </summary>
    public void ShowSasionPanel(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The arrow's rotation marks the picker state: 0 degrees when open and 180 around Z when
        // closed.
        m_SeasionArrow.transform.localRotation = Quaternion.Euler(Vector3.zero);
        m_SeasionPanel.SetActive(true);
        // Lays out any buttons added since the picker was last shown and scrolls it back to the
        // start.
        m_SeasionGrid.Reposition();
        m_SeasionScrolView.ResetPosition();
    }

    /// <summary>
    /// 关闭赛季面板
    /// </summary>
    public void CloseSeasionPanel(GameObject go)
    {
        m_SeasionArrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        m_SeasionPanel.SetActive(false);
    }

    #endregion

    #region 帮助按钮

    /// <summary>
    /// 点击帮助按钮
    /// </summary>
    public void HelpBtnOnClick()
    {

        string content = StrDictionary.GetClientDictionaryString(71204);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(71205), content);
    }

    #endregion
}
