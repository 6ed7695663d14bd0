/*
 * Drives the main-screen player info board: level, HP bar, combat power, name, head icon and
 * frame, job badge, VIP state and countdown, and several shortcut buttons with their red points.
 * InitInspector binds widgets by index from the attribute list, then Awake runs OnEnable and Start
 * by hand so events are registered and every widget is filled before the first frame. After that,
 * event callbacks from CEventManager push changes in as they happen. The per-frame Update
 * throttles the hall red points to once per second of server time and runs the free-VIP countdown.
 * OnDestroy calls OnDisable so each registered handler is removed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common.ScriptSystem;
using Module.ContestModel;
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using Module.Log;
using Object = UnityEngine.Object;
using System.Timers;

public class PlayerInfoBoardLogic : ComponentBase
{
    private GameObject m_BackGroundSprite;
    /// <summary>
    /// Starts at -1 so the first countdown tick always differs and writes the time label.
    /// </summary>
    private long m_LastSecond = -1;
    private UILabel m_LevelLabel;
    private UILabel m_labelCombatPower;
    private UILabel m_NameLabel;
    private UILabel m_CurAndMaxHP;
    private UILabel m_HPPercent;
    private UISprite m_HeadIcon;
    private UILabel m_VipLabel;
    private GameObject m_VipSign;
    private GameObject m_RedPoint;
    private UISprite m_HpIcon;
    private GameObject m_PvpBtn;
    private GameObject m_CombatEffectRoot;
    private GameObject m_CombatEffect;
    private GameObject m_NoOpenVip;
    private GameObject m_VipTimeInfo;
    private GameObject m_VipEffectRoot;
    private GameObject m_VipEffect;
    private GameObject m_VipRedPoint;
    private UISprite m_NameSpirte;
    private UISprite m_DianFengLvl;
    private TweenCombatText m_TweenText;
    private GameObject m_SealEffect;
    private UISprite m_HeadPeiShi;
    private UISprite jobLabel;
    private GameObject m_DaTingTip;
    private GameObject m_YuanBaoTouZiBtn;
    private GameObject m_ImpactUI;
    private UISprite m_LingGangProcess;
    private GameObject m_LingGangBg;

    //高级VIP时间
    private UISprite m_UnitOfMeasurement;

    //妖精QQ大厅
    private GameObject m_QQDaTingRedPoint;
    private GameObject m_DaWanKaRedPoint;
    private GameObject m_YuanBaoTouZiRedPoint;
    /// <summary>
    /// Mirrors the member mission flag; while true, Update shows and counts down the VIP time
    /// panel.
    /// </summary>
    private bool bFreeVip = false;

    private UILabel m_FreeTimeLabel;
    /// <summary>
    /// Set once the countdown branch has run; the non-countdown branch of Update then refreshes the
    /// VIP level.
    /// </summary>
    private bool bSetFreeVip = false;
    /// <summary>
    /// Server time in milliseconds of the last hall red point refresh; starting at 0 makes the
    /// first Update refresh at once.
    /// </summary>
    private long nUpdateOldTime = 0;
    private UISprite m_DaWanKaIcon;

    //初始化UGUI控件
    private void InitInspector()
    {
        // Every index below must match the order of the prefab's attribute list; a shifted entry
        // binds the wrong widget or throws on GetComponent.
        AttributeList attributeList = GetAttrList();
        var go = attributeList.m_lstGameObj;
        m_BackGroundSprite = go[0];
        m_LevelLabel = go[1].GetComponent<UILabel>();
        m_labelCombatPower = go[2].GetComponent<UILabel>();
        m_NameLabel = go[3].GetComponent<UILabel>();
        m_CurAndMaxHP = go[4].GetComponent<UILabel>();
        m_HPPercent = go[5].GetComponent<UILabel>();
        m_HeadIcon = go[6].GetComponent<UISprite>();
        m_VipLabel = go[7].GetComponent<UILabel>();
        m_RedPoint = go[8];
        m_HpIcon = go[9].GetComponent<UISprite>();
        m_PvpBtn = go[10];
        if (m_PvpBtn)
        {
            //添加切磋模块
            this.CheckAndAddComp<PvpModelUILogic>(m_PvpBtn);
        }
        m_CombatEffectRoot = go[11];
        m_CombatEffect = go[12];
        m_NoOpenVip = go[13];
        m_VipTimeInfo = go[14];
        m_VipEffectRoot = go[15];
        m_VipEffect = go[16];
        jobLabel = go[17].GetComponent<UISprite>();
        m_DianFengLvl = go[18].GetComponent<UISprite>();
        m_TweenText = go[19].GetComponent<TweenCombatText>();
        m_SealEffect = go[20];
        m_HeadPeiShi = go[21].GetComponent<UISprite>();
        m_VipSign = go[22];
        m_ImpactUI = go[23];
        if (m_ImpactUI != null)
            this.CheckAndAddComp<ImpactUILogic>(m_ImpactUI);

        m_LingGangProcess = go[24].GetComponent<UISprite>();
        m_LingGangBg = go[25];
        m_VipRedPoint = go[26];
        // Found by child name, so renaming TimeLabel under the VIP time panel breaks the countdown
        // label.
        m_FreeTimeLabel = m_VipTimeInfo.transform.Find("TimeLabel").GetComponent<UILabel>();
        m_QQDaTingRedPoint = go[27];
        m_DaWanKaRedPoint = go[28];
        m_DaWanKaIcon = go[29].GetComponent<UISprite>();
        m_DaTingTip = go[30];

        m_UnitOfMeasurement = attributeList.m_lstSprite[0];
        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(VipBtnOnClick));
        attributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(CombatPowetBtnOnClick));
        m_TweenText.onFinished.Add(new EventDelegate(OnTweenEnd));
        attributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnLevelSealBtnClick));
        // Button 3 opens the attribute panel through OnClick; the C key path in OnCKeyEvent ends
        // at the same method.
        attributeList.m_lstUIButton[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClick));

        attributeList.m_lstUIButton[4].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnOpenQQDaTingClick));
        // Button 4 must carry both UIButton and UIEventTrigger; the hover handlers show and hide
        // the hall tip.
        attributeList.m_lstUIButton[4].GetComponent<UIEventTrigger>().onHoverOver.Add(new EventDelegate(OnHoverOver));
        attributeList.m_lstUIButton[4].GetComponent<UIEventTrigger>().onHoverOut.Add(new EventDelegate(OnHoverOut));

        attributeList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnOpenDaWanKaClick));
        attributeList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnOpenLiBaoClick));

        attributeList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnOpenYuanBaoTouZi));
        m_YuanBaoTouZiBtn = attributeList.m_lstUIButton[7].gameObject;
        // The investment red point is taken as the button's first child, so the child order in the
        // prefab matters.
        m_YuanBaoTouZiRedPoint = m_YuanBaoTouZiBtn.transform.GetChild(0).gameObject;
    }

    /// <summary>
    /// InitInspector must run first because OnEnable and Start write to the widgets it binds.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        Start();
        // Creates a frame-type update timer for this component.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unregisters every handler OnEnable added so the event manager keeps no callbacks into a
        // destroyed board.
        OnDisable();
    }

    private void Start()
    {
        // Reads the free-VIP state before SetVipLvl so the first Update knows whether to show the
        // countdown.
        bFreeVip = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlag_MemberFlag);
        m_labelCombatPower.text = GetCombatString(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue);
        m_NameLabel.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        UpdateLevelLabel();
        m_labelCombatPower.text = GetCombatString(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue);
        SetVipLvl();
        SetVipRedPoint(false);
        SetHeadIcon();
        SetChangJobName();
        // Instantiates the combat effect prefab under its root and forces the copy active, since
        // the prefab may be saved inactive.
        GameObject combateffect = NGUITools.AddChild(m_CombatEffectRoot, m_CombatEffect, false);
        if (combateffect.activeSelf == false)
            combateffect.SetActive(true);
        NGUITools.AddChild(m_VipEffectRoot, m_VipEffect, true);
        SetHeadPieShi();
        UpdateLingGangProcess();

        SetDaTingRedPoint();
        UpdateDaWanKaIcon();
        UpdateYuanBaoTouZi();
    }

    public override void Update()
    {
        // CurServerTime is in milliseconds, so the hall and big-card red points refresh at most
        // once per second.
        if (ServerTimeHelper.CurServerTime - nUpdateOldTime >= 1000)
        {
            nUpdateOldTime = ServerTimeHelper.CurServerTime;
            SetDaTingRedPoint();
        }

        if (bFreeVip)
        {
            // Shows the time panel only on the switch from hidden, so SetVipLvl runs once on entry
            // instead of every frame.
            if (m_VipTimeInfo.activeSelf == false)
            {
                m_VipTimeInfo.SetActive(true);
                SetVipLvl();
            }

            // VipTime is compared in seconds, hence the division of the millisecond server time;
            // the label is rebuilt only when the whole second changes.
            long nLastSecond = GameManager.gameManager.PlayerDataPool.VipTime - (ServerTimeHelper.CurServerTime / 1000);
            if (m_LastSecond != nLastSecond)
            {
                m_LastSecond = nLastSecond;
                // Example: 125 seconds left gives 2 minutes and 5 seconds, written as "02:05" with
                // zero padding below 10.
                long nLastMinute = nLastSecond / 60;
                long nShowLastSecond = nLastSecond % 60;

                // Pooled builder from MyStrBuilder; it goes back to the pool right after ToString
                // so it is not reused while still needed.
                StringBuilder sbShowTime = MyStrBuilder.Get();
                if (nLastMinute < 10)
                    sbShowTime.Append("0");
                sbShowTime.Append(nLastMinute);
                sbShowTime.Append(":");
                if (nShowLastSecond < 10)
                    sbShowTime.Append("0");
                sbShowTime.Append(nShowLastSecond);

                string sShowTime = sbShowTime.ToString();
                MyStrBuilder.Recycle(sbShowTime);
                m_FreeTimeLabel.text = sShowTime;
            }

            bSetFreeVip = true;

            // Once the remaining time drops below zero the countdown stops and the next Update
            // takes the else branch and hides the panel.
            if (nLastSecond < 0)
            {
                bFreeVip = false;
            }
        }
        else
        {
            if (bSetFreeVip)
            {
                SetVipLvl();
            }

            if (m_VipTimeInfo.activeSelf)
            {
                m_VipTimeInfo.SetActive(false);
            }
        }
    }
    public override void OnEnable()
    {
        // PlayerDataPool can be null when the board is enabled early; the widgets are then left as
        // they are until events arrive.
        if (GameManager.gameManager.PlayerDataPool != null)
        {
            UpdateLevelLabel();
            UpdateBoold();
            UpdateCombatPower(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue);
        }

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerHp, UpdateBoold);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_CombatPower, SetCombatPower);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateVipPanel, SetVipLevel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_VipDayGiftRedPoint, SetVipRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseTopPKModelBtn, CancelPKModel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowTopPKModelBtn, ShowPKModel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowVipTimeInfo, ShowVipTimeInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerChangeJobName, SetChangJobName);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnPeiShiHeadChange, SetHeadPieShi);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSealEffect, SetSealEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangValueChange, UpdateLingGangProcess);
        // Each handler here has a matching UnRegisterEvent in OnDisable; a new event must be added
        // to both or it will fire after destruction.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeExpBar, ChangeExpBar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckQQGameRedPoint, SetDaTingRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpDateQQGameUserInfo, UpdateDaWanKaIcon);

        // 元宝投资
        CEventManager.Instance.RegisterEvent(EEventType.Event_Update_MainYuanBaoTouZi, UpdateYuanBaoTouZi);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerHp, UpdateBoold);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_CombatPower, SetCombatPower);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateVipPanel, SetVipLevel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_VipDayGiftRedPoint, SetVipRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowTopPKModelBtn, ShowPKModel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseTopPKModelBtn, CancelPKModel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowVipTimeInfo, ShowVipTimeInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerChangeJobName, SetChangJobName);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnPeiShiHeadChange, SetHeadPieShi);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSealEffect,SetSealEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangValueChange, UpdateLingGangProcess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeExpBar, ChangeExpBar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckQQGameRedPoint, SetDaTingRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpDateQQGameUserInfo, UpdateDaWanKaIcon);

        // 元宝投资
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_Update_MainYuanBaoTouZi, UpdateYuanBaoTouZi);
    }

    /// <summary>
    /// Applies the same level rules as UpdateLevelLabel but does not refresh the hall red points.
    /// </summary>
    public void ChangeExpBar()
    {
        int YUANSHENMINLEVEL = 350;
        // The YuanShen level wins whenever it is above 0 and the player chose to show it, whatever
        // the role level.
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0 && PlayerPreferenceData.IsShowYuanShenExp)
        {
            m_LevelLabel.text = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel.ToString();
            m_DianFengLvl.spriteName = "DianFengLvl_03";
        }
        else if (GameManager.gameManager.PlayerDataPool.AttrData.Level > YUANSHENMINLEVEL)
        {
            // Above the threshold the label shows only the excess: level 362 displays 12 with the
            // DianFengLvl_00 sprite.
            m_LevelLabel.text = (GameManager.gameManager.PlayerDataPool.AttrData.Level - YUANSHENMINLEVEL).ToString();
            m_DianFengLvl.spriteName = "DianFengLvl_00";
        }
        else
        {
            m_LevelLabel.text = GameManager.gameManager.PlayerDataPool.AttrData.Level.ToString();
            m_DianFengLvl.spriteName = "DianFengLvl_01";
        }
    }

    /// <summary>
    /// Re-reads the free-VIP flag so Update starts or stops the countdown, and hides the VIP gift
    /// red point.
    /// </summary>
    private void ShowVipTimeInfo()
    {
        bFreeVip = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlag_MemberFlag);
        SetVipRedPoint(false);
    }
    //设置红点
    private void ShowTotalRedPoint(bool isShow)
    {
        // The argument is replaced: the red point follows only whether OtherRedPointList has any
        // entries.
        isShow = (GameManager.gameManager.UpAndRedPointManager.OtherRedPointList.Count > 0);
        if (isShow)
        {
            if (!m_RedPoint.activeSelf)
            {
                m_RedPoint.SetActive(true);
            }
        }
        else
        {
            if (m_RedPoint.activeSelf)
            {
                m_RedPoint.SetActive(false);
            }
        }
    }

    private void SetVipLvl()
    {
        m_VipLabel.text = GameManager.gameManager.PlayerDataPool.VipLvl.ToString();
        // True when the player has any VIP level; the sign object is shown only at level 0 or
        // below, and toggled only on change.
        bool bNoOpenVip = GameManager.gameManager.PlayerDataPool.VipLvl > 0;
        if (m_VipSign.activeSelf != !bNoOpenVip)
        {
            m_VipSign.SetActive(!bNoOpenVip);
        }
    }

    private void SetVipLevel()
    {
        SetVipLvl();
        bFreeVip = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlag_MemberFlag);
        PlayerData mRole = GameManager.gameManager.PlayerDataPool;
        //vip从非0变为0，且vip时间戳不为0时，弹出递减vip提示面板
        if (mRole.VipLvl == 0 && mRole.VipTime != 0 && mRole.OldVipLvl != 0 && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlag_IsFirstBeVip))
        {
            // The panel is not shown directly; it is handed as a callback to AutoEquip together
            // with the special id.
            GameManager.gameManager.PlayerDataPool.AutoEquip.AddSpecialId(103100102, () =>
            {
                UIManager.ShowUI(355);
            });
            GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(EMissionFlagId.MissionFlag_IsFirstBeVip,false);
        }
    }
    /// <summary>
    /// 刷新红点 如果setToFalse为真 取消红点
    /// </summary>
    /// <param name="forceChange"></param>
    private void SetVipRedPoint(bool forceChange)
    {
        // The gift data packs the day and VIP level as day*100+vip: 1203 gives day 12 and VIP 3.
        int refreshDay = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.ERefreshType_Vip);
        int dayGift_Var = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionData_VipDayGift);
        int lastDayGiftDay = dayGift_Var / 100;
        int lastDayGiftVip = dayGift_Var % 100;
        int vip = GameManager.gameManager.PlayerDataPool.VipLvl;
        // Passing true, or having no VIP level, always hides the red point.
        if (forceChange || vip <= 0)
        {
            m_VipRedPoint.SetActive(false);
            return;
        }
        // Shown when the gift was last claimed before the current refresh day, or at a lower VIP
        // level than now.
        bool needShowRed = lastDayGiftDay < refreshDay || lastDayGiftVip < vip;
        m_VipRedPoint.SetActive(needShowRed);
    }

    private void SetCombatPower(long nOld, long nAdd)
    {
        // With no gain the label is set straight away and no tween runs.
        if (nAdd == 0)
        {
            m_labelCombatPower.text = GetCombatString(nOld);
            return;
        }

        // The tween counts from 0 up to the new total; the label keeps the old value until
        // OnTweenEnd writes the pool's current value.
        m_TweenText.ResetToBeginning();
        m_TweenText.from = 0;
        m_TweenText.to = nOld + nAdd;

        //刷新战力必须在升级的飘血后面
        m_TweenText.delay = GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime+0.6f;
        m_TweenText.PlayForward();
        m_labelCombatPower.text = GetCombatString(nOld);
    }

    public void OnTweenEnd()
    {
        m_labelCombatPower.text = GetCombatString(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue);
    }

    private void UpdateCombatPower(long nCombat)
    {
        // Updates the label and also the unit sprite, as every GetCombatString call does.
        m_labelCombatPower.text = GetCombatString(nCombat) ?? "";
    }
    /// <summary>
    /// Besides returning the number, sets the unit sprite, so the last caller decides which unit is
    /// shown.
    /// </summary>
    public string GetCombatString(long combatNum)
    {
        string str = null;
        if (combatNum >= 100000000)  //亿
        {
            // Integer division drops the low digits before scaling: 123456789 becomes 1234, then
            // 1.234, shown with three decimals and the yi sprite.
            str = string.Format("{0:N3}", (combatNum / 100000) / 1000f);
            m_UnitOfMeasurement.spriteName = "mainui_yi";
        }
        else if (combatNum >= 100000)
        {
            // 234567 becomes 2345 after the cast, then 23.45, shown with two decimals and the wan
            // sprite; N format uses the current culture's separators.
            str = string.Format("{0:N2}", ((int)(combatNum / 100)) / 100f);
            m_UnitOfMeasurement.spriteName = "mainui_wan";
        }
        else
        {
            str = string.Format("{0}", combatNum);
            // Below 100000 the plain number is shown and the unit sprite is cleared.
            m_UnitOfMeasurement.spriteName = "";
        }
        return str;
    }
    //刷新血条
    private void UpdateBoold()
    {
        long nCurHp = GameManager.gameManager.PlayerDataPool.AttrData.CurHp;
        long nMaxHP = GameManager.gameManager.PlayerDataPool.AttrData.MaxHP;

        // The text widget named for a percent shows current and max HP as formatted values.
        m_HPPercent.text = Utils.GetHpString(nCurHp, true) + "/" + Utils.GetHpString(nMaxHP, true);

        // With a max of 0 the fill is left unchanged rather than dividing by zero.
        if (nMaxHP != 0)
        {
            float fHpPercent = (float)nCurHp / (float)nMaxHP;
            // Tiny positive health stays visible: 5 of 1000 is 0.005, raised to 0.01; zero or
            // negative HP empties the bar.
            if (fHpPercent > 0 && fHpPercent < 0.01)
                fHpPercent = 0.01f;
            if (fHpPercent > 0)
            {
                m_HpIcon.fillAmount = fHpPercent;
            }
            else
            {
                m_HpIcon.fillAmount = 0;
            }
        }
    }
    //打开属性面板
    public void OnClick()
    {
        // In scenes 600 and 1350 the panel is refused with tip 99115; in ShenYu scenes with tip
        // 99244.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600 || GameManager.gameManager.PlayerDataPool.CurSceneClassId == 1350)
        {
            MessageTipManager.ShowTips(99115);
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        // Caches UI 77 before showing it so the UI manager can restore it.
        UIManager.AddCacheUIInfoToUI(77);
        UIManager.ShowUI(77);
    }

    void OnHoverOver()
    {
        m_DaTingTip.SetActive(true);
    }

    void OnHoverOut()
    {
        m_DaTingTip.SetActive(false);
    }

    private void UpdateLevelLabel()
    {
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0 && PlayerPreferenceData.IsShowYuanShenExp)
        {
            m_LevelLabel.text = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel.ToString();
            m_DianFengLvl.spriteName = "DianFengLvl_03";
        }
        else if (GameManager.gameManager.PlayerDataPool.AttrData.Level > 350)
        {
            m_LevelLabel.text = (GameManager.gameManager.PlayerDataPool.AttrData.Level - 350).ToString();
            m_DianFengLvl.spriteName = "DianFengLvl_00";
        }
        else
        {
            m_LevelLabel.text = GameManager.gameManager.PlayerDataPool.AttrData.Level.ToString();
            m_DianFengLvl.spriteName = "DianFengLvl_01";
        }
        // A level change can alter the hall red points, so they are refreshed here with the label.
        SetDaTingRedPoint();
    }

    private void SetHeadIcon()
    {
        FB_OccupationBase menPaiData = FB_OccupationBaseProvider.Instance.GetDataById(Singleton<ObjManager>.Instance.MainPlayer.MenPai);
        // A RoleBaseId of -1 marks an entry with no role model; the head icon is then left
        // unchanged.
        if (menPaiData != null && menPaiData.RoleBaseId != -1)
        {
            // Sex 2 uses the female model; any other value uses the default model.
            int model = Singleton<ObjManager>.Instance.MainPlayer.Sex == 2
                ? menPaiData.FemaleModel
                : menPaiData.DefaultModel;
            FB_CharModel roleModel = FB_CharModelProvider.Instance.GetDataById(model);
            m_HeadIcon.spriteName = roleModel.HeadPic;
        }
    }

    private void SetChangJobName()
    {
        var mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer != null)
        {
            // The job table id is the change-job level added to the sect id.
            var id = mainPlayer.BaseAttr.ChangeJobLevel + mainPlayer.MenPai;
            var changeJobData = FB_ChangeJobBaseProvider.Instance.GetDataById(id);
            //职业名称
            if (changeJobData != null && jobLabel != null)
            {
                // Sex values other than 1 or 2 set no icon, but MakePixelPerfect still resizes the
                // sprite.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    UIManager.SetMainUIIcon(jobLabel, changeJobData.HeadPic);
                }
                else if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
                {
                    UIManager.SetMainUIIcon(jobLabel, changeJobData.HeadPicFemale);
                }
                jobLabel.MakePixelPerfect();
            }
        }
    }

    //取消PK模式
    private void CancelPKModel()
    {
        if (m_PvpBtn.activeSelf)
        {
            m_PvpBtn.SetActive(false);
        }
    }
    //开启PK模式
    private void ShowPKModel()
    {
        if (!m_PvpBtn.activeSelf)
        {
            m_PvpBtn.SetActive(true);
        }
    }

    //战力点击事件
    public void CombatPowetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        GameManager.gameManager.UpAndRedPointManager.SelectType = UpAndRedPointManager.ESelectType.RedPoint;
        List<int> upAndRedPointList = GameManager.gameManager.UpAndRedPointManager.UpAndRedPointList;
        // With no pending entries, or only entry 100, panel 46 opens instead and its callback
        // caches UI 1 and fires the panel switch event.
        if (upAndRedPointList.Count == 0 || (upAndRedPointList.Count == 1 && upAndRedPointList[0] == 100))
        {
            UIManager.ShowUI(46, (bSynv, vParam) =>
{
    UIManager.AddCacheUIInfo(1);
    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
});
            return;
        }

        // At level 50 or above, entry 100 ends up exactly once at the end of the list, even if
        // absent before.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 50)
        {
            if (upAndRedPointList.Contains(100))
            {
                upAndRedPointList.Remove(100);
            }
            if (!upAndRedPointList.Contains(100))
            {
                upAndRedPointList.Add(100);
            }
        }
        UIManager.ShowUI(208);
    }
    /// <summary>
    /// 传入true是显示特效
    /// 传入false是隐藏特效
    /// </summary>
    /// <param name="?"></param>
    private void ControlEffect(bool bIsShow)
    {
        // The effect roots stay visible in copy scene UI even when hiding is requested.
        m_CombatEffectRoot.SetActive(bIsShow || GameManager.gameManager.PlayerDataPool.IsCopySceneUI);
        m_VipEffectRoot.SetActive(bIsShow || GameManager.gameManager.PlayerDataPool.IsCopySceneUI);
    }
    //VIP状态点击事件
    public void VipBtnOnClick()
    {
        // Unlike OnClick, scene 1350 gets no tip here; it and other-world scenes return silently
        // below.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
        {
            MessageTipManager.ShowTips(99115);
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        if (Utils.IsInOtherWorld() || GameManager.gameManager.RunningScene == 1350)
            return;
        // After panel 309 opens, the callback caches the VIP privilege tag for it.
        UIManager.ShowUI(309, (bSync, vParam) => { UIManager.AddCacheUIInfo((int)GameDefine_Globe.EVIPPanelTag.VipPrivilege); });
        GameManager.gameManager.SoundManager.PlaySoundEffect(22017);
    }

    private void SetAnalyzeBtnState(bool bSet)
    {
    }

    public void OnLevelSealBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(422);
    }

    public void SetHeadPieShi()
    {
        if (m_HeadPeiShi != null)
        {
            PeiShiDatacs.SetPeiShi_Head(m_HeadPeiShi, GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID);
        }
    }

    public void SetSealEffect()
    {
        m_SealEffect.SetActive(GameManager.gameManager.PlayerDataPool.Seal);
    }

    /// <summary>
    /// Reads the pool on each access, so it always reflects the current attribute data.
    /// </summary>
    private RoleAttrData AttrData { get { return GameManager.gameManager.PlayerDataPool.AttrData; } }

    private void UpdateLingGangProcess()
    {
        // With no max value the bar and its background are hidden and the method returns before
        // dividing by zero.
        m_LingGangBg.SetActive(AttrData.MaxLingGangValue > 0);
        m_LingGangProcess.gameObject.SetActive(AttrData.MaxLingGangValue > 0);
        if (AttrData.MaxLingGangValue <= 0)
            return;

        float fillAmonut = (float)GameManager.gameManager.PlayerDataPool.LingGangData.LingGangValue / (float)AttrData.MaxLingGangValue;
        m_LingGangProcess.fillAmount = fillAmonut;

        // The sprite turns to headPic15 while the value is on cooldown or empty, otherwise
        // headPic16.
        bool isCanSkill = Singleton<ObjManager>.Instance.MainPlayer.IsLingGangValueCD || (fillAmonut <= 0);
        m_LingGangProcess.spriteName = isCanSkill ? "2_hud1_headPic15" : "2_hud1_headPic16";
    }

    private void OnCKeyEvent(string obj, object[] param)
    {
        //当前界面已经打开不让打开属性界面,特殊处理
        if (UIManager.UIIsOpenedById(77))
        {
            return;
        }
        UIManager.PushCacheByKey(77);
        // OnClick may still refuse in blocked scenes after the cache push.
        OnClick();
    }

    private void OnOpenDaWanKaClick()
    {
        UIManager.ShowUI(860);
    }

    private void OnOpenLiBaoClick()
    {
        // Opens the VIP panel 309, then switches it to the RMB gift tab through an event once it
        // is shown.
        UIManager.ShowUI(309, (a, b) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchVipMainPanelTab, GameDefine_Globe.EVIPPanelTag.RMBGift);
        });
    }

    private void OnOpenYuanBaoTouZi()
    {
        // Same VIP panel as the gift button, switched to the investment tab instead.
        UIManager.ShowUI(309, (a, b) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchVipMainPanelTab, GameDefine_Globe.EVIPPanelTag.YuanBaoInvestTag);
        });
    }

    private void OnOpenQQDaTingClick()
    {
        UIManager.ShowUI(861);
    }

    private void SetDaTingRedPoint()
    {
        // Both flags are recomputed from QQGameData each call; Update calls this at most once per
        // second.
        m_QQDaTingRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.QQGameData.CheckQQDaTingAllRedPoint());
        m_DaWanKaRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.QQGameData.CheckDaWanKaAllRedPoint());
    }

    private void UpdateDaWanKaIcon()
    {
        // Updates the board icon and, when the main player has a head info object, the icon over
        // the player too.
        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon);
        Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
        if (player != null && player.m_playerHeadInfo != null)
        {
            player.m_playerHeadInfo.UpdataDaWanKaIcon(player.QQData);
        }
    }

    private void UpdateYuanBaoTouZi()
    {
        // 图标等级开启
        bool isShowGo = true;
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        // Hidden below level 100; above 100 it also needs an open investment period. At exactly
        // level 100 it is shown either way.
        if (level < 100)
        {
            isShowGo = false;
        }
        // 同时进入对应活动时长
        bool canInvert = GameManager.gameManager.UpAndRedPointManager.IsCanYuanBaoInvest();
        if (level > 100 && !canInvert)
        {
            isShowGo = false;
        }
        m_YuanBaoTouZiBtn.SetActive(isShowGo);
        // The red point shows for a pending investment reward, or when investment is open and the
        // player has not opened it yet.
        bool isShowRed = GameManager.gameManager.UpAndRedPointManager.CheckYuanBaoInvestRedPoint()
            || (!GameManager.gameManager.PlayerDataPool.IsOpenYuanBaoTouZi
                && GameManager.gameManager.UpAndRedPointManager.IsYuanBaoInvestOpen2());
        m_YuanBaoTouZiRedPoint.SetActive(isShowRed);
    }

}
