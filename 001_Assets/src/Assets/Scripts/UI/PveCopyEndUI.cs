/*
 * Shows the end-of-instance result screen and picks one result panel per incoming result. Awake
 * first resolves child objects and per-mode panels from the attribute list, then builds
 * m_allPanels, hides everything and registers the event handlers. Each handler chooses a win or
 * lose panel from the result message and passes it to SetCurrentPanel. SetCurrentPanel hides the
 * other listed panels, and ShowPanel then sets the backgrounds, effect and sound before handing
 * the message to the panel's Init. m_currentPanel is the shared target for mask clicks and for the
 * per-second countdown that StartCountDown drives through m_counter and a repeating timer.
 * OnDisable removes every handler and the timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Shark;
using Games.LogicObj;

/// <summary>
/// PVE副本结算UI管理类（副本结算UI）
/// </summary>
public class PveCopyEndUI : ComponentBase
{
    #region 属性
    /// <summary>
    /// Ranking entries from the latest best-damage event, stored by reference. Entry 0 is the one
    /// displayed and is also the target of the add-friend button.
    /// </summary>
    public List<SMDRankUnit> m_RankList = new List<SMDRankUnit>();
    // 主面板
    public GameObject m_mainPanel;
    // 胜利背景
    public GameObject m_winBg;
    // 失败背景
    public GameObject m_loseBg;
    // 今日第一页面
    public GameObject m_BestDamegepanel;
    // 添加伤害排行榜好友的button
    public GameObject m_AddFriendBtn;
    // 竞技场胜利UI面板
    public PvPWinPanel m_pvpWinPanel;

    // 背景
    public GameObject m_BaseWinBg;
    /// <summary>
    /// SetBGAndMask toggles this as one group with m_BaseWinBg, m_basePingJuBg and the two masks
    /// below. Awake shows the group, and the PvP result handler hides it.
    /// </summary>
    public GameObject m_BaseLoseBg;

    // 遮罩
    public GameObject m_BaseMask;
    /// <summary>
    /// Part of the group toggled by SetBGAndMask.
    /// </summary>
    public GameObject m_WinMask;
    /// <summary>
    /// Part of the group toggled by SetBGAndMask.
    /// </summary>
    public GameObject m_LoseMask;

    // 胜利背景特效
    public GameObject m_WinEffect;
    /// <summary>
    /// ShowPanel prefixes this with "WSUIeffect/" and spawns it under m_WinEffect on the "winBG"
    /// sort layer for every win panel except the PvP one.
    /// </summary>
    string m_WinEffectName = "WS_ui_jiesuanshengli_01";
    // 失败背景特效
    public GameObject m_LoseEffect;
    /// <summary>
    /// Spawned under m_LoseEffect on the "loseBG" sort layer for lose panels other than PvP. A
    /// ladder loss uses it only when CopySceneParam is nonzero.
    /// </summary>
    string m_LoseEffectName = "WS_ui_jiesuanshibai_01";

    // 国度攻防战胜利面板
    public GHFSZWinPanel m_ghfszWinPanel;
    // 爬塔普通副本面板
    public TowerNormalWinPanel m_towerNormalWinPanel;
    // 神器副本面板
    public ArtifactWinPanel m_artifactWinPanel;
    // 商净副本面板
    public ShangJingWinPanel m_ShangJingWinPanel;
    // 洗练副本面板
    public XiLianFuBenWinPanel m_XiLianFuBenWinPanel;
    // 魔能飞弦面板
    public MoNengFeiXuWinPanel m_MoNengFeiXuWinPanel;
    // 幻天神殿面板
    public HuanTianShenDianWinPanel m_HuanTianShenDianWinPanel;
    // 天道生원副本面板
    public TianDaoShengYuanWinPanel m_TianDaoShengYuanWinPanel;
    // 魔酋之王副本面板
    public ModuodoushouWinPanel m_ModuoWinPanel;
    // 魔酋之王失败副本面板
    public ModuodoushouLosePanel m_ModuoLosePanel;
    /// <summary>
    /// UpdateJuLingPanel shows this panel whatever the result flag says. It is not in ShowPanel's
    /// lose check, so it always gets the win background, effect and sound.
    /// </summary>
    public JuLingWinPanel m_JuLingWinPanel;

    // 金币副本面板
    public BindMoneyCopySceneWin m_BindCsWindPanel;
    /// <summary>
    /// Shown by the failure branch of UpdateBindCSPanel. It is listed in ShowPanel's lose check.
    /// </summary>
    public BindMoneyCopySceneLose m_BindCsLosePanel;

    // 聚魂秘境胜利面板
    public JuHunWinPanel m_JuhunCSWinPanel;
    // 聚魂秘境失败面板
    public JuHunLosePanel m_JuhunCSLosePanel;

    // 卡牌副本面板
    public CardCopySceneWinPanel m_CardCsWinPanel;
    // 换职副本面板
    public ChangeJobWinPanel m_ChangeJobWinPanel;
    // 经验副本面板
    public ExpCSEndPanel m_ExpCSEndPanel;
    // 底部提示文本框
    public UILabel m_bottomTipsLabel;

    // 角色名称文本框
    public UILabel m_RoleName;
    // 伤害文本框
    public UILabel m_Damage;
    // 门派精灵
    public UISprite m_MenPai;

    /// <summary>
    /// Every panel from here down to m_ChangeJobLosePanel is matched by reference in ShowPanel's
    /// lose check. That check turns m_loseBg on and the win background off.
    /// </summary>
    public TowerLosePanel m_towerLosePanel;
    /// <summary>
    /// The only lose panel that gets the lose sound but neither the lose effect nor the rating
    /// effect.
    /// </summary>
    public PvPLosePanel m_pvpLosePanel;

    public GHFSZLosePanel m_ghfszLosePanel;

    public ArtifactLosePanel m_artifactLosePanel;

    public ShangJingLosePanel m_ShangJingLosePanel;

    public XiLianFuBenLosePanel m_XiLianFuBenLosePanel;

    public TianDaoShengYuanLosePanel m_TianDaoShengYuanLosePanel;

    public MoNengFeiXuLosePanel m_MoNengFeiXuLosePanel;

    public HuanTianShenDianLosePanel m_HuanTianShenDianLosePanel;

    public CardCopySceneLosePanel m_CardCsLosePanel;

    public ChangeJobLosePanel m_ChangeJobLosePanel;

    /// <summary>
    /// UpdateMarryFubenUI shows this panel for any result, with the win background and sound.
    /// </summary>
    public MarryFuBenWinPanel m_MarryFubenWinPanel;

    /// <summary>
    /// Shown by ShowLadderEnd when the result is a success.
    /// </summary>
    public LadderWinPanel m_LadderWinPanel;
    /// <summary>
    /// On a ladder loss, ShowPanel reads CopySceneParam. When it is 0, the rating effect is spawned
    /// and m_basePingJuBg stays visible. Any other value hides that background and plays the normal
    /// lose effect.
    /// </summary>
    public LadderLosePanel m_LadderLosePanel;

    /// <summary>
    /// UpdateSealPanel only handles success. A failed seal result leaves whatever panel is current
    /// untouched.
    /// </summary>
    public LevelSealWinPanel m_SealWinPanel;

    /// <summary>
    /// Private and filled only from attribute slot 48. UpDateDorveraFaMoKuPanel picks it when the
    /// message is not a timeout.
    /// </summary>
    DorveraFaMoKuWinPanel m_DorveraFaMoKuWinPanel;
    /// <summary>
    /// Filled from slot 49 and picked when the message reports a timeout.
    /// </summary>
    DorveraFaMoKuLosePanel m_DorveraFaMoKuLosePanel;

    /// <summary>
    /// Success panel for the gold-select event. That event's failure branch reuses
    /// m_CardCsLosePanel.
    /// </summary>
    public CoinSCWinPanel m_CoinSelectPanel;

    /// <summary>
    /// Success panel for the XiLian end event. Its failure branch also reuses m_CardCsLosePanel.
    /// </summary>
    XiLianCSWinPanel m_XiLianWinPanel;
    /// <summary>
    /// UpdateCombatPetEndPanel picks this panel or the lose panel below from IsSuccess.
    /// </summary>
    CombatPetWinPanel m_CombatPetWinPanel;
    CombatPetLosePanel m_CombatPetLosePanel;

    /// <summary>
    /// Filled from slots 61 and 62 and hidden together with the rest by HideAllPanel.
    /// </summary>
    ZhanJiaCSWinPanel m_ZhanJiaWinPanel;
    ZhanJiaCSLosePanel m_ZhanJiaLosePanel;

    /// <summary>
    /// Shown only when the XuLing result reports success.
    /// </summary>
    XuLingXianZhenWinPanel m_XuLingWinPanel;

    /// <summary>
    /// Shown only when the XingYu result reports success.
    /// </summary>
    public XingYuWinPanel m_XingYuWinPanel;
    /// <summary>
    /// Seconds left on the return countdown. StartCountDown sets it and UpdateTime decrements it
    /// once per timer tick.
    /// </summary>
    private int m_counter = 0;
    /// <summary>
    /// Panels that HideAllPanel and SetCurrentPanel hide as a group. Awake builds the list after
    /// SetAttributes, so it holds the component references that exist at that moment.
    /// </summary>
    private List<CopyEndBasePanel> m_allPanels;
    /// <summary>
    /// The panel chosen by the latest SetCurrentPanel call, and null until the first result
    /// arrives. Countdown text, CountDownEnd and mask clicks all go to it.
    /// </summary>
    private CopyEndBasePanel m_currentPanel = null;

    /// <summary>
    /// Parent object for the rating effect spawned on a ladder loss with CopySceneParam 0.
    /// </summary>
    private GameObject m_pingJuEffectRoot;
    /// <summary>
    /// 显示评级特效的背景
    /// </summary>
    GameObject m_basePingJuBg;
    /// <summary>
    /// 点击特效的mask（可见时）
    /// </summary>
    GameObject m_canShowUIClickEffectMask = null;

    /// <summary>
    /// 点击特效的mask（不可见时）
    /// </summary>
    GameObject m_cantShowUIClickEffectMask = null;

    /// <summary>
    /// Rating effect name. It gets the same "WSUIeffect/" prefix and is placed on the "pingJuBG"
    /// sort layer.
    /// </summary>
    string m_PingJuEffectName = "WS_ui_jiesuanpingju_01";
    /// <summary>
    /// 倒计时时长(秒)
    /// </summary>
    public const int COUNT_DOWN_TIME_DELAY = 10;

    /// <summary>
    /// Shortcut to the main player. UpdateBestDamagePanelInfo uses it to hide the add-friend button
    /// when the top entry is the player.
    /// </summary>
    private Obj_MainPlayer vMainPlayer
    {
        get
        {
            return ObjManager.Instance.MainPlayer;
        }
    }
    #endregion


    #region 初始化操作
    /// <summary>
    /// 脚本类对象创建后对自身相关属性的赋值操作
    /// </summary>
    public override void Awake()
    {
        // Must run first, because every step below reads fields that SetAttributes fills.
        SetAttributes();
        // Clears cached UI and closes open tips before the result screen takes over.
        UIManager.ClearAllCacheUI();
        UIManager.CloseAllTipUI();
        // Stores the field values as they are now. Reassigning a field later would not change the
        // list entry.
        m_allPanels = new List<CopyEndBasePanel>();
        m_allPanels.Add(m_pvpWinPanel);
        m_allPanels.Add(m_ghfszWinPanel);
        m_allPanels.Add(m_towerNormalWinPanel);
        m_allPanels.Add(m_artifactWinPanel);
        m_allPanels.Add(m_ShangJingWinPanel);
        m_allPanels.Add(m_CardCsWinPanel);
        m_allPanels.Add(m_MoNengFeiXuWinPanel);
        m_allPanels.Add(m_ModuoWinPanel);
        m_allPanels.Add(m_JuhunCSWinPanel);
        m_allPanels.Add(m_JuhunCSLosePanel);
        m_allPanels.Add(m_BindCsWindPanel);
        m_allPanels.Add(m_BindCsLosePanel);
        m_allPanels.Add(m_ModuoLosePanel);
        m_allPanels.Add(m_JuLingWinPanel);
        m_allPanels.Add(m_ChangeJobWinPanel);

        m_allPanels.Add(m_towerLosePanel);
        m_allPanels.Add(m_pvpLosePanel);
        m_allPanels.Add(m_ghfszLosePanel);
        m_allPanels.Add(m_artifactLosePanel);
        m_allPanels.Add(m_ShangJingLosePanel);
        m_allPanels.Add(m_CardCsLosePanel);
        m_allPanels.Add(m_MoNengFeiXuLosePanel);

        m_allPanels.Add(m_ChangeJobLosePanel);
        m_allPanels.Add(m_XiLianFuBenLosePanel);

        m_allPanels.Add(m_LadderWinPanel);
        m_allPanels.Add(m_LadderLosePanel);
        m_allPanels.Add(m_SealWinPanel);

        m_allPanels.Add(m_DorveraFaMoKuLosePanel);
        m_allPanels.Add(m_DorveraFaMoKuWinPanel);

        m_allPanels.Add(m_TianDaoShengYuanWinPanel);
        m_allPanels.Add(m_TianDaoShengYuanLosePanel);

        m_allPanels.Add(m_MarryFubenWinPanel);

        m_allPanels.Add(m_CoinSelectPanel);

        m_allPanels.Add(m_XiLianWinPanel);

        m_allPanels.Add(m_CombatPetWinPanel);
        m_allPanels.Add(m_CombatPetLosePanel);

        m_allPanels.Add(m_ZhanJiaWinPanel);
        m_allPanels.Add(m_ZhanJiaLosePanel);

        m_allPanels.Add(m_XuLingWinPanel);
        m_allPanels.Add(m_XingYuWinPanel);

        // Starts with every listed panel and the bottom tips hidden, so only the panel a later
        // result event selects becomes visible.
        HideAllPanel();
        // Shows the shared backgrounds and masks by default. Only the PvP handler turns them off.
        SetBGAndMask(true);
        // Registers all result handlers and fires Event_ShowBestDamagePanel right after setup, so
        // ranking data can arrive once the screen exists.
        OnEnable();

    }

    /// <summary>
    /// 获取物体上的组件属性
    /// </summary>
    private void SetAttributes()
    {
        // Each slot index is bound to one specific object. For example, 5 is the PvP win panel, 52
        // is the JuHun lose panel and 53–55 are the rating root, rating background and second
        // mask. Reordering the list would break every binding that follows.
        AttributeList vObjAttrList = GetAttrList();

        // Slots 0–4 are used as plain GameObjects, not as panel components.
        m_mainPanel = vObjAttrList.m_lstGameObj[0];
        m_winBg = vObjAttrList.m_lstGameObj[1];
        m_loseBg = vObjAttrList.m_lstGameObj[2];
        m_BestDamegepanel = vObjAttrList.m_lstGameObj[3];
        m_AddFriendBtn = vObjAttrList.m_lstGameObj[4];
        // The only CheckAndAddComp call here that passes true as the second argument. Its effect
        // is defined inside CheckAndAddComp.
        m_pvpWinPanel = CheckAndAddComp<PvPWinPanel>(vObjAttrList.m_lstGameObj[5], true);
        m_BaseWinBg = vObjAttrList.m_lstGameObj[6];
        m_BaseLoseBg = vObjAttrList.m_lstGameObj[7];
        m_BaseMask = vObjAttrList.m_lstGameObj[8];
        m_WinMask = vObjAttrList.m_lstGameObj[9];
        m_LoseMask = vObjAttrList.m_lstGameObj[10];
        // 胜利背景特效
        m_WinEffect = vObjAttrList.m_lstGameObj[11];
        m_LoseEffect = vObjAttrList.m_lstGameObj[12];
        m_ghfszWinPanel = CheckAndAddComp<GHFSZWinPanel>(vObjAttrList.m_lstGameObj[13]);
        m_towerNormalWinPanel = CheckAndAddComp<TowerNormalWinPanel>(vObjAttrList.m_lstGameObj[14]);
        m_artifactWinPanel = CheckAndAddComp<ArtifactWinPanel>(vObjAttrList.m_lstGameObj[15]);
        m_ShangJingWinPanel = CheckAndAddComp<ShangJingWinPanel>(vObjAttrList.m_lstGameObj[16]);
        m_XiLianFuBenWinPanel = CheckAndAddComp<XiLianFuBenWinPanel>(vObjAttrList.m_lstGameObj[17]);
        m_MoNengFeiXuWinPanel = CheckAndAddComp<MoNengFeiXuWinPanel>(vObjAttrList.m_lstGameObj[18]);
        m_HuanTianShenDianWinPanel = CheckAndAddComp<HuanTianShenDianWinPanel>(vObjAttrList.m_lstGameObj[19]);
        m_TianDaoShengYuanWinPanel = CheckAndAddComp<TianDaoShengYuanWinPanel>(vObjAttrList.m_lstGameObj[20]);
        m_ModuoWinPanel = CheckAndAddComp<ModuodoushouWinPanel>(vObjAttrList.m_lstGameObj[21]);
        m_ModuoLosePanel = CheckAndAddComp<ModuodoushouLosePanel>(vObjAttrList.m_lstGameObj[22]);

        m_JuLingWinPanel = CheckAndAddComp<JuLingWinPanel>(vObjAttrList.m_lstGameObj[23]);

        m_BindCsWindPanel = CheckAndAddComp<BindMoneyCopySceneWin>(vObjAttrList.m_lstGameObj[24]);
        m_BindCsLosePanel = CheckAndAddComp<BindMoneyCopySceneLose>(vObjAttrList.m_lstGameObj[25]);

        m_JuhunCSWinPanel = CheckAndAddComp<JuHunWinPanel>(vObjAttrList.m_lstGameObj[26]);
        // Read from slot 52, out of the sequential order used around it.
        m_JuhunCSLosePanel = CheckAndAddComp<JuHunLosePanel>(vObjAttrList.m_lstGameObj[52]);

        m_CardCsWinPanel = CheckAndAddComp<CardCopySceneWinPanel>(vObjAttrList.m_lstGameObj[27]);

        m_ChangeJobWinPanel = CheckAndAddComp<ChangeJobWinPanel>(vObjAttrList.m_lstGameObj[28]);

        m_ExpCSEndPanel = CheckAndAddComp<ExpCSEndPanel>(vObjAttrList.m_lstGameObj[29]);

        // Slots 30–33 are read with GetComponent, so these fields hold the label or sprite
        // components rather than the objects.
        m_bottomTipsLabel = vObjAttrList.m_lstGameObj[30].GetComponent<UILabel>();

        m_RoleName = vObjAttrList.m_lstGameObj[31].GetComponent<UILabel>();
        m_Damage = vObjAttrList.m_lstGameObj[32].GetComponent<UILabel>();
        m_MenPai = vObjAttrList.m_lstGameObj[33].GetComponent<UISprite>();

        m_towerLosePanel = CheckAndAddComp<TowerLosePanel>(vObjAttrList.m_lstGameObj[34]);
        m_pvpLosePanel = CheckAndAddComp<PvPLosePanel>(vObjAttrList.m_lstGameObj[35]);

        m_ghfszLosePanel = CheckAndAddComp<GHFSZLosePanel>(vObjAttrList.m_lstGameObj[36]);

        m_artifactLosePanel = CheckAndAddComp<ArtifactLosePanel>(vObjAttrList.m_lstGameObj[37]);

        m_ShangJingLosePanel = CheckAndAddComp<ShangJingLosePanel>(vObjAttrList.m_lstGameObj[38]);

        m_XiLianFuBenLosePanel = CheckAndAddComp<XiLianFuBenLosePanel>(vObjAttrList.m_lstGameObj[39]);

        m_TianDaoShengYuanLosePanel = CheckAndAddComp<TianDaoShengYuanLosePanel>(vObjAttrList.m_lstGameObj[40]);

        m_MoNengFeiXuLosePanel = CheckAndAddComp<MoNengFeiXuLosePanel>(vObjAttrList.m_lstGameObj[41]);

        m_HuanTianShenDianLosePanel = CheckAndAddComp<HuanTianShenDianLosePanel>(vObjAttrList.m_lstGameObj[42]);
        m_CardCsLosePanel = CheckAndAddComp<CardCopySceneLosePanel>(vObjAttrList.m_lstGameObj[43]);
        m_ChangeJobLosePanel = CheckAndAddComp<ChangeJobLosePanel>(vObjAttrList.m_lstGameObj[44]);

        m_LadderWinPanel = CheckAndAddComp<LadderWinPanel>(vObjAttrList.m_lstGameObj[45]);
        m_LadderLosePanel = CheckAndAddComp<LadderLosePanel>(vObjAttrList.m_lstGameObj[46]);

        m_SealWinPanel = CheckAndAddComp<LevelSealWinPanel>(vObjAttrList.m_lstGameObj[47]);

        m_DorveraFaMoKuWinPanel = CheckAndAddComp<DorveraFaMoKuWinPanel>(vObjAttrList.m_lstGameObj[48]);
        m_DorveraFaMoKuLosePanel = CheckAndAddComp<DorveraFaMoKuLosePanel>(vObjAttrList.m_lstGameObj[49]);

        // This mask's UIButton forwards clicks to MaskOnClck. SetUIClickEffectCantShowMask and
        // SetUIClickEffectCanShowMask toggle its BoxCollider.
        m_canShowUIClickEffectMask = vObjAttrList.m_lstGameObj[50];

        // 添加好友
        UIButton vAddFriendBtn = vObjAttrList.m_lstGameObj[51].GetComponent<UIButton>();

        m_pingJuEffectRoot = vObjAttrList.m_lstGameObj[53];
        m_basePingJuBg = vObjAttrList.m_lstGameObj[54];

        m_cantShowUIClickEffectMask = vObjAttrList.m_lstGameObj[55];
        // The second mask starts inactive.
        m_cantShowUIClickEffectMask.SetActive(false);

        // Clicks on the mask reach the current panel through MaskOnClck.
        m_canShowUIClickEffectMask.GetComponent<UIButton>().onClick.Add(new EventDelegate(MaskOnClck));

        // The button acts on m_RankList[0], so it depends on a ranking event having arrived first.
        vAddFriendBtn.onClick.Add(new EventDelegate(OnClickAddFriendBtn));

        m_MarryFubenWinPanel = CheckAndAddComp<MarryFuBenWinPanel>(vObjAttrList.m_lstGameObj[56]);

        m_CoinSelectPanel = CheckAndAddComp<CoinSCWinPanel>(vObjAttrList.m_lstGameObj[57]);

        m_XiLianWinPanel = CheckAndAddComp<XiLianCSWinPanel>(vObjAttrList.m_lstGameObj[58]);

        m_CombatPetWinPanel = CheckAndAddComp<CombatPetWinPanel>(vObjAttrList.m_lstGameObj[59]);
        m_CombatPetLosePanel = CheckAndAddComp<CombatPetLosePanel>(vObjAttrList.m_lstGameObj[60]);

        m_ZhanJiaWinPanel = CheckAndAddComp<ZhanJiaCSWinPanel>(vObjAttrList.m_lstGameObj[61]);
        m_ZhanJiaLosePanel = CheckAndAddComp<ZhanJiaCSLosePanel>(vObjAttrList.m_lstGameObj[62]);

        m_XuLingWinPanel = CheckAndAddComp<XuLingXianZhenWinPanel>(vObjAttrList.m_lstGameObj[63]);

        m_XingYuWinPanel = CheckAndAddComp<XingYuWinPanel>(vObjAttrList.m_lstGameObj[64]);
    }
    public override void OnDestroy()
    {
        // Closes tips again when the screen is destroyed, matching the cleanup done in Awake and
        // OnEnable.
        UIManager.CloseAllTipUI();
    }
    /// <summary>
    /// 隐藏所有UI面板
    /// </summary>
    private void HideAllPanel()
    {
        // Hides the bottom tips label too. SetBottomTips re-activates it on its first call.
        m_bottomTipsLabel.gameObject.SetActive(false);
        for (int i = 0; i < m_allPanels.Count; ++i)
        {
            m_allPanels[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置背景与遮罩
    /// </summary>
    /// <param name="bOpen"></param>
    private void SetBGAndMask(bool bOpen)
    {
        // true shows the win, lose and rating backgrounds together with both masks. false hides
        // all five. ShowPanel then turns the win or lose background on again by itself.
        m_BaseWinBg.SetActive(bOpen);
        m_BaseLoseBg.SetActive(bOpen);
        m_basePingJuBg.SetActive(bOpen);
        m_WinMask.SetActive(bOpen);
        m_LoseMask.SetActive(bOpen);
    }

    /// <summary>
    /// 设置特效点击Mask不可见
    /// </summary>
    public void SetUIClickEffectCantShowMask()
    {
        // With the collider disabled, NGUI stops delivering clicks on the mask, so MaskOnClck no
        // longer fires, while the object stays visible. Tower results call this before choosing a
        // panel.
        m_canShowUIClickEffectMask.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 设置特效点击Mask可见
    /// </summary>
    public void SetUIClickEffectCanShowMask()
    {
        // Re-enables the collider so mask clicks reach MaskOnClck again.
        m_canShowUIClickEffectMask.GetComponent<BoxCollider>().enabled = true;
    }

    private void DelayShow()
    {
        // Moves the main panel back to its parent's origin.
        m_mainPanel.transform.localPosition = Vector3.zero;
    }
    private void SetCurrentPanel(CopyEndBasePanel currPanel, object vObjMsg)
    {

        // A second result for the same panel skips the hide loop but still reruns ShowPanel with
        // the new message, so the effect, sound and Init repeat.
        if (m_currentPanel == currPanel)
        {
            ShowPanel(m_currentPanel, vObjMsg);
            return;
        }
        // The comparison uses the panel still stored in m_currentPanel, which is the previous one
        // because it has not been replaced yet. The new panel's root is activated later in
        // ShowPanel.
        for (int i = 0; i < m_allPanels.Count; ++i)
        {
            if (m_allPanels[i] != m_currentPanel)
            {
                m_allPanels[i].gameObject.SetActive(false);
            }
        }
        // Stored before ShowPanel, so countdown and mask callbacks reach the new panel even while
        // its Init is running.
        m_currentPanel = currPanel;
        ShowPanel(m_currentPanel, vObjMsg);
    }
    /// <summary>
    /// 显示面板
    /// </summary>
    /// <param name="panel"></param>
    private void ShowPanel(CopyEndBasePanel panel, object vObjMsg)
    {
        // A null panel gets nothing, whether background, effect, sound or Init.
        if (panel != null)
        {
            // Decides win or lose purely by reference against the lose-panel fields, and any panel
            // not listed counts as a win. For example, the gold-select failure passes
            // m_CardCsLosePanel, which is listed, so it gets the lose background.
            m_loseBg.SetActive((panel == m_pvpLosePanel) || (panel == m_towerLosePanel) ||
                (panel == m_ghfszLosePanel) || (panel == m_artifactLosePanel) ||
                (panel == m_ShangJingLosePanel) || (panel == m_MoNengFeiXuLosePanel) ||
                (panel == m_ChangeJobLosePanel) || (panel == m_XiLianFuBenLosePanel) ||
                (panel == m_ModuoLosePanel) || (panel == m_CardCsLosePanel) ||
                (panel == m_LadderLosePanel) || (panel == m_TianDaoShengYuanLosePanel) ||
                (panel == m_HuanTianShenDianLosePanel) || (panel == m_BindCsLosePanel) ||
                (panel == m_DorveraFaMoKuLosePanel) || (panel == m_JuhunCSLosePanel) ||
                (panel == m_CombatPetLosePanel) || (panel == m_ZhanJiaLosePanel));

            // The win background is the inverse of the lose background, so exactly one of the two
            // is active after this step.
            m_winBg.SetActive(!m_loseBg.activeSelf);

            if (m_loseBg.activeSelf)        //失败
            {
                // Sound 23002 plays for every lose panel, PvP included.
                GameManager.gameManager.SoundManager.PlaySoundEffect(23002);
                // PvP losses take no effect branch at all.
                if (panel != m_pvpLosePanel)
                {
                    //处理下评级：
                    if (panel == m_LadderLosePanel)
                    {
                        // Ladder losses arrive through ShowLadderEnd, which receives
                        // GC_CopySceneEnd, so the cast matches on that path.
                        var vLose = (vObjMsg as GC_CopySceneEnd);
                        // A CopySceneParam of 0 selects the rating effect under m_pingJuEffectRoot
                        // on the "pingJuBG" layer, and m_basePingJuBg stays active from Awake.
                        if (vLose.CopySceneParam == 0)
                        {
                            //这里使用的是评级字体
                            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_PingJuEffectName, m_pingJuEffectRoot,
                                sortLayer: "pingJuBG");
                        }
                        else
                        {
                            // Hides the rating background before spawning the ordinary lose
                            // effect.
                            m_basePingJuBg.SetActive(false);
                            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_LoseEffectName, m_LoseEffect, sortLayer: "loseBG");
                        }
                    }
                    else
                    {
                        // Every non-ladder, non-PvP loss hides the rating background and shows the
                        // standard lose effect.
                        m_basePingJuBg.SetActive(false);
                        EffectManager.Instance.CreateEffect("WSUIeffect/" + m_LoseEffectName, m_LoseEffect, sortLayer: "loseBG");
                    }
                }

            }
            else            //胜利
            {
                // Every win panel except the PvP one gets the win effect.
                if (panel != m_pvpWinPanel)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/" + m_WinEffectName, m_WinEffect, sortLayer: "winBG");
                }

                // Sound 22029 plays for every win, PvP included.
                GameManager.gameManager.SoundManager.PlaySoundEffect(22029);

                //渠道数据跟踪
                if ((GameManager.gameManager.RunningScene == 52) && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SINGLETOWER) == 101))
                {
                    JsonData vEventNumJson = ChanConnector.GetJsonData();
                    vEventNumJson["event_type"] = "EventActivityComplete";
                    vEventNumJson["ActivityName"] = "Tower01";
                    // Concatenating with "" turns 3 into the string "3".
                    vEventNumJson["ActivityID"] = 3 + "";
                    vEventNumJson["ActivityClass"] = "Tower";
                    // The JSON filled above is handed to SdkEvent.Dot.
                    SdkEvent.Dot(vEventNumJson);
                }
            }
            // Order matters: the root is activated, then ProcessInit(null) runs, then Init
            // receives this screen and the message. Init can therefore call back into
            // SetBottomTips, ClosePanel or the mask setters.
            panel.SetRootObjActive(true);
            panel.ProcessInit(null);
            panel.Init(this, vObjMsg);
        }
    }
    #endregion

    #region 事件处理

    /// <summary>
    /// 处理竞技场结算信息
    /// </summary>
    /// <param name="vMsg"></param>
    #region 竞技场
    private void UpdatePvPPanel(GC_PvpBattleResult vMsg)
    {
        // Hides the shared backgrounds and masks for PvP results. Nothing else in this class turns
        // them back on afterwards.
        SetBGAndMask(false);
        if (vMsg.Win)
        {
            SetCurrentPanel(m_pvpWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_pvpLosePanel, vMsg);
        }
    }
    #endregion

    /// <summary>
    /// 根据副本类型开始倒计时
    /// </summary>
    public void StartCountDown()
    {
        // Reads the limit row for the copy scene id stored in the player data pool. That row
        // decides the countdown length.
        FB_CopySceneLimit vDataCopyLimitData = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);

        // Repeats every second. The id is kept in nTimeId so OnDisable can remove the timer.
        nTimeId = CreateAndAddTimer(0f, 1.0f, -1, false, UpdateTime, null);
        int nCountTime = 0;
        //计算倒计时
        if (vDataCopyLimitData != null)
        {
            // WaitEndTime is in milliseconds, and integer division truncates it: 15500 becomes 15.
            // The first matching rule below wins, so a type-1 row with id 55 takes the type-1
            // rule.
            nCountTime = vDataCopyLimitData.WaitEndTime / 1000;
            if (vDataCopyLimitData.CopySceneType == 1)
                nCountTime = nCountTime - COUNT_DOWN_TIME_DELAY + 1;
            else if (vDataCopyLimitData.Id == 55 || vDataCopyLimitData.Id == 56)
                nCountTime = nCountTime - 4;
            else if (vDataCopyLimitData.CopySceneType == 8)
                nCountTime = nCountTime - 8;
            else if (vDataCopyLimitData.Id >= 1501 && vDataCopyLimitData.Id <= 1599)
                nCountTime = nCountTime - 6;
            else if (vDataCopyLimitData.Id >= 1600 && vDataCopyLimitData.Id <= 1610)
                nCountTime = nCountTime - 8;
        }
        else
        {
            // Without a limit row, the countdown is 10 seconds.
            nCountTime = COUNT_DOWN_TIME_DELAY;
        }
        m_counter = nCountTime;
        // Pushes the starting value to the panel at once, before the first tick.
        UpdateCountDownTxt(m_counter);
    }

    /// <summary>
    /// 更新倒计时文本显示
    /// </summary>
    /// <param name="counter"></param>
    private void UpdateCountDownTxt(int counter)
    {
        // No text is shown until a panel has been selected.
        if (m_currentPanel != null)
        {
            m_currentPanel.UpdateReturnBtnCountDownTxt(counter);
        }
    }

    /// <summary>
    /// 倒计时定时器
    /// </summary>
    /// <param name="obj"></param>
    private void UpdateTime(object obj)
    {
        // Decrements before displaying. Starting from 6, the ticks show 5, 4, 3, 2, 1 and 0.
        --m_counter;
        UpdateCountDownTxt(m_counter);
        // CountDownEnd runs only on the tick where the counter equals exactly 0. A starting value
        // of 0 or less never reaches that match.
        if (m_counter == 0)
        {
            if (m_currentPanel != null)
            {
                m_currentPanel.CountDownEnd();
            }
        }
    }

    public void ClosePanel()
    {
        // The scene-class row of the running scene decides how the screen closes. If there is no
        // row, nothing is closed.
        int nScene = GameManager.gameManager.RunningScene;
        FB_SceneClass vData = FB_SceneClassProvider.Instance.GetDataById(nScene);
        if (vData != null)
        {
            if (0 != vData.Type)
            {
                // A nonzero Type closes the UI with the extra flags false and true. Type 0 uses
                // the default CloseUI.
                UIManager.CloseUI(EUIID.UI_CopySceneEndPanel, false, true);
            }
            else
            {
                UIManager.CloseUI(EUIID.UI_CopySceneEndPanel);
            }
        }
    }

    public void ClosePanelByLose()
    {
        // Always uses the default CloseUI, whatever the scene type.
        UIManager.CloseUI(EUIID.UI_CopySceneEndPanel);
    }

    /// <summary>
    /// 处理封魔结算信息
    /// </summary>
    /// <param name="vMsg"></param>
    private void UpdateSealPanel(GC_CopySceneEnd vMsg)
    {
        // A failed seal result is ignored, with no panel change.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_SealWinPanel, vMsg);
        }
    }

    #region 爬塔
    /// <summary>
    /// 处理爬塔结算面板
    /// </summary>
    /// <param name="vMsg"></param>
    private void UpdateTowerPanel(GC_CopySceneEnd vMsg)
    {
        // Tower results disable the mask click before the panel is shown.
        SetUIClickEffectCantShowMask();
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_towerNormalWinPanel, vMsg);
            // Records the tower success in the player data pool, where other code can read it.
            GameManager.gameManager.PlayerDataPool.IsTowerSuccess = true;
        }
        else
        {
            SetCurrentPanel(m_towerLosePanel, vMsg);
            // On a tower loss, fires Event_SetSkillRootOtherBtnState with true.
            CEventManager.Instance.FireEvent(EEventType.Event_SetSkillRootOtherBtnState, true);
        }
    }
    #endregion

    #region 潜伏魔窟
    /// <summary>
    /// 处理潜伏魔窟面板
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpDateDorveraFaMoKuPanel(GC_BossGongChengEnd vMsg)
    {
        // A win here means the message is not a timeout. Every timeout maps to the lose panel.
        if (!vMsg.IsTimeOut)
        {
            SetCurrentPanel(m_DorveraFaMoKuWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_DorveraFaMoKuLosePanel, vMsg);
        }
    }
    #endregion

    #region 商净
    /// <summary>
    /// 处理商净结算面板
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateShangJingPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_ShangJingWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_ShangJingLosePanel, vMsg);
        }
    }
    #endregion

    #region 卡牌副本
    /// <summary>
    /// 处理卡牌副本结算面板
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateCardPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_CardCsWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_CardCsLosePanel, vMsg);
        }
    }

    #endregion

    #region 魔酋副本
    /// <summary>
    /// 魔酋副本结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateModuoPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_ModuoWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_ModuoLosePanel, vMsg);
        }
    }
    #endregion

    /// <summary>
    /// 聚灵副本
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateJuLingPanel(GC_CopySceneEnd vMsg)
    {
        SetCurrentPanel(m_JuLingWinPanel, vMsg);
    }

    /// <summary>
    /// 聚魂秘境
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateJuHunCSPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_JuhunCSWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_JuhunCSLosePanel, vMsg);
        }
    }

    /// <summary>
    /// 金币副本
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateBindCSPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_BindCsWindPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_BindCsLosePanel, vMsg);
        }
    }

    #region 国度攻防战
    /// <summary>
    /// 处理国度攻防战结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateGuildDefenceBattleEndUI(GC_GuildDefenceBattleEnd vMsg)
    {
        // Only a Point of exactly 0 counts as a loss. Every other value, negative included, shows
        // the win panel.
        if (vMsg.Point == 0)
        {
            SetCurrentPanel(m_ghfszLosePanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_ghfszWinPanel, vMsg);
        }
    }
    #endregion

    #region 神器副本
    /// <summary>
    /// 处理神器副本结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateArtifactCopySceneEndUI(GC_ArtifactCopySceneEnd vMsg)
    {
        // Requires both WinSpecified and Win, so a message that leaves Win unset falls to the lose
        // panel.
        if (vMsg.WinSpecified && vMsg.Win)
        {
            SetCurrentPanel(m_artifactWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_artifactLosePanel, vMsg);
        }
    }
    #endregion

    #region 天道生원

    /// <summary>
    /// 处理天道生원结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateTianDaoShengYuanEndUI(GC_TianDaoShengYuanEnd vMsg)
    {
        // IsWin picks the win or lose panel.
        if (vMsg.IsWin)
        {
            SetCurrentPanel(m_TianDaoShengYuanWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_TianDaoShengYuanLosePanel, vMsg);
        }
    }
    #endregion

    #region 幻天神殿

    /// <summary>
    /// 处理幻天神殿结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateHuanTianShenDianEndUI(GC_HuanTianShenDianEnd vMsg)
    {
        // IsWin picks the win or lose panel.
        if (vMsg.IsWin)
        {
            SetCurrentPanel(m_HuanTianShenDianWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_HuanTianShenDianLosePanel, vMsg);
        }
    }

    #endregion

    #region 洗练副本
    /// <summary>
    /// 处理洗练副本结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateXiLianFuBenEndUI(GC_XiLianFuBenEnd vMsg)
    {
        // IsWin picks the win or lose panel.
        if (vMsg.IsWin)
        {
            SetCurrentPanel(m_XiLianFuBenWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_XiLianFuBenLosePanel, vMsg);
        }
    }
    #endregion

    #region 魔能飞弦
    /// <summary>
    /// 处理魔能飞弦副本结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateMoNengFeiXuEndUI(GC_MoNengFeiXuEnd vMsg)
    {
        // IsSuccess picks the win or lose panel.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_MoNengFeiXuWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_MoNengFeiXuLosePanel, vMsg);
        }
    }
    #endregion

    #region 换职副本

    /// <summary>
    /// 处理换职副本结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateChangeJobEndUI(GC_ChangeJobCopyEnd vMsg)
    {
        // IsSuccess picks the win or lose panel.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_ChangeJobWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_ChangeJobLosePanel, vMsg);
        }
    }
    #endregion

    #region 天梯副本
    /// <summary>
    /// 天梯副本
    /// </summary>
    /// <param name="vMsg"></param>
    public void ShowLadderEnd(GC_CopySceneEnd vMsg)
    {
        // IsSuccess picks the panel. The lose panel's further choice on CopySceneParam happens in
        // ShowPanel.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_LadderWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_LadderLosePanel, vMsg);
        }
    }
    #endregion

    #region 经验副本

    /// <summary>
    /// 处理经验副本结算
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateExpCSEndUI(GC_ExpCSUI vMsg)
    {
        // One panel for both outcomes. It is not in the lose check, so ShowPanel always treats it
        // as a win.
        SetCurrentPanel(m_ExpCSEndPanel, vMsg);
    }
    #endregion


    #region  姻缘副本
    /// <summary>
    ///  姻缘副本
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateMarryFubenUI(GC_CopySceneEnd vMsg)
    {
        // Shown for every marriage result, always with the win background, effect and sound.
        SetCurrentPanel(m_MarryFubenWinPanel, vMsg);
    }

    #endregion

    #region 金币副本

    public void UpdateCoinSceneSelect(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_CoinSelectPanel, vMsg);
        }
        else
        {
            // Failure reuses the card lose panel, so the lose background, sound and effect apply
            // through ShowPanel.
            SetCurrentPanel(m_CardCsLosePanel, vMsg);
        }
    }

    /// <summary>
    /// 洗练副本
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateXiLianWinPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_XiLianWinPanel, vMsg);
        }
        else
        {
            // Failure also reuses the card lose panel.
            SetCurrentPanel(m_CardCsLosePanel, vMsg);
        }
    }


    #endregion

    /// <summary>
    /// 战宠试炼副本
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateCombatPetEndPanel(GC_CopySceneEnd vMsg)
    {
        // IsSuccess picks the combat pet win or lose panel.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_CombatPetWinPanel, vMsg);
        }
        else
        {
            SetCurrentPanel(m_CombatPetLosePanel, vMsg);
        }
    }

    /// <summary>
    /// 神王战甲
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateShenWangZhanJiaEndPanel(GC_CopySceneEnd vMsg)
    {
    }


    /// <summary>
    /// 显现仙阵结束界面
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateXuLingXianZhenEndUI(GC_CopySceneEnd vMsg)
    {
        // A failed result leaves the current panel unchanged.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_XuLingWinPanel, vMsg);
        }
    }

    /// <summary>
    /// 显示星宇副本结算面板
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateXingYuEndUI(GC_CopySceneEnd vMsg)
    {
        // A failed result leaves the current panel unchanged.
        if (vMsg.IsSuccess)
        {
            SetCurrentPanel(m_XingYuWinPanel, vMsg);
        }
    }

    /// <summary>
    /// 点击黑屏上的mask
    /// </summary>
    public void MaskOnClck()
    {
        // Does nothing while no panel has been selected.
        if (m_currentPanel != null)
        {
            m_currentPanel.MaskOnClck();
        }
    }

    /// <summary>
    /// 设置提示文本
    /// </summary>
    /// <param name="sTips"></param>
    public void SetBottomTips(string sTips, bool bIsSuccess = true)
    {
        // The label starts hidden from HideAllPanel and is activated on its first use.
        if (!m_bottomTipsLabel.gameObject.activeSelf)
        {
            m_bottomTipsLabel.gameObject.SetActive(true);
        }

        m_bottomTipsLabel.text = sTips;
        if (bIsSuccess)
        {
            // The offset accumulates: two success calls move the label down by 60 units in total.
            // A call with false leaves the position unchanged.
            m_bottomTipsLabel.transform.localPosition -= new Vector3(0, 30, 0);
        }
    }
    #region 今日最佳界面

    /// <summary>
    /// 今日最佳界面数据更新
    /// </summary>
    /// <param name="rankList"></param>
    private void UpdateBestDamagePanelInfo(List<SMDRankUnit> rankList)
    {
        // An empty list is stored but leaves the best-damage panel in its current state.
        m_RankList = rankList;
        if (m_RankList.Count > 0)
        {
            m_BestDamegepanel.SetActive(true);
            // The name, damage and sect icon each update only when their own flag on the first
            // entry is set.
            if (rankList[0].StrParam1Specified)
                UIManager.SetLabel(m_RoleName, rankList[0].StrParam1);
            if (rankList[0].IntParam1Specified)
                UIManager.SetLabel(m_Damage, Utils.GetHpString(rankList[0].LongParam1));
            if (rankList[0].IntParam2Specified)
                UIManager.SetSprite(m_MenPai, GetMenPaiSpriteName(rankList[0].IntParam2));
            // Hides the button when the top entry is the player or already a friend. Otherwise the
            // button keeps its prefab state.
            if (rankList[0].Guid == vMainPlayer.GUID || GameManager.gameManager.FriendManager.IsFriend(rankList[0].Guid))
                m_AddFriendBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 添加好友按钮被点击时的处理
    /// </summary>
    public void OnClickAddFriendBtn()
    {
        // Already a friend: shows tip 1667117 and stops. Otherwise the entry is added as a friend
        // and then as a recent contact.
        if (GameManager.gameManager.FriendManager.IsFriend(m_RankList[0].Guid))
        {
            MessageTipManager.ShowTips(1667117);
            return;
        }

        GameManager.gameManager.FriendManager.AddFriend(m_RankList[0].Guid);
        GameManager.gameManager.FriendManager.AddRecent(m_RankList[0].Guid, false);
    }

    /// <summary>
    /// 谋的门派头像
    /// </summary>
    /// <param name="nMenPai"></param>
    /// <returns></returns>
    private string GetMenPaiSpriteName(int nMenPai)
    {
        // Integer division drops the last digit: 23 gives "Roleicon_02_2", and 105 gives
        // "Roleicon_010_2".
        return "Roleicon_0" + nMenPai/10 + "_2";
    }
    #endregion
    #endregion

    #region 注册事件中心
    public override void OnEnable()
    {
        // Closes open tips before the handlers are registered.
        UIManager.CloseAllTipUI();

        //显示胜利和失败页面的信息更新
        CEventManager.Instance.RegisterEvent<GC_PvpBattleResult>(EEventType.Event_UpdatePvpCopyEndPanel, UpdatePvPPanel);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateTowerCopyEndPanel, UpdateTowerPanel);
        CEventManager.Instance.RegisterEvent<GC_GuildDefenceBattleEnd>(EEventType.Event_UpdateGuildDefenceBattleEndUI, UpdateGuildDefenceBattleEndUI);
        CEventManager.Instance.RegisterEvent<GC_ArtifactCopySceneEnd>(EEventType.Event_ShowArtifactUI, UpdateArtifactCopySceneEndUI);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateShangJingEndPanel, UpdateShangJingPanel);
        CEventManager.Instance.RegisterEvent<GC_MoNengFeiXuEnd>(EEventType.Event_ShowMoNengFeiXuUI, UpdateMoNengFeiXuEndUI);
        CEventManager.Instance.RegisterEvent<GC_ChangeJobCopyEnd>(EEventType.Event_ChangeJobCopyEndUI, UpdateChangeJobEndUI);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateCardEndPanel, UpdateCardPanel);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateModuoEndPanel, UpdateModuoPanel);
        CEventManager.Instance.RegisterEvent<GC_XiLianFuBenEnd>(EEventType.Event_ShowXiLianFuBenUI, UpdateXiLianFuBenEndUI);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateJuHunCSPanel, UpdateJuHunCSPanel);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateJuLingEndPanel, UpdateJuLingPanel);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateBindCSPanel, UpdateBindCSPanel);
        CEventManager.Instance.RegisterEvent<GC_ExpCSUI>(EEventType.Event_ExpCSEndUI, UpdateExpCSEndUI);

        //实例化今日最佳排行榜预设体，执行相应的逻辑
        CEventManager.Instance.RegisterEvent<List<SMDRankUnit>>(EEventType.Event_UpdateBestDamagePanel, UpdateBestDamagePanelInfo);
        CEventManager.Instance.RegisterEvent<GC_HuanTianShenDianEnd>(EEventType.Event_ShowHuanTianShenDian, UpdateHuanTianShenDianEndUI);
        CEventManager.Instance.RegisterEvent<GC_TianDaoShengYuanEnd>(EEventType.Event_ShowTianDaoShengYuan, UpdateTianDaoShengYuanEndUI);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_ShowLadderEndUI, ShowLadderEnd);
        // Fired after the best-damage handler is registered, so a reply to it finds the handler
        // already in place.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowBestDamagePanel);

        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateSealCopyEndPanel, UpdateSealPanel);
        CEventManager.Instance.RegisterEvent<GC_BossGongChengEnd>(EEventType.Event_UpdateDorveraFaEndPanel, UpDateDorveraFaMoKuPanel);

        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateMarryFubenEndPanel, UpdateMarryFubenUI);

        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateGoldEndPanel, UpdateCoinSceneSelect);

        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateXiLianEndPanel, UpdateXiLianWinPanel);

        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateCombatPetEndPanel, UpdateCombatPetEndPanel);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateZhanJiaCSEndPanel, UpdateShenWangZhanJiaEndPanel);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_XuLingXianZhenEndPanel, UpdateXuLingXianZhenEndUI);
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_XingYuCopySceneEndPanel, UpdateXingYuEndUI);
    }
    #endregion

    #region 取消事件中心
    public override void OnDisable()
    {
        // Mirrors OnEnable one to one. A handler missed here would stay registered on
        // CEventManager after the screen is disabled.
        CEventManager.Instance.UnRegisterEvent<GC_PvpBattleResult>(EEventType.Event_UpdatePvpCopyEndPanel, UpdatePvPPanel);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateModuoEndPanel, UpdateModuoPanel);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateTowerCopyEndPanel, UpdateTowerPanel);
        CEventManager.Instance.UnRegisterEvent<GC_GuildDefenceBattleEnd>(EEventType.Event_UpdateGuildDefenceBattleEndUI, UpdateGuildDefenceBattleEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_ArtifactCopySceneEnd>(EEventType.Event_ShowArtifactUI, UpdateArtifactCopySceneEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateShangJingEndPanel, UpdateShangJingPanel);
        CEventManager.Instance.UnRegisterEvent<GC_MoNengFeiXuEnd>(EEventType.Event_ShowMoNengFeiXuUI, UpdateMoNengFeiXuEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_ChangeJobCopyEnd>(EEventType.Event_ChangeJobCopyEndUI, UpdateChangeJobEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateCardEndPanel, UpdateCardPanel);
        CEventManager.Instance.UnRegisterEvent<GC_XiLianFuBenEnd>(EEventType.Event_ShowXiLianFuBenUI, UpdateXiLianFuBenEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateJuHunCSPanel, UpdateJuHunCSPanel);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateJuLingEndPanel, UpdateJuLingPanel);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateBindCSPanel, UpdateBindCSPanel);
        CEventManager.Instance.UnRegisterEvent<GC_ExpCSUI>(EEventType.Event_ExpCSEndUI, UpdateExpCSEndUI);
        CEventManager.Instance.UnRegisterEvent<List<SMDRankUnit>>(EEventType.Event_UpdateBestDamagePanel, UpdateBestDamagePanelInfo);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_ShowLadderEndUI, ShowLadderEnd);

        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateSealCopyEndPanel, UpdateSealPanel);
        CEventManager.Instance.UnRegisterEvent<GC_BossGongChengEnd>(EEventType.Event_UpdateDorveraFaEndPanel, UpDateDorveraFaMoKuPanel);

        CEventManager.Instance.UnRegisterEvent<GC_HuanTianShenDianEnd>(EEventType.Event_ShowHuanTianShenDian, UpdateHuanTianShenDianEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_TianDaoShengYuanEnd>(EEventType.Event_ShowTianDaoShengYuan, UpdateTianDaoShengYuanEndUI);

        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateMarryFubenEndPanel, UpdateMarryFubenUI);

        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateGoldEndPanel, UpdateCoinSceneSelect);

        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateXiLianEndPanel, UpdateXiLianWinPanel);

        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateCombatPetEndPanel, UpdateCombatPetEndPanel);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_UpdateZhanJiaCSEndPanel, UpdateShenWangZhanJiaEndPanel);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_XuLingXianZhenEndPanel, UpdateXuLingXianZhenEndUI);
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_XingYuCopySceneEndPanel, UpdateXingYuEndUI);

        // Removes the countdown timer. nTimeId is still -1 if StartCountDown never ran.
        CheckAndRemoveTimer(nTimeId);
    }

    /// <summary>
    /// Timer id returned by CreateAndAddTimer in StartCountDown, and -1 before that.
    /// </summary>
    private int nTimeId = -1;
    #endregion
}
