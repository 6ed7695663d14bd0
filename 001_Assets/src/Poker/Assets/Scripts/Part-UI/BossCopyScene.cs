/*
 * Builds the list of trial-boss copy scenes from the FB_ShiLianBoss table and shows how many of
 * today's three shared attempts are used. BossCopyScene fills its grid with one BossCopySceneItem
 * per table row and scrolls toward the highest row the player's level unlocks. It also listens for
 * events that lock its scrolling or open the team UI. A click on an item locks the list through
 * Event_SetScrollViewEnable, opens the BossCopySceneInfo panel and passes the item's boss ID to it
 * through Event_UpdateBossCopySceneInfo. A shared Event_BossCopySceneItemSelect broadcast lets
 * every item decide whether to show its selection marker.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Games.Mall;
using Games.Money;
using Games.NPCHelper;
using Games.EffectManager;
using Games.GlobeDefine;
using Games.Package;
using Games.ColorfulLightMovingEffect;
using Shark;

public class BossCopyScene : ComponentBase
{
    UIGrid m_CopySceneGrid;

    UIScrollView m_CopySceneScrollView;

    GameObject m_CopySceneTypeObj;

    GameObject itemRoot01;

    GameObject m_CloseObj;

    GameObject HelpBtn;

    /// <summary>
    /// Daily attempt cap. BossCopySceneInfo keeps the same cap and decodes the used count in the
    /// same way.
    /// </summary>
    const int TotalCount = 3;

    UILabel m_CountLabel;
    FB_ShiLianBoss vBossInfo;
    private UICommonTitle m_ComTitle;

    #region 初始化

    /// <summary>
    /// Widgets are taken by fixed index from the AttributeList lists, so the prefab's list order
    /// must match. GameObject entries 3, 5, 6 and 8 are not read here.
    /// </summary>
    void InitInspector()
    {
        List<UnityEngine.GameObject> vGameObjList = transform.GetComponent<AttributeList>().m_lstGameObj;

        m_CopySceneGrid = vGameObjList[0].GetComponent<UIGrid>();

        m_CopySceneScrollView = vGameObjList[1].GetComponent<UIScrollView>();

        m_CopySceneTypeObj = vGameObjList[2];

        m_CloseObj = vGameObjList[4];

        HelpBtn = vGameObjList[7];
        m_ComTitle = this.CheckAndAddComp<UICommonTitle>(vGameObjList[9]);
        m_ComTitle.Init(248, true, false, MONEYTYPE.MONEY_GOLDCRYSTAL, MONEYTYPE.MONEY_LIFE,
        MONEYTYPE.MONEY_GOLD, MONEYTYPE.INVALID);

        List<UILabel> vLabelList = transform.GetComponent<AttributeList>().m_lstLabel;

        m_CountLabel = vLabelList[0];

        List<UIButton> vUIBtnLit = transform.GetComponent<AttributeList>().m_lstUIButton;
    }
    #endregion

    #region 重写函数

    public override void Awake()
    {
        // itemRoot01 must exist before InitCopySceneInfo runs, because the grid rebuild passes it
        // to NGUITools.HideChildren and GetChild.
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        InitInspector();

        InitCopySceneInfo();

        InitRedPoint();

        // Awake calls OnEnable itself, so the three event handlers are registered as part of
        // setup.
        OnEnable();
    }

    /// <summary>
    /// 注册事件 on enable() 函数里,specially
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetScrollViewEnable, SetScrollViewEnable);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoTeamPlatform, ShowTeamPlatform);
    }

    /// <summary>
    /// 卸载事件 on Disable() 函数里, Specially
    /// </summary>
    public override void OnDisable()
    {
        // These must be the same delegates registered in OnEnable, or the handlers stay attached.
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetScrollViewEnable, SetScrollViewEnable);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoTeamPlatform, ShowTeamPlatform);
    }

    #endregion


    #region  初始化红点

    public void InitRedPoint()
    {

    }

    #endregion

    #region 按钮点击

    public void SignTypeBtnOnClick(GameObject nObj)
    {

    }

    public void ShowTeamPlatform()
    {
        // TeamRootUILogic.ShowPlatformUI is passed as the show callback, so the team UI opens on
        // its platform view rather than its default.
        UIManager.ShowUI(UIInfo.TeamRootUI, TeamRootUILogic.ShowPlatformUI);
    }

    public void ShowTeamInfo()
    {
        UIManager.ShowUI(UIInfo.TeamRootUI);
    }
    #endregion

    #region 数据刷新

    void InitCopySceneInfo()
    {
        // Existing grid children are hidden first. GetChild then supplies one visible child per
        // table row.
        NGUITools.HideChildren(m_CopySceneGrid, itemRoot01, 0);

        List<FB_ShiLianBoss> m_CopySceneList = GetCopySceneList();
        int MineLv = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        int pageIndex = 0;
        for (int i = 0; i < m_CopySceneList.Count; ++i)
        {
            // pageIndex ends as the last row whose LevelLimit the player meets. Rows are not
            // assumed to be sorted, so a later row with a lower limit wins.
            if (MineLv >= m_CopySceneList[i].LevelLimit)
            {
                pageIndex = i;
            }

            GameObject vTypeObj = NGUITools.GetChild(m_CopySceneGrid.gameObject, itemRoot01, m_CopySceneTypeObj);

            BossCopySceneItem mItem = this.CheckAndAddComp<BossCopySceneItem>(vTypeObj);
            // The row ID is passed as the item's index, so the select and detail events carry boss
            // IDs, not list positions.
            mItem.InitItem(m_CopySceneList[i], m_CopySceneList[i].ID);
        }

        // With pageIndex 3 in a four-row list, the clip offset starts at 616. Because that is the
        // last row, it is then pulled back by 530 to 86, and the panel position moves by the
        // opposite amount. Rows 0 and 1 skip the offset entirely.
        if (pageIndex >= 2)
        {
            m_CopySceneScrollView.GetComponent<UIPanel>().clipOffset = new Vector2((pageIndex - 1) * 308, 0);
            m_CopySceneScrollView.gameObject.transform.localPosition = new Vector3(-(pageIndex - 1) * 308, 19, 0);
            if (pageIndex == m_CopySceneList.Count - 1)
            {
                m_CopySceneScrollView.GetComponent<UIPanel>().clipOffset -= new Vector2(530, 0);
                m_CopySceneScrollView.gameObject.transform.localPosition += new Vector3(530, 0, 0);
            }
            else if (pageIndex == m_CopySceneList.Count - 2)
            {
                m_CopySceneScrollView.GetComponent<UIPanel>().clipOffset -= new Vector2(222, 0);
                m_CopySceneScrollView.gameObject.transform.localPosition += new Vector3(222, 0, 0);
            }
        }
        else {
            // For the first two rows the grid is laid out normally and the scroll view is reset to
            // its start.
            m_CopySceneGrid.Reposition();
            m_CopySceneScrollView.ResetPosition();
        }

        // The mission value packs a day stamp above the last three digits and a used count in
        // them. For example, 12345002 gives day 12345 and count 2.
        int Iday = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CommonBossReset) / 1000;
        // A count stored under an earlier refresh day is treated as 0.
        if (TimeCheckHelp.CheckRefreshTime(Iday, ERefreshType.ER_Refresh_NewDay) == Iday)
        {

            // From here on, MineLv holds the used-attempt count, not the player level.
            MineLv = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CommonBossReset) % 1000;
        }
        else
        {
            MineLv = 0;
        }

        // A used count of 4 gives LeftCount -1, which is clamped to 0. That selects the second
        // color tag, and the displayed count is clamped to 3.
        int LeftCount = TotalCount - MineLv;
        if (LeftCount < 0)
        {
            LeftCount = 0;
        }
        string mStrCode = "[5FFFB9]";
        if (LeftCount <= 0)
        {
            mStrCode = "[FF5D6B]";
        }
        if (MineLv > TotalCount)
        {
            MineLv = TotalCount;
        }
        // Dictionary entry 97001 formats the color-tagged used count against the cap.
        m_CountLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(97001, mStrCode + MineLv.ToString(), TotalCount.ToString());
    }
    #endregion

    #region 界面关闭



    public void SetScrollViewEnable(bool bEnable)
    {
        // Called with false when an item opens the detail panel, and with true when that panel
        // closes or sends the player on. While false, the list cannot scroll and its items, close
        // button and help button ignore clicks.
        m_CopySceneScrollView.enabled = bEnable;

        for (int i = 0; i < m_CopySceneGrid.GetChildList().Count; ++i)
        {
            m_CopySceneGrid.GetChildList()[i].GetComponent<Collider>().enabled = bEnable;
        }

        m_CloseObj.GetComponent<Collider>().enabled = bEnable;

        HelpBtn.GetComponent<Collider>().enabled = bEnable;
    }

    /// <summary>
    /// 获取镜像副本列表
    /// </summary>
    /// <returns></returns>

    List<FB_ShiLianBoss> GetCopySceneList()
    {
        // Returns a new list holding the table's rows in table order, so callers never modify the
        // provider's list.
        List<FB_ShiLianBoss> vShiListInfo = new List<FB_ShiLianBoss>();

        List<Shark.FB_ShiLianBoss> mListData = FB_ShiLianBossProvider.Instance.ListData;

        for (int i = 0; i < mListData.Count; i++)
        {
            FB_ShiLianBoss mData = mListData[i];
            vShiListInfo.Add(mData);
        }

        return vShiListInfo;
    }


    #endregion
}



/// <summary>
/// One card in the boss list. Its Index holds the boss ID supplied by InitItem and identifies it in
/// select and detail events.
/// </summary>
public class BossCopySceneItem : ComponentBase
{

    UILabel m_Title;

    UILabel m_MonsterName;

    UILabel m_LevelTips;

    UILabel m_Desc;

    GrayUISprite m_Bg;

    GrayUISprite m_icon;

    GrayUISprite m_bg2;

    GrayUITexture m_HeadIcon;

    GameObject m_SelectIcon;

    GameObject m_Per;

    FB_ShiLianBoss CopySceneData { get; set; }

    public override void Awake()
    {
        InitInspector();

        OnEnable();
    }

    /// <summary>
    /// These constants map a boss ID to a mission data ID. IDs from StartCopyId upward map from
    /// StartMd up to StartMdMax. Higher IDs map from StartMd2, counted from StartCopyId2.
    /// </summary>
    int StartMd = 374;
    int StartMdMax = 379;

    int StartMd2 = 1073;
    int StartCopyId = 900;
    int StartCopyId2 = 906;
    public override void OnEnable()
    {

        // Every live item registers, so one select broadcast reaches all cards at once.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BossCopySceneItemSelect, SetSelect);
    }

    public override void OnDisable()
    {

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BossCopySceneItemSelect, SetSelect);
    }

    void InitInspector()
    {
        // Widgets are taken by fixed index from the AttributeList lists, so the prefab's list
        // order must match these positions.
        List<UnityEngine.GameObject> vGameObjList = transform.GetComponent<AttributeList>().m_lstGameObj;

        m_Bg = vGameObjList[0].GetComponent<GrayUISprite>();
        m_bg2 = vGameObjList[1].GetComponent<GrayUISprite>();
        m_HeadIcon = vGameObjList[2].GetComponent<GrayUITexture>();
        m_Per = vGameObjList[3];
        m_SelectIcon = vGameObjList[4];

        List<UILabel> vLabelList = transform.GetComponent<AttributeList>().m_lstLabel;

        m_Title = vLabelList[0];

        m_MonsterName = vLabelList[1];

        m_LevelTips = vLabelList[2];

        m_Desc = vLabelList[3];

        List<UIButton> vUIBtnLit = transform.GetComponent<AttributeList>().m_lstUIButton;
        vUIBtnLit[0].onClick.Add(new EventDelegate(SignTypeBtnOnClick));
    }

    /// <summary>
    /// Stays -1 until InitItem runs. A select broadcast of -1 would therefore mark an item that is
    /// not yet initialized.
    /// </summary>
    int Index = -1;


    public void InitItem(FB_ShiLianBoss vBossInfo, int index)
    {
        int haveCount = 0;
        // ID 902 gives 374 + 2 = 376, which is within the first range. ID 906 gives 380, which
        // exceeds 379, so it uses 1073 + 0 = 1073. ID 908 gives 1075.
        if (StartMd + vBossInfo.ID - StartCopyId <= StartMdMax)
        {
            haveCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(StartMd + vBossInfo.ID - StartCopyId));
        }
        else
        {
            haveCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(StartMd2 + vBossInfo.ID - StartCopyId2));
        }
        // m_Per is shown only when the mission value is exactly 1.
        if (haveCount == 1)
        {
            m_Per.SetActive(true);
        }
        else
        {
            m_Per.SetActive(false);
        }

        int mMylevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        Index = index;
        CopySceneData = vBossInfo;
        m_Title.text = CopySceneData.CSName;
        m_MonsterName.text = CopySceneData.BossName;
        m_Desc.text = StrDictionary.GetClientDictionaryString_WithNameSex(CopySceneData.DictID);

        m_Bg.spriteName = vBossInfo.BgName;

        // The head icon texture is queued as a load task rather than set directly, so it may
        // appear after the rest of the card.
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(vBossInfo.Bossicon, m_HeadIcon));

        // Below the level limit, the tip is shown and the backgrounds and head icon are grayed.
        // Nothing in this method reverses those states.
        if (mMylevel < CopySceneData.LevelLimit)
        {
            m_LevelTips.gameObject.SetActive(true);
            m_Bg.SetGray();
            m_HeadIcon.SetGray();
            m_bg2.SetGray();
        }
    }

    /// <summary>
    /// Runs as the ShowUI callback for the detail panel and hands it this item's boss ID.
    /// </summary>
    public void SendInfo(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBossCopySceneInfo, Index);
    }

    public void SignTypeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(CommonAudioEffect.INTERFACE_COMMON_COMMONBUTTON);
        // The list is locked first, so the cards behind the detail panel cannot be clicked.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetScrollViewEnable, false);
        UIManager.ShowUI(UIInfo.BossCopySceneInfo, SendInfo);
        // Every card compares this ID with its own Index, so exactly the cards with this ID show
        // the marker.
        CEventManager.Instance.FireEvent(EEventType.Event_BossCopySceneItemSelect, Index);

    }

    void SetSelect(int index)
    {
        m_SelectIcon.SetActive(Index == index);
    }
}
