/*
 * Runs the XinRui ranking panel, which follows the same flow as the world ladder panel but with
 * its own request and events. OnEnable asks for season 0 through CG_RequestXinRuiRankData. The
 * reply comes back through Event_UpdateXinRuiRank, where RefreshXinRuiRank replaces a null list
 * with an empty one, rewrites each entry's Rank through ResetXinRuiRank, and then refreshes the
 * wrap content and the player's own row. Event_InitXinRuiSeasonPanel builds a season picker that
 * lists seasons newest first, down to a configured lower bound. m_CacheSeason, reset on enable and
 * set on a season click, gates picker rebuilds and selects the season used for the fallback score.
 */
using Shark; using System; using System.Collections.Generic; using UnityEngine;

public partial class XinRuiRankUILogic : ComponentBase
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

    GameObject m_SeasonArrow;
    GameObject m_SeasonPanel;
    UIScrollView m_SeasonScrolView;
    UIGrid m_SeasonGrid;
    GameObject m_RankSeasonItem;
    UILabel m_CurSeason;

    GameObject m_WarmTitle;
    #endregion

    UIWrapContentHelper m_RankWrapContentHelp;


    #region Data

    List<LadderPlayerUnit> m_RankList;

    #endregion

    int m_CurSelectSeason = 0;

    int m_CacheSeason = -1;

    #region 数据初始化

    /// <summary>
    /// Runs first in Awake, before InitInspector assigns each of these references.
    /// </summary>
    void InitVariables()
    {
        m_RankScrollView = null;
        m_RankWarpContent = null;
        m_MyRank = null;
        m_MyLadderSore = null;
        m_TimitLimit = null;
        m_SeasonArrow = null;
        m_SeasonPanel = null;
        m_SeasonScrolView = null;
        m_SeasonGrid = null;
        m_RankSeasonItem = null;
        m_CurSeason = null;
        m_WarmTitle = null;
    }

    private void InitInspector()
    {
        AttributeList m_AttributeList = GetAttrList();
        List<GameObject> m_lstObj = m_AttributeList.m_lstGameObj;
        List<UILabel> m_lstLabel = m_AttributeList.m_lstLabel;
        List<UISprite> m_lstSprite = m_AttributeList.m_lstSprite;
        List<UIButton> m_lstButton = m_AttributeList.m_lstUIButton;
        m_RankScrollView = m_lstObj[(int)InspectorEnum.Obj_scrollview].GetComponent<UIScrollView>();
        m_RankWarpContent = m_lstObj[(int)InspectorEnum.Obj_warpContent].GetComponent<UICustomWrapContent>();
        m_MyRank = m_lstObj[(int)InspectorEnum.Label_my_rank].GetComponent<UILabel>();
        m_MyLadderSore = m_lstObj[(int)InspectorEnum.Lable_my_score].GetComponent<UILabel>();
        m_TimitLimit = m_lstObj[(int)InspectorEnum.Lable_timelimit].GetComponent<UILabel>();
        m_SeasonArrow = m_lstObj[(int)InspectorEnum.Obj_SeasonArrow];
        m_SeasonPanel = m_lstObj[(int)InspectorEnum.Obj_SeasonPanel];
        m_SeasonScrolView = m_lstObj[(int)InspectorEnum.Obj_SeasonScro].GetComponent<UIScrollView>();
        m_SeasonGrid = m_lstObj[(int)InspectorEnum.Obj_SeasonGrid].GetComponent<UIGrid>();
        m_RankSeasonItem = m_lstObj[(int)InspectorEnum.Obj_RankSeasonItem];
        m_CurSeason = m_lstObj[(int)InspectorEnum.Label_CurSeason].GetComponent<UILabel>();
        m_WarmTitle = m_lstObj[(int)InspectorEnum.Obj_WarmTitle];

        // NGUI EventDelegates call these parameterless handlers, unlike the season buttons, which
        // use UIEventListener to receive the clicked object.
        m_lstButton[(int)InspectorEnum.Btn_Help].onClick.Add(new EventDelegate(OnHelpBtnClick));
        m_lstButton[(int)InspectorEnum.Btn_Season].onClick.Add(new EventDelegate(OpenSeasonPanel));
        m_lstButton[(int)InspectorEnum.Btn_Close].onClick.Add(new EventDelegate(CloseSeasonPanel));

        // Every pooled row gets its LadderRankItem up front, so rows carry the component before
        // their first render.
        for (int i = 0; i < m_RankWarpContent.transform.childCount; i++)
        {
            GameObject go = m_RankWarpContent.transform.GetChild(i).gameObject;
            CheckAndAddComp<LadderRankItem>(go, true, null);
        }

        // The helper is created after the rows are prepared, and OnRenderWrapContentRank becomes
        // its render callback.
        m_RankWrapContentHelp = UIWrapContentHelper.Create(m_RankWarpContent);
        m_RankWrapContentHelp.OnRenderEvent = OnRenderWrapContentRank;
    }

    void InitTimeLimit()
    {
        m_TimitLimit.text = LadderUtils.GetRefreshTime();
    }
    #endregion

    #region Cycle


    /// <summary>
    /// 开始
    /// </summary>
    public override void Awake()
    {
        // The order matters. References are bound before InitTimeLimit writes a label, and
        // handlers are registered before OnEnable sends the first request, so they exist when the
        // server replies.
        InitVariables();
        InitInspector();
        InitTimeLimit();
        HandleOnEnable();
        OnEnable();
    }

    public override void OnEnable()
    {
        CG_RequestXinRuiRankData pbc = new CG_RequestXinRuiRankData();
        // Season 0 is requested on each enable. The cache reset lets the next season panel event
        // through the guard.
        pbc.SeasonId = 0;
        NetworkSystem.Instance.SendMessage(pbc);
        //每次重新进入
        m_CacheSeason = -1;
    }

    public void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitXinRuiSeasonPanel, InitLadderSeasionPanel);
        CEventManager.Instance.RegisterEvent<List<LadderPlayerUnit>>(EEventType.Event_UpdateXinRuiRank, RefreshXinRuiRank);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitXinRuiSeasonPanel, InitLadderSeasionPanel);
        CEventManager.Instance.UnRegisterEvent<List<LadderPlayerUnit>>(EEventType.Event_UpdateXinRuiRank, RefreshXinRuiRank);
    }


    #endregion

    #region 排行榜

    /// <summary>
    /// Raises the render wrap content rank event.
    /// </summary>
    /// <param name="vObj">V game object.</param>
    /// <param name="nIndex">N index.</param>
    void OnRenderWrapContentRank(GameObject vObj, int nIndex)
    {
        if (m_RankList != null && m_RankList.Count > 0)
        {
            // Rows are rendered through InitXinRuiItem with the season in m_CurSelectSeason;
            // nIndex must stay below the count last passed to Refresh.
            CheckAndAddComp<LadderRankItem>(vObj, true, null).InitXinRuiItem(m_RankList[nIndex], nIndex, m_CurSelectSeason);
        }
    }

    /// <summary>
    /// 重新设置排名和积分
    /// 默认是按照积分排名 但是排行第一到三名是前3名
    /// </summary>
    /// <param name="list">The list.</param>
    void ResetXinRuiRank(List<LadderPlayerUnit> list)
    {
        // Rank starts at 1 and advances only after an entry without a positive, specified
        // SoloRank. Entries that have one therefore share the current rank with the entry that
        // follows. Example: A solo 1, B solo 2, C, D gives ranks 1, 1, 1, 2.
        int rank = 1;
        for (int i = 0; i < list.Count; i++)
        {
            LadderPlayerUnit data = list[i];
            // Rank is written onto the received objects themselves, so CheckMySelf and the
            // rendered rows read the recomputed value.
            data.Rank = rank;
            if (!(data.SoloRankSpecified && data.SoloRank > 0))
            {
                rank++;
            }
        }
    }

    /// <summary>
    /// 检测是否有自己的排行
    /// </summary>
    void CheckMySelf()
    {
        long myGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;

        LadderPlayerUnit CurrentSelfRankData = null;
        //排行和位置
        for (int i = 0; i < m_RankList.Count; i++)
        {
            if (m_RankList[i].CharGuid == myGuid)
            {
                CurrentSelfRankData = m_RankList[i];
                break;
            }
        }

        //检查自己是否在排行榜上
        if (CurrentSelfRankData != null)
        {
            // Shows the Rank recomputed by ResetXinRuiRank, not the list position.
            m_MyRank.text = CurrentSelfRankData.Rank.ToString();
            m_MyLadderSore.text = CurrentSelfRankData.LadderScore.ToString();
        }
        else
        {   
            //不在排行墙上，新瑞擂台指定为未上榜  天梯指定为未进榜
            if (!IsLadderXinRui())
            {
                m_MyRank.text = StrDictionary.GetClientDictionaryString(71211);
            }
            else
            {
                m_MyRank.text = StrDictionary.GetClientDictionaryString(71212);
            }
            bool hasValue = false;
            SMDLadderData ladderData = GameManager.gameManager.PlayerDataPool.LadderData;
            // Same fallback as the world panel: the stored score for season m_CacheSeason - 1, or
            // 0 if none exists. Right after enabling, m_CacheSeason is -1, so the lookup is for
            // SeasonId -2.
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

    #endregion

    #region 赛季按钮

    /// <summary>
    /// 初始化赛季面板
    /// </summary>
    /// <param name="nCompleteNum">已经完成赛季数目.</param>
    public void InitLadderSeasionPanel(int nCompleteNum)
    {
        // Same guard as the world panel. A value of -1 accepts any count; otherwise only an
        // nCompleteNum equal to m_CacheSeason - 1 rebuilds the picker.
        if (m_CacheSeason != -1)
        {
            if (m_CacheSeason - 1 != nCompleteNum)
            {
                return;
            }
        }

        m_CurSeason.text = "S" + (nCompleteNum + 1) + StrDictionary.GetClientDictionaryString(1662290);
        m_CacheSeason = nCompleteNum + 1;
        int index = 0;
        // The Param of this config entry is the lowest zero-based season index listed. The loop
        // counts down to it from nCompleteNum, so newer seasons come first. Example: nCompleteNum
        // 5 and Param 3 give buttons S6, S5, S4 in grid order; if Param exceeds nCompleteNum, no
        // buttons are set.
        int Number = FB_ClientConfigProvider.Instance.GetDataById(5602).Param;

        for (int i = nCompleteNum; i >= Number; i--)
        {
            // index tracks the grid slot separately from the season. Existing children are reused
            // first, and m_RankSeasonItem is cloned once they run out.
            if (index < m_SeasonGrid.transform.childCount && i - Number >= 0)
            {
                Transform seasionBtn = m_SeasonGrid.transform.GetChild(index);
                seasionBtn.GetChild(0).GetComponent<UILabel>().text = "S" + (i + 1) + StrDictionary.GetClientDictionaryString(1662290);

                // The name carries the season number that OnSeasonBtnClick parses back.
                seasionBtn.name = (i + 1).ToString();
                UIEventListener.Get(seasionBtn.gameObject).onClick = OnSeasonBtnClick;
            }
            else
            {
                GameObject go = NGUITools.AddChild(m_SeasonGrid.gameObject, m_RankSeasonItem, false);
                go.transform.GetChild(0).GetComponent<UILabel>().text = "S" + (i + 1) + StrDictionary.GetClientDictionaryString(1662290);
                go.name = (i + 1).ToString();
                UIEventListener.Get(go).onClick = OnSeasonBtnClick;
            }
            index += 1;
        }
    }

    #endregion

    void RefreshXinRuiRank(List<LadderPlayerUnit> vList)
    {
        //强制滑倒顶端
        m_RankWrapContentHelp.ResetScroll();
        // The empty-list substitute keeps ResetXinRuiRank and CheckMySelf from reading a null
        // list; the check below still tests the original vList.
        m_RankList = vList ?? new List<LadderPlayerUnit>();
        // Ranks are rewritten before Refresh, so rows rendered during it show the new values.
        ResetXinRuiRank(m_RankList);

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

        CheckMySelf();
    }

    /// <summary>
    /// 是否是新瑞排行
    /// </summary>
    /// <returns>The ladder xin rui.</returns>
    bool IsLadderXinRui()
    {
        // CurServerTime is multiplied by 10,000, the number of DateTime ticks per millisecond, to
        // build the server's current date.
        DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        int dYear = dt.Year - GameManager.gameManager.ServerCfg.ServerOpenDate.Year;
        // Whole-month distance from the server open date, ignoring days. Example: opened in month
        // 11 and now in month 2 of the following year gives 2 - 11 + 12 = 3, which is within 4, so
        // the result is true.
        int dMonth = dt.Month - GameManager.gameManager.ServerCfg.ServerOpenDate.Month + dYear * 12;
        return dMonth <= 4;
    }

    #region 按钮回调

    /// <summary>
    /// 帮助按钮
    /// </summary>
    void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        string content = StrDictionary.GetClientDictionaryString(71214);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(71215), content);
    }

    /// <summary>
    /// 打开赛季选择框
    /// </summary>
    public void OpenSeasonPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The arrow at 0 degrees marks the open picker and 180 around Z the closed one. Reposition
        // and ResetPosition lay out buttons added since the picker was last shown.
        m_SeasonArrow.transform.localRotation = Quaternion.Euler(Vector3.zero);
        m_SeasonPanel.SetActive(true);
        m_SeasonGrid.Reposition();
        m_SeasonScrolView.ResetPosition();
    }

    public void CloseSeasonPanel()
    {
        m_SeasonArrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        m_SeasonPanel.SetActive(false);
    }


    public void OnSeasonBtnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        //请求排行
        int seasionId = 0;
        // An unparsable name sends no request and keeps the season state, but the picker still
        // closes.
        if (int.TryParse(vObj.name, out seasionId))
        {
            // Updates both the cache that gates the next picker rebuild and the season handed to
            // rendered rows.
            m_CacheSeason = seasionId;
            m_CurSelectSeason = seasionId;
            CG_RequestXinRuiRankData pbc = new CG_RequestXinRuiRankData();
            pbc.SeasonId = seasionId;
            NetworkSystem.Instance.SendMessage(pbc);
            m_CurSeason.text = "S" + seasionId + StrDictionary.GetClientDictionaryString(1662290);
        }
        CloseSeasonPanel();
    }
    #endregion
}
