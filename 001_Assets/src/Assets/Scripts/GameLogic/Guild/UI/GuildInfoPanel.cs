/*
 * Drives the guild tab that shows the current guild's summary, its upgrade progress, and a guild
 * boss model rendered into a texture, plus entry buttons to other guild features. Awake binds
 * widgets by index from an AttributeList and wires the buttons, then runs OnEnable, which
 * registers event handlers and draws the initial state; OnDisable unregisters the same handlers
 * and releases the boss model. Button handlers either open other UIs or send CG_ messages, and the
 * panel reflects replies only through the registered CEventManager events, which call the
 * Show/Set/Refresh methods here. Guild data is read from GameManager's GuildManager and
 * PlayerDataPool at call time, except mCurGuildData, which is captured on enable. Two tabs, info
 * and upgrade, share the panel, and mCurClickedGuildBtn records which one is showing.
 */
using System;
using System.Collections.Generic;
using Games.FakeObject;
using Shark;
using UnityEngine;

/// <summary>
/// Tab page of the guild UI; every widget field below is filled by InitInspector, and the handlers
/// dereference them without checks, so Awake must have run first.
/// </summary>
public class GuildInfoPanel : GuildTabTypeBase
{
    /// <summary>
    /// Boss preview model, created lazily by ShowGuildBoss; OnDisable hides it and drops the
    /// reference, so the next enable builds a new one.
    /// </summary>
    public Games.FakeObject.FakeObject m_BossShow;
    GameObject m_GuildInfoBtn;
    GameObject m_GuildUpgradeBtn;
    GameObject TipContainer;
    GameObject ChangeNamePanel;
    GameObject m_GuildName;
    GameObject m_WX;
    GameObject m_GuildDesc;
    GameObject m_GuildInfo;
    GameObject m_GuildUpgrade;
    GameObject m_GuildLuckyPacketAlert;
    GameObject m_GuildFormationAlert;
    GameObject m_GuildBossAlert;
    GameObject m_ReceiveWagesBtn;
    GameObject m_RedPoint;
    GameObject m_Capital;
    private GameObject m_LvMaxRoot;
    private GameObject m_GuildUpgBtn;

    /// <summary>
    /// Bar for capital toward the current level's CostMoney, set only through SetCountBar.
    /// </summary>
    UISlider CapitalBar;
    /// <summary>
    /// Input field of the description editor; ShowContainer seeds it from the shown description.
    /// </summary>
    UIInput m_DescInputField;
    UILabel m_DescLabel;
    /// <summary>
    /// Label inside the description editor whose text and laid-out height are validated before a
    /// change is sent.
    /// </summary>
    UILabel m_ContainerDescLabel;
    UILabel m_ChiefName;
    UILabel m_GuildLevel;
    UILabel m_GuildCode;
    UILabel m_GuildMemberNum;
    UILabel MaintenanceLabel;
    UILabel DividendLabel;
    UILabel LevelLabel;
    UILabel CapitalLabel;
    UILabel UpgradeLabel;
    UILabel m_GuildOnlineNum;
    UITexture m_GuildBossTexture;
    private GameObject m_CreatorInfoTips;
    private UILabel m_CreatorInfoTipsGuildName;
    private UILabel m_CreatorInfoTipsName;
    private UILabel m_CreatorInfoTipsID;
    private const string MarkString = "*";

    /// <summary>
    /// The two upgrade red dots, always set from the same GuildUpgradeRedPoint result.
    /// </summary>
    private GameObject m_UpgradeRedPoint1;
    private GameObject m_UpgradeRedPoint2;

    /// <summary>
    /// Guild snapshot taken in OnEnable; the creator tip, the scene entry message and the
    /// description message read names and ids from it, while ShowLeftGuildBaseInfo reads
    /// GuildManager.CurGuild afresh each time.
    /// </summary>
    private GuildMemberUnit mCurGuildData = null;

    /// <summary>
    /// Selected tab button; the tab click handlers return early when it already matches, and
    /// OnDisable clears it so the next OnEnable redraws the info tab.
    /// </summary>
    private GameObject mCurClickedGuildBtn = null;
    //成员列表
    private GameObject mLastClickedGuildMem = null;
    //升级部分
    private GameObject upgradeBgEffect;
    /// <summary>
    /// Effect paths, each passed to CreateEffect both as the resource and as the effect name.
    /// </summary>
    private string wageEffect = "WSUIeffect/WS_UI_anniutishi_01_pop";
    private string effectName = "WSUIeffect/WS_UI_shili_02_qizi";
    private string effectUpName = "WSUIeffect/WS_UI_shili_03";
    //Boss部分
    private int RoleBaseIDIndex = 0;
    /// <summary>
    /// Effect over the capital bar, shown only while the bar is not empty; see SetCountBar.
    /// </summary>
    private GameObject m_ExpEffectRoot;

    public override void Awake()
    {
        // Must run first: the effect calls below and OnEnable use the objects it binds.
        InitInspector();

        //入帮福利 动效
        GameObject wageBtn = m_ReceiveWagesBtn.transform.Find("Active").gameObject;
        // The wage effect is parented to the button's Active child, so it shows only while that
        // child is active.
        EffectManager.Instance.CreateEffect(wageEffect, wageBtn, 0, wageEffect, -1);
        //提升等级 动效
        EffectManager.Instance.CreateEffect(effectName, upgradeBgEffect, 0, effectName, -1);
        // Calling OnEnable here registers the handlers and draws the first state once the bindings
        // exist.
        OnEnable();
    }

    /// <summary>
    /// Binds fields by fixed position in the lists of the AttributeList on this object, so the
    /// order of objects, labels, buttons and textures in that component must match these indices;
    /// moving an entry rebinds a different widget, or throws when a list is shorter than an index
    /// used here.
    /// </summary>
    void InitInspector()
    {
        AttributeList list = transform.GetComponent<AttributeList>();
        List<GameObject> Gos = list.m_lstGameObj;
        List<UILabel> Labs = list.m_lstLabel;
        List<UISprite> Sprits = list.m_lstSprite;
        List<UITexture> Textures = list.m_lstTexture;
        List<UIButton> uiButtons = list.m_lstUIButton;

        m_GuildInfoBtn = Gos[0];
        m_GuildUpgradeBtn = Gos[1];
        TipContainer = Gos[2];
        ChangeNamePanel = Gos[3];
        m_GuildName = Gos[4];
        m_WX = Gos[5];
        m_GuildDesc = Gos[6];
        m_GuildInfo = Gos[7];
        m_GuildUpgrade = Gos[8];
        m_GuildLuckyPacketAlert = Gos[9];
        m_GuildFormationAlert = Gos[10];
        m_GuildBossAlert = Gos[11];
        m_ReceiveWagesBtn = Gos[12];
        m_RedPoint = Gos[13];
        m_Capital = Gos[14];
        CapitalBar = Gos[15].GetComponent<UISlider>();
        m_DescInputField = Gos[16].GetComponent<UIInput>();
        m_CreatorInfoTips = Gos[17];
        m_ExpEffectRoot = Gos[18];

        m_UpgradeRedPoint1 = Gos[19];
        m_UpgradeRedPoint2 = Gos[20];

        upgradeBgEffect = Gos[21];

        m_LvMaxRoot = Gos[22];

        m_DescLabel = Labs[2];
        m_ContainerDescLabel = Labs[3];
        m_ChiefName = Labs[4];
        m_GuildLevel = Labs[5];
        m_GuildCode = Labs[6];
        m_GuildMemberNum = Labs[7];
        MaintenanceLabel = Labs[8];
        DividendLabel = Labs[9];
        LevelLabel = Labs[10];
        CapitalLabel = Labs[11];
        UpgradeLabel = Labs[12];
        m_CreatorInfoTipsGuildName = Labs[13];
        m_CreatorInfoTipsName = Labs[14];
        m_CreatorInfoTipsID = Labs[15];
        m_GuildOnlineNum = Labs[16];

        // The same button is kept so the upgrade views can hide it at max level, which also
        // removes the way to send CG_UpgradeGuild.
        m_GuildUpgBtn = uiButtons[5].gameObject;
        // The info tab button goes through the sound wrapper, while OnEnable calls
        // OnClickGuildInfoBtn directly, so the initial draw is silent.
        uiButtons[0].onClick.Add(new EventDelegate(OnClickGuildInfoBtnSound));
        uiButtons[1].onClick.Add(new EventDelegate(OnClickGuildCreatorExplainBtn));
        uiButtons[2].onClick.Add(new EventDelegate(OnClickChangeDescBtn));
        uiButtons[3].onClick.Add(new EventDelegate(OnClickHornUI));
        uiButtons[4].onClick.Add(new EventDelegate(OnClickUpgradeBtn));
        uiButtons[5].onClick.Add(new EventDelegate(OnClickGuildUpgradeBtn));
        uiButtons[6].onClick.Add(new EventDelegate(OnClickGuildLuckyPacketBtn));
        uiButtons[7].onClick.Add(new EventDelegate(OnClickBackToSence));
        uiButtons[8].onClick.Add(new EventDelegate(BattleArrayBtnOnClick));
        uiButtons[9].onClick.Add(new EventDelegate(BossBtnOnClick));
        uiButtons[10].onClick.Add(new EventDelegate(WareHouseBtnOnClick));
        uiButtons[11].onClick.Add(new EventDelegate(OnTipContainerBtnClick));
        uiButtons[12].onClick.Add(new EventDelegate(OnTipContainerChangeBtnClick));
        uiButtons[13].onClick.Add(new EventDelegate(OnTipContainerBtnClose));
        uiButtons[14].onClick.Add(new EventDelegate(OnCloseGuildCreatorExplain));
        uiButtons[15].onClick.Add(new EventDelegate(ShopBtnOnClick));
        uiButtons[16].onClick.Add(new EventDelegate(ChangeGuildName));
        m_GuildBossTexture = Textures[0];
    }

    /// <summary>
    /// Runs the text through the chat shield check for the guild channel; used on a new description
    /// before it is sent.
    /// </summary>
    public string ChangeShieldStr(string str)
    {
        return ChatTool.CheckShieldString(str,null,EChannalType.CT_Guild);
    }

    /// <summary>
    /// Builds the boss preview. The boss level picks a table row in steps of ten, that row and
    /// GuildBossId pick a role base, and the role base gives a character model; a missing row
    /// anywhere along the chain leaves the preview as it was, with no error.
    /// </summary>
    void ShowGuildBoss()
    {
        RoleBaseIDIndex = GameManager.gameManager.PlayerDataPool.GuildBossId;
        // Example with integer division: boss levels 1 to 10 give row 1, level 11 gives row 2, and
        // level 25 gives (24 / 10) + 1 = 3.
        FB_GuildBoss guildBoss = FB_GuildBossProvider.Instance.GetDataById((int)((GameManager.gameManager.PlayerDataPool.GuildBossLevel-1) / 10)+1);
        if (guildBoss != null)
        {
            int roleBase = guildBoss.GetRoleBaseIDList(RoleBaseIDIndex);
            FB_RoleBaseAttr baseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(roleBase);
            if (baseAttr != null)
            {
                FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(baseAttr.CharModelID);
                if (charModel != null)
                {
                    // Reuses the existing object, so repeated calls reinitialise one model instead
                    // of creating more.
                    if (m_BossShow == null)
                    {
                        m_BossShow = new Games.FakeObject.FakeObject();
                    }
                    m_BossShow.initFakeObject(charModel.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                        Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
                    // The texture shows what the FakeObjRoot camera renders into its target
                    // texture, so the model appears only if that camera has one.
                    m_GuildBossTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
                }
            }
        } 
    }
    
    #region 生命周期
    /// <summary>
    /// Registrations here and unregistrations in OnDisable must stay paired with the same
    /// delegates; a handler added to only one side either stays attached after the panel is hidden
    /// or is never attached again.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GuildMemberUnit>(EEventType.Event_GuildInfo, ShowGuildInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetGuildDesc, SetChangeDescResult);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetGuildName, SetGuildNameResult);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_EneterScene, SetEnterSceneResult);
        CEventManager.Instance.RegisterEvent<int, int, long>(EEventType.Event_ChangeGuildPosition, ShowChangePositionReulst);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_DelelteGuildMember, ShowDeleteGuildMemberReulst);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject,
            SetClickedMemberGameobject);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpgradeGuild,
            RefreshGuildUpgrade);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpgradeGuildEffect,
            RefreshGuildUpEffect);

        // The wage, boss and formation refresh events call the same methods that draw the initial
        // state below.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuildWelfare, UpdateReceiveWagesBtn);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshGuildBossAlert, SetBossAlert);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshGuildFormationAlert, SetFormationAlert);

        // The snapshot must be set before OnClickGuildInfoBtn and the rest of the initial refresh.
        mCurGuildData = GameManager.gameManager.GuildManager.CurGuild;
        // Draws the info tab; it is not skipped because OnDisable reset the selected tab to null.
        OnClickGuildInfoBtn();
        SetLuckyPacketAlert();
        SetFormationAlert();
        SetBossAlert();
        InitReceiveWagesBtn();
        ShowGuildBoss();
        SetUpgradeAlert();
    }

    /// <summary>
    /// Releases what OnEnable acquired; OnDestroy calls it as well.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GuildMemberUnit>(EEventType.Event_GuildInfo, ShowGuildInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetGuildDesc, SetChangeDescResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetGuildName, SetGuildNameResult);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_EneterScene, SetEnterSceneResult);
        CEventManager.Instance.UnRegisterEvent<int, int, long>(EEventType.Event_ChangeGuildPosition,
            ShowChangePositionReulst);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_DelelteGuildMember, 
            ShowDeleteGuildMemberReulst);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject,
           SetClickedMemberGameobject);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpgradeGuild,
            RefreshGuildUpgrade);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpgradeGuildEffect,
            RefreshGuildUpEffect);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuildWelfare, UpdateReceiveWagesBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshGuildBossAlert, SetBossAlert);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshGuildFormationAlert, SetFormationAlert);

        // Reset so the tab guard lets the next OnEnable redraw the info tab.
        mCurClickedGuildBtn = null;
        if (m_BossShow != null)
        {
            // Hides the model before dropping the reference; ShowGuildBoss creates a fresh one on
            // the next enable.
            m_BossShow.HideFakeObj(true);
            m_BossShow = null;
        }
    }

    public override void OnDestroy()
    {
        // Ensures the handlers are unregistered even if the panel is destroyed while still
        // enabled.
        OnDisable();
    }
#endregion
    //点击公会信息
    public void OnClickGuildInfoBtn()
    {
        // Ignore clicks on the tab already shown.
        if (mCurClickedGuildBtn == m_GuildInfoBtn)
            return;

        // The BG child marks which tab button is selected.
        m_GuildUpgradeBtn.transform.Find("BG").gameObject.SetActive(false);
        m_GuildInfoBtn.transform.Find("BG").gameObject.SetActive(true);
        m_GuildInfo.SetActive(true);
        m_GuildUpgrade.SetActive(false);
        ShowLeftGuildBaseInfo();
        mCurClickedGuildBtn = this.m_GuildInfoBtn;
    }

    /// <summary>
    /// Switches to the info tab, then plays the open sound even when that tab was already selected.
    /// </summary>
    public void OnClickGuildInfoBtnSound()
    {
        OnClickGuildInfoBtn();
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
    }

    /// <summary>
    /// Fills the creator tip from the enable-time snapshot, not from a fresh read.
    /// </summary>
    public void OnClickGuildCreatorExplainBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        m_CreatorInfoTipsGuildName.text = mCurGuildData.GuildName;
        m_CreatorInfoTipsName.text = mCurGuildData.CreatorName;
        m_CreatorInfoTipsID.text = mCurGuildData.CreatorGuidId.ToString();
        m_CreatorInfoTips.SetActive(true);
    }

    void OnCloseGuildCreatorExplain()
    {
        m_CreatorInfoTips.SetActive(false);
    }
    /// <summary>
    /// Opens the description editor only if the player's position has the AnnounceChange flag.
    /// </summary>
    public void OnClickChangeDescBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);

        long playerGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        int position = GameManager.gameManager.GuildManager.GetPositionInGuild(playerGuid);
        // The permission row is looked up using the player's position value as its id.
        if (!FB_GuildPermissionProvider.Instance.GetDataById(position).GetPermissionList((int)EGuildPermissionDataId.AnnounceChange))
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3205}"));
            return;
        }

        ShowContainer();
    }

    //点击喇叭ui
    public void OnClickHornUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);

        //vip不满足条件无法购买，弹出tip界面
        if (GameManager.gameManager.PlayerDataPool.VipLvl >= 4)
        {
            // Reached at VIP level 4 or more; lower levels get the recharge tip, which is passed
            // the same value 4.
            UIManager.ShowUI(UIInfo.GuildHornBuyUI);
        }
        else
        {
            UIManager.ShowUI(UIInfo.TipRecharge, TipRecharge.OnOpenUI, StrDictionary.GetClientDictionaryString("#{3347}"),
                4);
        }
    }

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    public void OnClickUpgradeBtn()
    {
        // Ignore clicks on the upgrade tab when it is already shown.
        if (mCurClickedGuildBtn == m_GuildUpgradeBtn)
            return;

        m_GuildUpgradeBtn.transform.Find("BG").gameObject.SetActive(true);
        m_GuildInfoBtn.transform.Find("BG").gameObject.SetActive(false);
        m_GuildInfo.SetActive(false);
        m_GuildUpgrade.SetActive(true);
         // SetGuildLevelInfo writes the raw capital into CapitalLabel, and the branches below
         // overwrite it with the formatted current/needed text, so this order decides what the
         // label finally shows.
         SetGuildLevelInfo();
        mCurClickedGuildBtn = this.m_GuildUpgradeBtn;

        // The upgrade views read level and capital from GuildContainerForMem.CurGuild, not
        // GuildManager.CurGuild.
        int guildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        LevelLabel.text = guildLevel.ToString();
        // Upgrade progress shows only below the row count minus one: with 11 rows, levels 0 to 9
        // show progress and level 10 or above shows the max state.
        int maxGuildLevel = FB_GuildBaseProvider.Instance.ListData.Count - 1;

        if (guildLevel < maxGuildLevel)
        {
            int curCapital = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
            // CostMoney of the current level's row is shown as the needed amount; if the row is
            // missing, nothing in this branch changes and the labels keep their earlier values.
            FB_GuildBase baseData = FB_GuildBaseProvider.Instance.GetDataById(guildLevel);
            if (baseData != null)
            {
                // Amounts of 100,000,000 or more use GetExpString, smaller ones GetExpStringNoDot.
                string curCapitalStr = curCapital >= 100000000 ? curCapital.GetExpString() : curCapital.GetExpStringNoDot();
                string needCapitalStr = baseData.CostMoney >= 100000000 ? baseData.CostMoney.GetExpString() : baseData.CostMoney.GetExpStringNoDot();
                // The needed amount follows an NGUI colour tag, so it renders in a different
                // colour from the current amount.
                CapitalLabel.text = curCapitalStr + "/[B8D7FF]" + needCapitalStr;
                SetCountBar(CapitalBar, curCapital, baseData.CostMoney);
                UpgradeLabel.text = StrDictionary.GetClientDictionaryString("#{2020064}");
                // The max-level root is hidden and the upgrade button shown; each is toggled only
                // when its state differs.
                if (m_LvMaxRoot != null)
                {
                    if (m_LvMaxRoot.activeSelf == true)
                    {
                        m_LvMaxRoot.SetActive(false);
                    }
                }
                if(m_GuildUpgBtn != null)
                {
                    if (m_GuildUpgBtn.activeSelf == false)
                    {
                        m_GuildUpgBtn.SetActive(true);
                    }
                }
            }
        }
        else
        {
            // At or above the max level the label shows a fixed dictionary string and the bar is
            // filled by passing 1 of 1.
            CapitalLabel.text = StrDictionary.GetClientDictionaryString("#{1663014}");
            SetCountBar(CapitalBar, 1, 1);
            if (m_LvMaxRoot != null)
            {
                if (m_LvMaxRoot.activeSelf == false)
                {
                    m_LvMaxRoot.SetActive(true);
                }
            }
            if (m_GuildUpgBtn != null)
            {
                if (m_GuildUpgBtn.activeSelf == true)
                {
                    m_GuildUpgBtn.SetActive(false);
                }
            }
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
    }

    /// <summary>
    /// 点击公会升级按钮
    /// </summary>
    public void OnClickGuildUpgradeBtn()
    {
        // Client-side checks come before sending: at the max level a tip is shown and nothing is
        // sent.
        int guildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        int maxGuildLevel = FB_GuildBaseProvider.Instance.ListData.Count - 1;
        if (guildLevel == maxGuildLevel)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{1663014}"));
            return;
        }

        // Positions whose enum value is Member or higher are refused; only smaller values may send
        // the request.
        if (GameManager.gameManager.PlayerDataPool.GuildPosition >= (int) EGuildPos.Member)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{1663096}"));
            return;
        }

        // The request carries only the guild id; the panel changes later only when
        // Event_UpgradeGuild or Event_UpgradeGuildEffect is fired.
        CG_UpgradeGuild msg = new CG_UpgradeGuild();
        msg.GuildId = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildGuidId;
        NetworkSystem.Instance.SendMessage(msg);

        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_FB_EnterRelic, 1.0f);
    }

    //点击公会红包按钮
    public void OnClickGuildLuckyPacketBtn()
    {
        // Sends a request with no fields; nothing else on the panel changes here.
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        CG_GetGuildLuckyPacket msg = new CG_GetGuildLuckyPacket();
        NetworkSystem.Instance.SendMessage(msg);
    }


    /// <summary>
    /// 公会场景入口
    /// </summary>
    public void OnClickBackToSence()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        //判断传送类型
        if (Singleton<ObjManager>.Instance.MainPlayer.IsCanTransmit((int) EscortTransmitLimitRule.Guild))
        {
            CG_EnterGuildScene msgToNet = new CG_EnterGuildScene();
            msgToNet.GuildId = mCurGuildData.GuildGuidId;
            // The scene instance id comes from PlayerDataPool, the guild id from the enable-time
            // snapshot.
            msgToNet.GuildSceneInstId = GameManager.gameManager.PlayerDataPool.GuildSceneInstId;
            NetworkSystem.Instance.SendMessage(msgToNet);
        }
    }

    //阵法按钮点击响应
    public void BattleArrayBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
        UIManager.ShowUI(UIInfo.GuildFormation);
    }

    //公会Boss按钮点击响应
    public void BossBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
        // No boss UI is opened here; only the data request is sent.
        CG_GetGuildBossData msgToNet = new CG_GetGuildBossData();
        NetworkSystem.Instance.SendMessage(msgToNet);
    }

    //公会仓库按钮点击响应
    public void WareHouseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
        // As with the boss button, only the request is sent and no UI is opened here.
        CG_OpenGuildWarehouse_Ask msgToNet = new CG_OpenGuildWarehouse_Ask();
        NetworkSystem.Instance.SendMessage(msgToNet);
    }

    public void ShopBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
        UIManager.ShowUI(UIInfo.ShopUI);
    }

    /// <summary>
    /// 成员点击修改公会名称
    /// </summary>
    void ChangeGuildName()
    {
        // The rename is refused only when the permission list is long enough to hold the
        // ChangGuildName flag and that flag is false; a shorter list lets the player through to
        // the rename UI.
        long playerGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        int position = GameManager.gameManager.GuildManager.GetPositionInGuild(playerGuid);
        FB_GuildPermission pGuild = FB_GuildPermissionProvider.Instance.GetDataById(position);
        if (pGuild.PermissionListLength > (int) EGuildPermissionDataId.ChangGuildName && !pGuild.GetPermissionList((int) EGuildPermissionDataId.ChangGuildName))
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{14211}"));
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_OpenUI, 1.0f);
        UIManager.ShowUI(UIInfo.UIChangeGuildNameNew);
    }

    #region 入帮福利

    /// <summary>
    /// Sets the wage button from stored mission data: when CheckRefreshTime returns the stored
    /// value unchanged, the UnActive child shows and the red dot is hidden; any other result shows
    /// Active with the red dot and a click handler.
    /// </summary>
    private void InitReceiveWagesBtn()
    {
        int value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int) EMissionDataId.eMDI_HadReceivedGuildWage);
        int value1 = TimeCheckHelp.CheckRefreshTime(value, ERefreshType.ERT_EveryDay);

        if (value == value1)
        {
            m_ReceiveWagesBtn.transform.Find("UnActive").gameObject.SetActive(true);
            m_ReceiveWagesBtn.transform.Find("Active").gameObject.SetActive(false);
            m_RedPoint.SetActive(false);
        }
        else
        {
            m_ReceiveWagesBtn.transform.Find("UnActive").gameObject.SetActive(false);
            m_ReceiveWagesBtn.transform.Find("Active").gameObject.SetActive(true);
            // Assigning onClick with = replaces the previous handler, so repeated refreshes do not
            // stack requests.
            UIEventListener.Get(m_ReceiveWagesBtn.transform.Find("Active").gameObject).onClick =GetFreeOCTime;
            m_RedPoint.SetActive(true);
        }
    }
    /// <summary>
    /// Only sends the request; the button is redrawn when Event_UpdateGuildWelfare calls
    /// UpdateReceiveWagesBtn.
    /// </summary>
    private void GetFreeOCTime(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        CG_GetFreeOCTime_Ask msg = new CG_GetFreeOCTime_Ask();
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void UpdateReceiveWagesBtn()
    {
        InitReceiveWagesBtn();
        // Fired so the tab-level red dots are recomputed after the wage state changes.
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildChooseTabRed);//领取工资刷新
    }

    #endregion 

    /// <summary>
    /// 改变公会宣言框的按钮
    /// </summary>
    public void OnTipContainerBtnClick()
    {
        // Closes the editor without sending; SetChangeDescResult also calls this after a
        // successful change, which plays the confirm sound again.
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Confirm, 1.0f);
        TipContainer.SetActive(false);
    }

    public void OnTipContainerBtnClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EGameSound.eGS_SoundEffect_Common_Button_Close, 1.0f);
        TipContainer.SetActive(false);
    }
    /// <summary>
    /// 改变公会宣言地按钮
    /// </summary>
    public void OnTipContainerChangeBtnClick()
    {
        // Rejects a description that is empty or only whitespace.
        if (string.IsNullOrEmpty(m_ContainerDescLabel.text.Trim()))
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3213}"));
            return;
        }

        // The limit applies to the label's laid-out height, so text that wraps past 200 is refused
        // whatever its character count.
        if (m_ContainerDescLabel.height > 200)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{2020164}"));
            return;
        }

        // Sends only if the text differs from the shown description, otherwise shows a tip; the
        // editor stays open until a result of 0 arrives.
        if (!m_DescLabel.text.Equals(m_ContainerDescLabel.text))
        {
            CG_SetGuildDesc msgToNet = new CG_SetGuildDesc();
            msgToNet.GuildId = mCurGuildData.GuildGuidId;
            // The shield filter applies only to the outgoing text; the editor label keeps what the
            // player typed.
            msgToNet.Desc = ChangeShieldStr(m_ContainerDescLabel.text);
            NetworkSystem.Instance.SendMessage(msgToNet);
            return;
        }
        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{1622003}"));
    }

    /// <summary>
    /// Event handler that ignores its argument and redraws from GuildManager.CurGuild.
    /// </summary>
    void ShowGuildInfo(GuildMemberUnit guildData)
    {
        ShowLeftGuildBaseInfo();
    }

    //左侧公会显示
    void ShowLeftGuildBaseInfo()
    {
        

        GuildMemberUnit curGuild = GameManager.gameManager.GuildManager.CurGuild;
        m_GuildName.transform.Find("GuildNameLabel").GetComponent<UILabel>().text = curGuild.GuildName;
        m_ChiefName.text = curGuild.GuildChiefName;
        m_GuildLevel.text = curGuild.GuildLevel.ToString();
        // Ids of 10^16 or more show only their last 16 digits: 12345678901234567 / 10^16 = 1, so
        // the code shown is 2345678901234567; smaller ids show in full.
        if (curGuild.GuildGuidId / 10000000000000000 > 0)
        {
            m_GuildCode.text = (curGuild.GuildGuidId % 10000000000000000).ToString();
        }
        else
        {
            m_GuildCode.text = curGuild.GuildGuidId.ToString();
        }

        // Members are shown as count/max, online members as online/count.
        m_GuildMemberNum.text = curGuild.GuildMemberCount + "/" + curGuild.GuildMaxMemberCount;
        m_DescLabel.text = curGuild.GuildDesc;
        m_GuildOnlineNum.text = curGuild.OnlineMemberCount.ToString() + "/" + curGuild.GuildMemberCount.ToString();
    }

    //公会详细
    void ShowContainer()
    {
        // Seeds both the label and the input with the current description and clears the
        // placeholder before the editor pops in.
        m_ContainerDescLabel.text = m_DescLabel.text;
        if (m_DescInputField != null)
        {
            m_DescInputField.value = m_DescLabel.text;
            m_DescInputField.defaultText = "";
        }

        UIAnimationUtil.AddPopUIAnimation(2, ChangeNamePanel);
        TipContainer.SetActive(true);
    }

    /// <summary>
    /// When a different member is clicked, clears the previous member's selection icon; clicking
    /// the same member again changes nothing, and the new member's icon is not set here.
    /// </summary>
    void SetClickedMemberGameobject(GameObject curClickedMember)
    {
        if (curClickedMember != mLastClickedGuildMem && mLastClickedGuildMem != null)
        {
            mLastClickedGuildMem.transform.Find("SelectIcon").gameObject.SetActive(false);
        }
        mLastClickedGuildMem = curClickedMember;
    }

    /// <summary>
    /// Each result code is checked with its own if, so a code not listed shows no tip; the other
    /// two arguments are not read.
    /// </summary>
    void ShowChangePositionReulst(int resultType,int changePosition,long downPlayerId)
    {
        if (resultType == 65)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3203}"));
        }
        if (resultType == 66)
        {

            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3204}"));
        }
        if (resultType == 59)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3205}"));
        }
        if (resultType == 68)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3235}"));
        }
    }
    /// <summary>
    /// Same pattern as the position result; codes 65, 66 and 59 map to the same dictionary keys in
    /// both handlers.
    /// </summary>
    void ShowDeleteGuildMemberReulst(int resultType)
    {
        if (resultType == 65)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3203}"));
        }
        if (resultType == 66)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3204}"));
        }
        if (resultType == 59)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3205}"));
        }
        if (resultType == 61)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3234}"));
        }
        if (resultType == 152)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{1623002}"));
        }
    }

    /// <summary>
    /// Only code 0 updates the panel: the label is reloaded from CurGuild rather than from the
    /// edited text, and the editor is closed.
    /// </summary>
    void SetChangeDescResult(int resultType)
    {
        if (resultType == 0)
        {
            m_DescLabel.text = GameManager.gameManager.GuildManager.CurGuild.GuildDesc;
            OnTipContainerBtnClick();
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3200}"));
        }
        if (resultType == 59)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3205}"));
        }

        if (resultType == 65)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3203}"));
        }
    }
   

    /// <summary>
    /// Reads the new name from PlayerDataPool rather than from the guild object.
    /// </summary>
    void SetGuildNameResult()
    {
        m_GuildName.transform.Find("GuildNameLabel").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.GuildName;
    }

    /// <summary>
    /// Shows a tip for each known result code; code 0 shares its tip key with a successful
    /// description change.
    /// </summary>
    void SetEnterSceneResult(int resultType)
    {
        if (resultType == 0)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3200}"));
        }
        if (resultType == 59)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3205}"));
        }

        if (resultType == 66)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3204}"));
        }
        if (resultType == 105)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString("#{3254}"));
        }
    }

    //右侧详细右侧公会基础数据也显示在这个位置，怪了
    void SetGuildLevelInfo()
    {
        // Fills capital, maintenance and dividend for the current level; if the level has no row,
        // the labels keep their previous text.
        int guildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        int captail = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
        int dividend = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Dividend;
        FB_GuildBase guildBase = FB_GuildBaseProvider.Instance.GetDataById(guildLevel);
        if (guildBase != null)
        {
            CapitalLabel.text = captail.ToString();
            // Only capital strictly above HighUpKeepLimit uses HighUpKeepMoney: with a limit of
            // 50000, capital 50000 shows UpKeepMoney and 50001 shows HighUpKeepMoney.
            if (captail > guildBase.HighUpKeepLimit)
            {
                MaintenanceLabel.text = guildBase.HighUpKeepMoney.ToString();
            }
            else
            {
                MaintenanceLabel.text = guildBase.UpKeepMoney.ToString();
            }
            DividendLabel.text = dividend.ToString();
        }
    }
    //绿条
    void SetCountBar(UISlider bar, int curValue, int maxValue)
    {
        // Clamps the value into 0..maxValue before dividing, for example 3000 of 12000 gives 0.25
        // and 15000 of 12000 gives 1.
        if (curValue < 0)
        {
            curValue = 0;
        }
        if (curValue > maxValue)
        {
            curValue = maxValue;
        }
        float percent = ((float)curValue) / ((float)maxValue);
        // With maxValue 0, the clamp sets curValue to 0, and 0/0 is NaN, which becomes an empty
        // bar.
        if (float.IsNaN(percent))
        {
            percent = 0;
        }
        // The effect root follows the bar: hidden when it is empty, shown otherwise.
        m_ExpEffectRoot.SetActive(percent == 0 ? false : true);
        bar.value = percent;
    }

    /// <summary>
    /// Event_UpgradeGuild handler that redraws the upgrade view like OnClickUpgradeBtn, but without
    /// switching tabs or touching maintenance and dividend, and with a different label key; it then
    /// refreshes the upgrade dots and the tab red dots.
    /// </summary>
    public void RefreshGuildUpgrade()
    {
        int guildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        LevelLabel.text = guildLevel.ToString();
        int maxGuildLevel = FB_GuildBaseProvider.Instance.ListData.Count - 1;//这个-1不知道为什么，别问我

        if (guildLevel < maxGuildLevel)
        {
            int curCapital = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
            FB_GuildBase baseData = FB_GuildBaseProvider.Instance.GetDataById(guildLevel);
            if (baseData != null)
            {
                string curCapitalStr = curCapital >= 100000000 ? curCapital.GetExpString() : curCapital.GetExpStringNoDot();
                string needCapitalStr = baseData.CostMoney >= 100000000 ? baseData.CostMoney.GetExpString() : baseData.CostMoney.GetExpStringNoDot();
                CapitalLabel.text = curCapitalStr + "/[B8D7FF]" + needCapitalStr;
                SetCountBar(CapitalBar, curCapital, baseData.CostMoney);
                UpgradeLabel.text =  StrDictionary.GetClientDictionaryString("#{1663087}");
                if (m_LvMaxRoot != null)
                {
                    if (m_LvMaxRoot.activeSelf == true)
                    {
                        m_LvMaxRoot.SetActive(false);
                    }
                }
                if (m_GuildUpgBtn != null)
                {
                    if (m_GuildUpgBtn.activeSelf == false)
                    {
                        m_GuildUpgBtn.SetActive(true);
                    }
                }
            }
        }
        else
        {
            CapitalLabel.text = StrDictionary.GetClientDictionaryString("#{1663014}");
            SetCountBar(CapitalBar, 1, 1);
            if (m_LvMaxRoot != null)
            {
                if (m_LvMaxRoot.activeSelf == false)
                {
                    m_LvMaxRoot.SetActive(true);
                }
            }
            if (m_GuildUpgBtn != null)
            {
                if (m_GuildUpgBtn.activeSelf == true)
                {
                    m_GuildUpgBtn.SetActive(false);
                }
            }
        }

        SetUpgradeAlert();
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildChooseTabRed);//升级刷新红点
    }

    /// <summary>
    /// Plays the level-up effect only when the message level is above the level stored on CurGuild,
    /// so it must be handled before the stored level is updated; with 4 stored, a message of 5
    /// plays it and a message of 4 does not.
    /// </summary>
    public void RefreshGuildUpEffect(int msgLv)
    {
        int guildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        if (msgLv > guildLevel)
        {
            EffectManager.Instance.CreateEffect(effectUpName, upgradeBgEffect, 0, effectUpName, 1500);
        }
    }

    /// <summary>
    /// Lit when either the guild or the global lucky packet check is true; unlike the formation and
    /// boss alerts, it also fires the tab red-dot event.
    /// </summary>
    public void SetLuckyPacketAlert()
    {
        m_GuildLuckyPacketAlert.SetActive(GuildLuckyPacketUI.CheckGuildLuckyPacketAlert() || GuildLuckyPacketUI.CheckGlobalLuckyPacketAlert());
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildChooseTabRed);//红包刷新
    }

    public void SetFormationAlert()
    {
        m_GuildFormationAlert.SetActive(GuildFormationUpgradeUI.CheckGuildFormationAlert());
    }

    public void SetBossAlert()
    {
        m_GuildBossAlert.SetActive(GuildBossUI.CheckGuildDonationAlert());
    }

    /// <summary>
    /// Both upgrade red dots always show the same value.
    /// </summary>
    private void SetUpgradeAlert()
    {
        bool upgradeAlert = GuildUpgradeRedPoint();
        m_UpgradeRedPoint1.SetActive(upgradeAlert);
        m_UpgradeRedPoint2.SetActive(upgradeAlert);
    }
    /// <summary>
    /// Static, so it reads only global state and needs no panel instance. It returns true only when
    /// the guild data exists, the player's position value is below Member, the level is below the
    /// row count minus one, the level row exists, and capital is at least CostMoney; each failed
    /// step returns false.
    /// </summary>
    public static bool GuildUpgradeRedPoint() 
    {
        if (GameManager.gameManager.GuildManager.GuildContainerForMem == null)
            return false;
        if (GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild == null)
            return false;
        if (GameManager.gameManager.PlayerDataPool.GuildPosition >= (int)EGuildPos.Member)
            return false;
        int guildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        int maxGuildLevel = FB_GuildBaseProvider.Instance.ListData.Count - 1;  // 这个-1不知道为什么，别问我
        if (guildLevel >= maxGuildLevel)
            return false;
        int curCapital = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
        FB_GuildBase baseData = FB_GuildBaseProvider.Instance.GetDataById(guildLevel);
        if (baseData == null)
            return false;
        // Capital equal to the cost counts: with CostMoney 20000, capital 20000 lights the dot and
        // 19999 does not.
        if (curCapital < baseData.CostMoney)
            return false;

        return true;
    }
}
