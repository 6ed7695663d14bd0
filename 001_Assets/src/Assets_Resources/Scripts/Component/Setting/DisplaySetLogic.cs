/*
 * Runs a display-settings panel: graphics quality presets, visible character count, screen
 * resolution, and toggles that hide boss effects, other players' skills, name boards, titles,
 * player and monster models and weather. Each option's first child is its checkmark, and the
 * handlers keep these checkmarks, PlayerPreferenceData and GameManager's GameSettingManager in
 * step. A quality preset loads an FB_OptionType row into m_Data, and the Init* readers turn its
 * columns into single manager calls. System* flags hold the applied settings and Select* flags
 * hold the panel's choices. Under senior shielding, quality and role count are forced to Low and
 * None, and most clicks change only Select* flags.
 */
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using UnityEngine;
using Shark;
using DataTable;

//游戏显示设置脚本控制器
public class DisplaySetLogic : ComponentBase
{
    private GameObject m_GameFrameQuality_VeryHigh;        //画面极高
    private GameObject m_GameFrameQuality_Hight;        //画面高级
    private GameObject m_GameFrameQuality_Middle;       //画面中级
    private GameObject m_GameFrameQuality_Low;         //画面低级
    private GameObject m_GameResoulusion_1920X1080;       //1920x1080
    private GameObject m_GameResoulusion_1280X720;        //1280x720
    /// <summary>
    /// Quality buttons in slot order 0 Low, 1 Middle, 2 High, 3 VeryHigh. ReSetSeniorShielding
    /// turns a checked index i into the quality enum value cast from i + 1.
    /// </summary>
    private GameObject[] m_GameFrameQualityList;
    private GameObject m_RoleNum_Hight;             //高数量
    private GameObject m_RoleNum_Middle;            //中数量
    private GameObject m_RoleNum_Low;              //低数量
    private GameObject m_RoleNum_None;               //无
    /// <summary>
    /// Role-count buttons in the order 0 None, 1 Low, 2 Middle, 3 High, which is the same numbering
    /// that RoleNumSetting dispatches on.
    /// </summary>
    private GameObject[] m_RoleNumList;
    private GameObject m_HideBossEffect;            //屏蔽boss特效
    private GameObject m_HidePlayerEffect;          //屏蔽其他玩家技能
    private GameObject m_HideNameBoard;             //屏蔽名字板
    private GameObject m_HideTitle;                 //屏蔽称号
    private GameObject m_HidePlayer;          //屏蔽玩家模型
    private GameObject m_HideMonster;               //屏蔽怪物模型
    /// <summary>
    /// Six objects taken from list slots 14 to 19 and walked by ReSetSeniorShielding. Position n is
    /// handed to DisPlayEffectSetting, so 0 is boss effects and 5 is monsters.
    /// </summary>
    private GameObject[] m_DisPlayEffectList;
    private GameObject m_ShutWeatherMgr;            //屏蔽天气

    private GameObject m_DefaultBtn;
    /// <summary>
    /// Option-table row for the quality level applied last. It stays null until
    /// UpdateQualitySetting or GameFrame_LowSetting loads one, and while it is null each Init*
    /// reader falls back to the saved PlayerPreferenceData value.
    /// </summary>
    private FB_OptionType m_Data;

    private UILabel m_SeniorShieldingLabel;             //高级屏蔽    
    private GameObject m_SeniorShielding;

    private UILabel m_RefuseAutoQuitShieldLabel;        //客户端拒绝自动退出屏蔽    
    private GameObject m_RefuseAutoQuitShield;

    //初始化界面
    void InitInsepector()
    {
        // Every widget comes from a fixed slot in the inspector list, so the list needs at least
        // 28 entries in exactly this order. Entries 21 and 24 need a UILabel and every button
        // entry needs a UIButton; reordering the list rebinds handlers to the wrong fields.
        List<GameObject> vObjectList = this.GetAttrList().m_lstGameObj;
        this.m_GameFrameQuality_Low = vObjectList[0];
        this.m_GameFrameQuality_Middle = vObjectList[1];
        this.m_GameFrameQuality_Hight = vObjectList[2];
        this.m_GameFrameQuality_VeryHigh = vObjectList[3];
        this.m_GameFrameQualityList = new GameObject[4];
        m_GameFrameQualityList[0] = vObjectList[0];
        m_GameFrameQualityList[1] = vObjectList[1];
        m_GameFrameQualityList[2] = vObjectList[2];
        m_GameFrameQualityList[3] = vObjectList[3];
        this.m_RoleNum_None = vObjectList[4];
        this.m_RoleNum_Low = vObjectList[5];
        this.m_RoleNum_Middle = vObjectList[6];
        this.m_RoleNum_Hight = vObjectList[7];
        this.m_RoleNumList = new GameObject[4];
        m_RoleNumList[0] = vObjectList[4];
        m_RoleNumList[1] = vObjectList[5];
        m_RoleNumList[2] = vObjectList[6];
        m_RoleNumList[3] = vObjectList[7];
        this.m_HideBossEffect = vObjectList[8];
        this.m_HidePlayerEffect = vObjectList[9];
        this.m_HideNameBoard = vObjectList[10];
        this.m_HideTitle = vObjectList[11];
        this.m_HidePlayer = vObjectList[12];
        this.m_HideMonster = vObjectList[13];
        this.m_DisPlayEffectList = new GameObject[6];
        m_DisPlayEffectList[0] = vObjectList[14];
        m_DisPlayEffectList[1] = vObjectList[15];
        m_DisPlayEffectList[2] = vObjectList[16];
        m_DisPlayEffectList[3] = vObjectList[17];
        m_DisPlayEffectList[4] = vObjectList[18];
        m_DisPlayEffectList[5] = vObjectList[19];
        this.m_DefaultBtn = vObjectList[20];
        this.m_SeniorShieldingLabel = vObjectList[21].GetComponent<UILabel>();
        this.m_SeniorShielding = vObjectList[22];
        this.m_ShutWeatherMgr = vObjectList[23];
        m_RefuseAutoQuitShieldLabel = vObjectList[24].GetComponent<UILabel>();
        m_RefuseAutoQuitShield = vObjectList[25];
        this.m_GameResoulusion_1920X1080 = vObjectList[26];
        this.m_GameResoulusion_1280X720 = vObjectList[27];
        // These buttons append an EventDelegate to their UIButton onClick list, so running
        // InitInsepector a second time would add each handler again.
        this.m_GameFrameQuality_VeryHigh.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetGameFrame_VeryHight));
        this.m_GameFrameQuality_Hight.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetGameFrame_Hight));
        this.m_GameFrameQuality_Middle.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetGameFrame_Middle));
        this.m_GameFrameQuality_Low.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetGameFrame_Low));
        this.m_GameResoulusion_1920X1080.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetGameResoulusion1920X1080));
        this.m_GameResoulusion_1280X720.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetGameResoulusion1280X720));
        // Role-count buttons instead assign UIEventListener.onClick, which replaces any earlier
        // handler. All four share SetRoleNum, which tells them apart by their GameObject name.
        UIEventListener.Get(this.m_RoleNum_Hight).onClick = SetRoleNum;
        UIEventListener.Get(this.m_RoleNum_Middle).onClick = SetRoleNum;
        UIEventListener.Get(this.m_RoleNum_Low).onClick = SetRoleNum;
        UIEventListener.Get(m_RoleNum_None).onClick = SetRoleNum;
        this.m_HideBossEffect.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHideBossEffectBtnClick));
        this.m_HidePlayerEffect.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHidePlayerEffectBtnClick));
        this.m_HideNameBoard.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHideNameBoardBtnClick));
        this.m_HideTitle.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHideTitleBtnClick));
        this.m_HidePlayer.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHidePlayerBtnClick));
        this.m_HideMonster.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHideMonsterBtnClick));
        this.m_ShutWeatherMgr.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnShutWeatherMgrBtnClick));
        this.m_DefaultBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(DefalutBtnOnClick));
        this.m_SeniorShielding.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetSeniorShieldingOnClick));
        this.m_RefuseAutoQuitShield.GetComponent<UIButton>().onClick.Add(new EventDelegate(RefuseAutoQuitShieldOnClick));
    }
    
    public override void Awake()
    {
        // InitInsepector must run first, because every later step dereferences the fields it
        // fills. OnEnable is called at the end to subscribe to the settings-update event.
        this.InitInsepector();
        this.InitGameFrameQuality();
        this.InitRoleNum();
        this.InitSeniorShieldingLabel();
        this.OnEnable();
    }

    public override void OnEnable()
    {
        // Subscribes UpdateState so that changes to the Select* flags made elsewhere are mirrored
        // on the checkmarks while the panel is enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSettingState, UpdateState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSettingState, UpdateState);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so the event subscription is dropped when the component is destroyed.
        this.OnDisable();
    }
    /// <summary>
    /// Leaves senior shielding when its checkmark is on by clearing the flag and the checkmark. The
    /// forced quality, role count and hide settings stay as they are. Less restrictive choices call
    /// this first, so their later SystemSeniorShielding guard lets the choice through.
    /// </summary>
    void CheckSeniorShielding()
    {
        if (IsActiveChild(m_SeniorShielding))
        {
            PlayerPreferenceData.SystemSeniorShielding = false;
            SetSelectActive(this.m_SeniorShielding, PlayerPreferenceData.SystemSeniorShielding);
            this.HideFrameCheck();
        }
    }
    void UpdateState()
    {
        // Event handler that redraws the senior, hide, role-count and quality checkmarks from
        // stored flags; it applies no setting itself.
        SetSelectActive(this.m_SeniorShielding, PlayerPreferenceData.SystemSeniorShielding);
        EffectHideState();
        RoleHideState();
        QualityHideState();
    }
    //动画质量状态更新
    void QualityHideState()
    {
        // Checkmarks follow the Select* flags, which keep the player's choice even while senior
        // shielding holds the applied quality at Low.
        this.SetSelectActive(this.m_GameFrameQuality_VeryHigh, PlayerPreferenceData.SelectGameFrameQualityVeryHigh);
        this.SetSelectActive(this.m_GameFrameQuality_Hight, PlayerPreferenceData.SelectGameFrameQualityHigh);
        this.SetSelectActive(this.m_GameFrameQuality_Middle, PlayerPreferenceData.SelectGameFrameQualityMiddle);
        this.SetSelectActive(this.m_GameFrameQuality_Low, PlayerPreferenceData.SelectGameFrameQualityLow);
    }
    //人物数量状态更新
    void RoleHideState()
    {
        this.SetSelectActive(this.m_RoleNum_Hight, PlayerPreferenceData.SelectRoleNumHight);
        this.SetSelectActive(this.m_RoleNum_Middle, PlayerPreferenceData.SelectRoleNumMiddle);
        this.SetSelectActive(this.m_RoleNum_Low, PlayerPreferenceData.SelectRoleNumLow);
        this.SetSelectActive(this.m_RoleNum_None, PlayerPreferenceData.SelectRoleNumNone);
    }
    //隐藏模型状态更新
    void EffectHideState()
    {
        // Reads the Select* hide flags rather than the System* ones, so in senior mode the
        // player's own choices are shown. InitHide uses the System* flags when senior mode is off.
        this.SetSelectActive(this.m_HideBossEffect, PlayerPreferenceData.SelectHideBossEffect);
        this.SetSelectActive(this.m_HidePlayerEffect, PlayerPreferenceData.SelectHidePlayerEffect);
        this.SetSelectActive(this.m_HideNameBoard, PlayerPreferenceData.SelectHideNameBoard);
        this.SetSelectActive(this.m_HideTitle, PlayerPreferenceData.SelectHideTitle);
        this.SetSelectActive(this.m_HidePlayer, PlayerPreferenceData.SelectHidePlayer);
        this.SetSelectActive(this.m_HideMonster, PlayerPreferenceData.SelectHideMonster);
        this.SetSelectActive(this.m_ShutWeatherMgr, PlayerPreferenceData.ShutWeatherMgr);
    }
    //画面低级设置
    void GameFrame_LowSetting()
    {
        // Applies Low directly, without going through the senior-mode branch of
        // UpdateQualitySetting. It also loads the Low table row, so each Init* reader below takes
        // its value from that row instead of from saved preferences.
        GameManager.gameManager.GameSettingManager.SetGameFrameQuality((int)(EGameQualitySetting.Low));
        this.m_Data = FB_OptionTypeProvider.Instance.GetDataById((int)EGameQualitySetting.Low);

        this.InitEffectQuality();
        this.InitCameraBloom();
        this.InitCameraBloom2();
        this.InitShadowQuality();
        this.InitTextureQuality();
        this.InitSceneQuality();
        this.InitEffectNum();
        this.InitShaderQuality();
        GameManager.gameManager.setDesignContentScale();
    }
    //高级屏蔽功能设置
    void SeniorShieldingEnable(bool IsEnabel)
    {
        //刷新动画质量
        GameFrame_LowSetting();
        // Low is applied first and then re-marked. The Select* quality flags are all reset so that
        // only the Low flag stays true, which is what QualityHideState and UpdateState later draw
        // from.
        ClearGamaFrameQuialty();
        SetSelectGameQualityState(false);
        PlayerPreferenceData.SelectGameFrameQualityLow = true;
        this.SetSelectActive(m_GameFrameQuality_Low, PlayerPreferenceData.SelectGameFrameQualityLow);
        //刷新人物数量
        RoleNum_NoneSetting();
        // Same pattern for role count: None is applied through the manager, and the None checkmark
        // and Select flag become the only ones set.
        ClearRoleNum();
        SetSelectRoleNumState(false);
        PlayerPreferenceData.SelectRoleNumNone = true;
        SetSelectActive(m_RoleNum_None, PlayerPreferenceData.SelectRoleNumNone);
        //刷新模型隐藏
        ResetBossEffect(IsEnabel);
        ResetPlayerEffect(IsEnabel);
        ResetNameBoard(IsEnabel);
        ResetTitle(IsEnabel);
        ResetPlayer(IsEnabel);
    }
    //重置选项选中状态
    void ReSetSettings()
    {
        // Clears both shielding modes and every Select* flag for role count, quality and hide
        // options. Only the senior checkmark is redrawn here, so callers follow up with Reset* or
        // InitRoleNum calls.
        PlayerPreferenceData.SystemChuJiPingBi = false;
        PlayerPreferenceData.SystemSeniorShielding = false;
        SetSelectActive(this.m_SeniorShielding, PlayerPreferenceData.SystemSeniorShielding);
        SetSelectRoleNumState(false);
        SetSelectGameQualityState(false);
        SetSelectHideState(false);
    }
    //重置隐藏模型选择选项选中状态
    void SetSelectHideState(bool IsSelect)
    {
        PlayerPreferenceData.SelectHideBossEffect = IsSelect;
        PlayerPreferenceData.SelectHidePlayerEffect = IsSelect;
        PlayerPreferenceData.SelectHideNameBoard = IsSelect;
        PlayerPreferenceData.SelectHideTitle = IsSelect;
        PlayerPreferenceData.SelectHidePlayer = IsSelect;
        PlayerPreferenceData.SelectHideMonster = IsSelect;
    }
    /// <summary>
    /// Applies the None role count through the manager without touching checkmarks or Select*
    /// flags, unlike SetRoleNum_None.
    /// </summary>
    public void RoleNum_NoneSetting()
    {
        GameManager.gameManager.GameSettingManager.SetRoleNum_None();
    }
    //初始化屏蔽等级Label
    private void InitSeniorShieldingLabel()
    {
        SetSelectActive(this.m_SeniorShielding, PlayerPreferenceData.SystemSeniorShielding);

        m_SeniorShieldingLabel.text = StrDictionary.GetClientDictionaryString(60009);
    }
    //初始化自动退出屏蔽详情Label
    private void InitRefuseAutoQuitShield()
    {
        SetSelectActive(this.m_RefuseAutoQuitShield, PlayerPreferenceData.RefuseAutoQuitShield);

        m_RefuseAutoQuitShieldLabel.text = StrDictionary.GetClientDictionaryString(60017);
    }

    /// <summary>
    /// Toggles senior shielding. Turning it off restores every default through DefalutSet. Turning
    /// it on only opens a confirmation box, and the mode switches on in OnOptionOkClick.
    /// </summary>
    public void SetSeniorShieldingOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        if (IsActiveChild(m_SeniorShielding))
        {
            PlayerPreferenceData.SystemSeniorShielding = false;
            SetSelectActive(this.m_SeniorShielding, PlayerPreferenceData.SystemSeniorShielding);
            //初始化按钮选项并刷新效果
            this.DefalutSet();
            this.HideFrameCheck();
            return;
        }

        string vContent = StrDictionary.GetClientDictionaryString(1662264);
        string vTitle = StrDictionary.GetClientDictionaryString(60010);
        // The last argument given to the option box depends on whether the monster-hide checkmark
        // is on now. OnOptionOkClick later receives an object, which it converts to bool to decide
        // monster hiding.
        if (IsActiveChild(m_HideMonster))
        {
            MessageBoxLogic.OpenOptionOkCancelBox(vTitle, null, OnOptionOkClick, null, vContent, NGUIText.Alignment.Left, -1, -1, null, null, true);
        }
        else
        {
            MessageBoxLogic.OpenOptionOkCancelBox(vTitle, null, OnOptionOkClick, null, vContent, NGUIText.Alignment.Left, -1, -1, null, null, false);
        }
        this.HideFrameCheck();
    }

    private void RefuseAutoQuitShieldOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // Only the checkmark and the stored flag flip here; no game setting is applied by this
        // toggle.
        if (IsActiveChild(m_RefuseAutoQuitShield))
        {
            SetSelectFalse(m_RefuseAutoQuitShield);
            PlayerPreferenceData.RefuseAutoQuitShield = false;
            return;
        }
        SetSelectTrue(m_RefuseAutoQuitShield);
        PlayerPreferenceData.RefuseAutoQuitShield = true;
    }

    private void OnOptionOkClick(object obj)
    {
        // Confirm callback: sets the senior flag and checkmark, then forces Low quality, no extra
        // roles, and the five hide options on.
        PlayerPreferenceData.SystemSeniorShielding = true;
        SetSelectActive(this.m_SeniorShielding, PlayerPreferenceData.SystemSeniorShielding);
        //打开屏蔽版
        SeniorShieldingEnable(true);
        this.HideFrameCheck();
        // Monster hiding changes only when a main player object exists. Convert.ToBoolean turns a
        // null obj into false, which leaves monsters shown.
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            if (Convert.ToBoolean(obj))
            {
                ResetMonster(true);
            }
            else
            {
                ResetMonster(false);
            }
        }
    }

    //重置高级屏蔽模式
    void ReSetSeniorShielding()
    {
        //重置画面质量列表
        for (int i = 0; i < m_GameFrameQualityList.Length; i++)
        {
            // Only the first checked quality button counts. Its index i is cast as i + 1, and
            // passing false lets UpdateQualitySetting fall back to Low while senior shielding is
            // still on.
            if (IsActiveChild(m_GameFrameQualityList[i]))
            {
                UpdateQualitySetting((EGameQualitySetting)(i + 1),false);
                break;
            }
        }
        //重置人物数量
        for (int i = 0; i < m_RoleNumList.Length; i++)
        {
            // The first checked role-count button wins, and its index goes straight to
            // RoleNumSetting in the None-to-High order of m_RoleNumList.
            if (IsActiveChild(m_RoleNumList[i]))
            {
                RoleNumSetting(i);
                break;
            }
        }
        //重置屏蔽模型列表
        for (int i = 0; i < m_DisPlayEffectList.Length; i++)
        {
            // Unlike the two loops above, every entry is applied: checked ones hide their element
            // and unchecked ones show it.
            if (IsActiveChild(m_DisPlayEffectList[i]))
            {
                DisPlayEffectSetting(i, true);
            }
            else
            {
                DisPlayEffectSetting(i, false);
            }
        }
    }

    void DisPlayEffectSetting(int index, bool IsEnabel)
    {
        // Maps list positions 0 to 5 onto the six hide options; any other index does nothing.
        switch (index)
        {
            case 0:
                ResetBossEffect(IsEnabel);
                break;
            case 1:
                ResetPlayerEffect(IsEnabel);
                break;
            case 2:
                ResetNameBoard(IsEnabel);
                break;
            case 3:
                ResetTitle(IsEnabel);
                break;
            case 4:
                ResetPlayer(IsEnabel);
                break;
            case 5:
                ResetMonster(IsEnabel);
                break;
            default:
                break;
        }
    }

    void RoleNumSetting(int Index)
    {
        // Index 0 is None, 1 Low, 2 Middle and 3 High. SetRoleNum passes the parsed button name
        // here, so a number outside 0 to 3 is ignored.
        switch (Index)
        {
            case 0:
                SetRoleNum_None();
                break;
            case 1:
                SetRoleNum_Low();
                break;
            case 2:
                SetRoleNum_Middle();
                break;
            case 3:
                SetRoleNum_Hight();
                break;
            default:
                break;
        }
    }

    //检查子节点是否被激活
    bool IsActiveChild(GameObject vObj)
    {
        // A button counts as checked when its first child is active. SetSelectTrue and
        // SetSelectFalse change that same child, but SetSelectActive looks for a child named
        // Sprite. The checkmark must therefore be both the first child and named Sprite for reads
        // and writes to agree.
        if (vObj.transform.GetChild(0).gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    //初始化游戏画面设置
    void InitGameFrameQuality()
    {
        // The stored int is cast to the enum without a range check. An unknown value still reaches
        // the manager but matches no case in the switch, so the quality checkmarks keep whatever
        // state they had.
        EGameQualitySetting eGameFrameQuality = (EGameQualitySetting)PlayerPreferenceData.GameFrameQuality;
        UpdateQualitySetting(eGameFrameQuality);
        // Hide checkmarks are restored after the quality preset is applied. The resolution marks
        // come from the live screen size, not from saved data.
        InitHide();
        InitGameResoulusion();
    }

    void ClearGamaFrameQuialty()
    {
        // Unchecks all four quality buttons without touching the Select* flags.
        SetSelectFalse(this.m_GameFrameQuality_VeryHigh);
        SetSelectFalse(this.m_GameFrameQuality_Hight);
        SetSelectFalse(this.m_GameFrameQuality_Middle);
        SetSelectFalse(this.m_GameFrameQuality_Low);
    }
    //动画质量界面更新
    public void SetGameFrame_VeryHight()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        ClearGamaFrameQuialty();
        SetSelectTrue(this.m_GameFrameQuality_VeryHigh);
        SetSelectGameQualityState(false);
        PlayerPreferenceData.SelectGameFrameQualityVeryHigh = true;
        // Each quality handler stores the checkmark and Select flag first, so the choice is
        // remembered even when senior shielding blocks it. CheckSeniorShielding then leaves senior
        // mode, so the guard below lets UpdateQualitySetting apply the level.
        this.CheckSeniorShielding();
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        UpdateQualitySetting(EGameQualitySetting.VeryHigh);
    }

    public void SetGameFrame_Hight()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        this.ClearGamaFrameQuialty();
        this.SetSelectGameQualityState(false);
        SetSelectTrue(this.m_GameFrameQuality_Hight);
        //存储检测状态
        PlayerPreferenceData.SelectGameFrameQualityHigh = true;
        this.CheckSeniorShielding();
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        this.UpdateQualitySetting(EGameQualitySetting.High);
    }

    public void SetGameFrame_Middle()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        ClearGamaFrameQuialty();
        SetSelectGameQualityState(false);
        SetSelectTrue(this.m_GameFrameQuality_Middle);

        PlayerPreferenceData.SelectGameFrameQualityMiddle = true;
        this.CheckSeniorShielding();
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        this.UpdateQualitySetting(EGameQualitySetting.Medium);
    }

    public void SetGameFrame_Low()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        ClearGamaFrameQuialty();
        SetSelectGameQualityState(false);
        SetSelectTrue(this.m_GameFrameQuality_Low);
       
        //存储检测状态
        PlayerPreferenceData.SelectGameFrameQualityLow = true;
        // Low never calls CheckSeniorShielding. Picking Low while senior shielding is on keeps the
        // mode and only records the choice.
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        this.UpdateQualitySetting(EGameQualitySetting.Low);
    }

    /// <summary>
    /// When senior shielding is on and bDefaultSet is false, the requested level is ignored: Low is
    /// applied and the marks are redrawn from the Select* flags. DefalutSet passes true to apply
    /// the requested level anyway.
    /// </summary>
    private void UpdateQualitySetting(EGameQualitySetting eGameQualitySetting,bool bDefaultSet = false)
    {
        if (PlayerPreferenceData.SystemSeniorShielding&& !bDefaultSet)
        {
            GameFrame_LowSetting();
            QualityHideState();
            return;
        }
        GameManager.gameManager.GameSettingManager.SetGameFrameQuality((int)eGameQualitySetting);

        // The row is looked up by the enum's integer value, so the option table is indexed by
        // quality id. The Init* calls below read their columns from this row.
        m_Data = FB_OptionTypeProvider.Instance.GetDataById((int)eGameQualitySetting);
        switch (eGameQualitySetting)
        {
            // Custom clears all four marks because no preset button stands for it. Values without
            // a case leave the marks unchanged.
            case EGameQualitySetting.Custom:
                SetSelectFalse(this.m_GameFrameQuality_VeryHigh);
                SetSelectFalse(this.m_GameFrameQuality_Hight);
                SetSelectFalse(this.m_GameFrameQuality_Middle);
                SetSelectFalse(this.m_GameFrameQuality_Low);
                break;
            case EGameQualitySetting.VeryHigh:
                SetSelectTrue(this.m_GameFrameQuality_VeryHigh);
                SetSelectFalse(this.m_GameFrameQuality_Hight);
                SetSelectFalse(this.m_GameFrameQuality_Middle);
                SetSelectFalse(this.m_GameFrameQuality_Low);
                break;
            case EGameQualitySetting.High:
                SetSelectTrue(this.m_GameFrameQuality_Hight);
                SetSelectFalse(this.m_GameFrameQuality_VeryHigh);
                SetSelectFalse(this.m_GameFrameQuality_Middle);
                SetSelectFalse(this.m_GameFrameQuality_Low);
                break;
            case EGameQualitySetting.Medium:
                SetSelectTrue(this.m_GameFrameQuality_Middle);
                SetSelectFalse(this.m_GameFrameQuality_VeryHigh);
                SetSelectFalse(this.m_GameFrameQuality_Hight);
                SetSelectFalse(this.m_GameFrameQuality_Low);
                break;
            case EGameQualitySetting.Low:
                SetSelectTrue(this.m_GameFrameQuality_Low);
                SetSelectFalse(this.m_GameFrameQuality_VeryHigh);
                SetSelectFalse(this.m_GameFrameQuality_Hight);
                SetSelectFalse(this.m_GameFrameQuality_Middle);
                break;
            default:
                break;
        }

        this.InitEffectQuality();
        this.InitCameraBloom();
        this.InitCameraBloom2();
        this.InitShadowQuality();
        this.InitTextureQuality();
        this.InitSceneQuality();
        this.InitEffectNum();
        this.InitShaderQuality();
        GameManager.gameManager.setDesignContentScale();


    }


    /// <summary>
    /// Writes one value to all four quality Select flags. Callers pass false and then set the
    /// chosen flag to true, so exactly one stays set.
    /// </summary>
    private void SetSelectGameQualityState(bool IsSelect)
    {
        PlayerPreferenceData.SelectGameFrameQualityVeryHigh = IsSelect;
        PlayerPreferenceData.SelectGameFrameQualityHigh = IsSelect;
        PlayerPreferenceData.SelectGameFrameQualityMiddle = IsSelect;
        PlayerPreferenceData.SelectGameFrameQualityLow = IsSelect;
    }


    void SetGameResoulusion1920X1080()
    {
        SetSelectTrue(this.m_GameResoulusion_1920X1080);
        SetSelectFalse(this.m_GameResoulusion_1280X720);
        // Passing false as the third argument asks Unity for windowed mode at this size. The
        // checkmarks are switched before the resolution call.
        Screen.SetResolution(1920, 1080, false);
    }

    void SetGameResoulusion1280X720()
    {
        SetSelectFalse(this.m_GameResoulusion_1920X1080);
        SetSelectTrue(this.m_GameResoulusion_1280X720);
        Screen.SetResolution(1280, 720, false);
    }

    void InitGameResoulusion()
    {
        // Checkmarks follow the current Screen size. Any size other than the two offered leaves
        // both unchecked.
        if (1920 == Screen.width && 1080 == Screen.height)
        {
            SetSelectTrue(this.m_GameResoulusion_1920X1080);
            SetSelectFalse(this.m_GameResoulusion_1280X720);
        }
        else if (1280 == Screen.width && 720 == Screen.height)
        {
            SetSelectFalse(this.m_GameResoulusion_1920X1080);
            SetSelectTrue(this.m_GameResoulusion_1280X720);
        }
        else
        {
            SetSelectFalse(this.m_GameResoulusion_1920X1080);
            SetSelectFalse(this.m_GameResoulusion_1280X720);
        }
    }

    void InitEffectQuality()
    {
        // Column 0 of the row, or the saved EffectMode when no row is loaded. 0 is Low, 1 Middle
        // and 2 High; any other value leaves effect quality unchanged.
        int _Value = -1;
        if (m_Data == null)
            _Value = PlayerPreferenceData.EffectMode;
        else
            _Value = m_Data.GetOptionList(0);

        switch (_Value)
        {
            case 0:
                GameManager.gameManager.GameSettingManager.SetEffectQuality_Low();
                break;
            case 1:
                GameManager.gameManager.GameSettingManager.SetEffectQuality_Middle();
                break;
            case 2:
                GameManager.gameManager.GameSettingManager.SetEffectQuality_Hight();
                break;
            default:
                break;
        }
    }

    void InitCameraBloom()
    {
        int _Value = -1;
        // Column 1, or the saved SettingBloom. 0 closes bloom, 1 opens it, and any other value
        // makes no call.
        if (m_Data == null)
            _Value = PlayerPreferenceData.SettingBloom;
        else
            _Value = m_Data.GetOptionList(1);

        switch (_Value)
        {
            case 0:
                GameManager.gameManager.GameSettingManager.SetCameraBloom_Close();
                break;
            case 1:
                GameManager.gameManager.GameSettingManager.SetCameraBloom_Open();
                break;

        }
    }

    void InitCameraBloom2()
    {
        int _Value = -1;
        // Column given by SettingType.SettingBloom2, or the saved SettingBloom2. 0 closes, 1
        // opens, and other values make no call.
        if (m_Data == null)
            _Value = PlayerPreferenceData.SettingBloom2;
        else
            _Value = m_Data.GetOptionList((int)(SettingType.SettingBloom2));

        switch (_Value)
        {
            case 0:
                GameManager.gameManager.GameSettingManager.SetCameraBloom2_Close();
                break;
            case 1:
                GameManager.gameManager.GameSettingManager.SetCameraBloom2_Open();
                break;
        }
    }


    void InitShadowQuality()
    {
        if (m_Data == null)
        {
            var vQuality = PlayerPreferenceData.SettingShadow;
        }
        else
        {
            var vQuality = m_Data.GetOptionList((int)(SettingType.SettingShadow));
        }
        GameManager.gameManager.GameSettingManager.SetShadowQuality_Low();
    }

    void InitTextureQuality()
    {
        // Column 4, where the scale runs the other way: 0 selects high texture quality and 2 low.
        // For example, a row value of 2 calls SetTextureQuality_Low.
        int _Value = -1;
        if (m_Data == null)
            _Value = PlayerPreferenceData.SettingTexture;
        else
            _Value = m_Data.GetOptionList(4);

        switch (_Value)
        {
            case 0:
                GameManager.gameManager.GameSettingManager.SetTextureQuality_Hight();
                break;
            case 1:
                GameManager.gameManager.GameSettingManager.SetTextureQuality_Middle();
                break;
            case 2:
                GameManager.gameManager.GameSettingManager.SetTextureQuality_Low();
                break;
            default:
                break;
        }
    }

    void InitShaderQuality()
    {
        // Column 5 has only two levels: 0 is low shader quality and 1 is high.
        int _Value = -1;
        if (m_Data == null)
            _Value = PlayerPreferenceData.SettingShader;
        else
            _Value = m_Data.GetOptionList(5);

        switch (_Value)
        {
            case 0:
                GameManager.gameManager.GameSettingManager.SetShaderQuality_Low();
                break;
            case 1:
                GameManager.gameManager.GameSettingManager.SetShaderQuality_Hight();
                break;
            default:
                break;
        }
    }

    void InitSceneQuality()
    {
        // Column 6 is matched against EnumSceneQuality values; anything else leaves scene quality
        // unchanged.
        int _Value = -1;
        if (m_Data == null)
            _Value = PlayerPreferenceData.SettingScene;
        else
            _Value = m_Data.GetOptionList(6);

        switch (_Value)
        {
            case (int)EnumSceneQuality.Low:
                GameManager.gameManager.GameSettingManager.SetSceneQuality_Low();
                break;
            case (int)EnumSceneQuality.Medium:
                GameManager.gameManager.GameSettingManager.SetSceneQuality_Middle();
                break;
            case (int)EnumSceneQuality.High:
                GameManager.gameManager.GameSettingManager.SetSceneQuality_Hight();
                break;
            default:
                break;
        }
    }

    void InitEffectNum()
    {
        // Column 7 is cast to EClientConfig. Only the three EffectNum values are forwarded, each
        // as itself, so all three cases make the same call.
        int _Value = -1;
        if (m_Data == null)
            _Value = PlayerPreferenceData.EffectNumSet;
        else
            _Value = m_Data.GetOptionList(7);

        switch ((EClientConfig)_Value)
        {
            case EClientConfig.EffectNum_Low:
                GameManager.gameManager.GameSettingManager.SetEffectNumConfig((EClientConfig)_Value);
                break;
            case EClientConfig.EffectNum_Mid:
                GameManager.gameManager.GameSettingManager.SetEffectNumConfig((EClientConfig)_Value);
                break;
            case EClientConfig.EffectNum_High:
                GameManager.gameManager.GameSettingManager.SetEffectNumConfig((EClientConfig)_Value);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// bDefault true comes from DefalutSet and skips the senior-mode guard. Otherwise, under senior
    /// shielding, None is applied and the marks are redrawn from the Select* flags.
    /// </summary>
    void InitRoleNum(bool bDefault = false)
    {
        if (PlayerPreferenceData.SystemSeniorShielding&& !bDefault)
        {
            RoleNum_NoneSetting();
            RoleHideState();
            return;
        }

        int _Value = 0;
        // The table's column 2 is used only on the default path with a row loaded. With bDefault
        // false, the saved RoleNumSet is read even when m_Data holds a row.
        if (m_Data != null& bDefault)
            _Value = m_Data.GetOptionList(2);
        else
            _Value = PlayerPreferenceData.RoleNumSet;

        // Dispatching through SetRoleNum_* also redraws the checkmarks and Select flags. An
        // unknown value leaves everything unchanged.
        switch ((EPlayerNumConfig)_Value)
        {
            case EPlayerNumConfig.None:
                SetRoleNum_None();
                break;
            case EPlayerNumConfig.Low:
                SetRoleNum_Low();
                break;
            case EPlayerNumConfig.Middle:
                SetRoleNum_Middle();
                break;
            case EPlayerNumConfig.Hight:
                SetRoleNum_Hight();
                break;
            default:
                break;
        }
    }


    void ClearRoleNum()
    {
        // Unchecks all four role-count buttons without touching the Select* flags.
        SetSelectFalse(m_RoleNum_Hight);
        SetSelectFalse(m_RoleNum_Middle);
        SetSelectFalse(m_RoleNum_Low);
        SetSelectFalse(m_RoleNum_None);
    }


    void SetSelectRoleNumState(bool IsSelect)
    {
        PlayerPreferenceData.SelectRoleNumHight = IsSelect;
        PlayerPreferenceData.SelectRoleNumMiddle = IsSelect;
        PlayerPreferenceData.SelectRoleNumLow = IsSelect;
        PlayerPreferenceData.SelectRoleNumNone = IsSelect;
    }

    /// <summary>
    /// The clicked button's name must parse as an int, or the handler ends after the sound. Name 0
    /// (None) keeps senior shielding; any other index leaves it first. For example, clicking the
    /// button named 2 leaves senior mode and applies the Middle count.
    /// </summary>
    public void SetRoleNum(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        int _subindex = -1;
        if (!int.TryParse(go.name, out _subindex))
        {
            return;
        }
        if (_subindex != 0) this.CheckSeniorShielding();
        RoleNumSetting(_subindex);
    }

    /// <summary>
    /// Each SetRoleNum_* marks its button and Select flag before the senior guard. The choice is
    /// shown and stored even while senior shielding keeps the applied count at None.
    /// </summary>
    public void SetRoleNum_Hight()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_Hight);
        SetSelectRoleNumState(false);
        PlayerPreferenceData.SelectRoleNumHight = true;
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        GameManager.gameManager.GameSettingManager.SetRoleNum_Hight();

    }

    public void SetRoleNum_Middle()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_Middle);
        SetSelectRoleNumState(false);
        PlayerPreferenceData.SelectRoleNumMiddle = true;
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        GameManager.gameManager.GameSettingManager.SetRoleNum_Middle();
    }

    public void SetRoleNum_Low()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_Low);
        SetSelectRoleNumState(false);
        PlayerPreferenceData.SelectRoleNumLow = true;
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        GameManager.gameManager.GameSettingManager.SetRoleNum_Low();
    }

    public void SetRoleNum_None()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_None);
        SetSelectRoleNumState(false);
        PlayerPreferenceData.SelectRoleNumNone = true;
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        GameManager.gameManager.GameSettingManager.SetRoleNum_None();
    }

    void InitHide()
    {
        // With senior shielding on, the hide checkmarks show the Select* flags; otherwise they
        // show the applied System* values. Weather uses ShutWeatherMgr on both paths.
        if (PlayerPreferenceData.SystemSeniorShielding)
        {
            EffectHideState();
            return;
        }
        this.SetSelectActive(this.m_HideBossEffect, PlayerPreferenceData.SystemBossEffect);
        this.SetSelectActive(this.m_HidePlayerEffect, PlayerPreferenceData.SystemPlayerEffect);
        this.SetSelectActive(this.m_HideNameBoard, PlayerPreferenceData.SystemNameBoard);
        this.SetSelectActive(this.m_HideTitle, PlayerPreferenceData.SystemTitle);
        this.SetSelectActive(this.m_HidePlayer, PlayerPreferenceData.SystemHidePlayerModel);
        this.SetSelectActive(this.m_HideMonster, PlayerPreferenceData.SystemHideMonster);
        this.SetSelectActive(this.m_ShutWeatherMgr, PlayerPreferenceData.ShutWeatherMgr);
    }

    /// <summary>
    /// Sets the applied flag and redraws the checkmark from it. The checkmark is then copied back
    /// into the Select flag, so both sets agree before the manager reapplies boss-effect hiding.
    /// The other Reset* methods follow this pattern.
    /// </summary>
    public void ResetBossEffect(bool IsEnabel)
    {
        PlayerPreferenceData.SystemBossEffect = IsEnabel;
        this.SetSelectActive(this.m_HideBossEffect, PlayerPreferenceData.SystemBossEffect);
        if (IsActiveChild(m_HideBossEffect))
        {
            PlayerPreferenceData.SelectHideBossEffect = true;
        }
        else
        {
            PlayerPreferenceData.SelectHideBossEffect = false;
        }

        GameManager.gameManager.GameSettingManager.HideBossEffect();
    }

    public void ResetPlayerEffect(bool IsEnabel)
    {
        // Same pattern for other players' effects, applied through HidePlayerEffect.
        PlayerPreferenceData.SystemPlayerEffect = IsEnabel;
        this.SetSelectActive(this.m_HidePlayerEffect, PlayerPreferenceData.SystemPlayerEffect);
        if (IsActiveChild(m_HidePlayerEffect))
        {
            PlayerPreferenceData.SelectHidePlayerEffect = true;
        }
        else
        {
            PlayerPreferenceData.SelectHidePlayerEffect = false;
        }
        GameManager.gameManager.GameSettingManager.HidePlayerEffect();
    }

    public void ResetNameBoard(bool IsEnabel)
    {
        PlayerPreferenceData.SystemNameBoard = IsEnabel;
        this.SetSelectActive(this.m_HideNameBoard, PlayerPreferenceData.SystemNameBoard);
        if (IsActiveChild(m_HideNameBoard))
        {
            PlayerPreferenceData.SelectHideNameBoard = true;
        }
        else
        {
            PlayerPreferenceData.SelectHideNameBoard = false;
        }
        GameManager.gameManager.GameSettingManager.HideNameBoard();
    }

    public void ResetTitle(bool IsEnabel)
    {
        // Titles are applied through the same HideNameBoard call as name boards.
        PlayerPreferenceData.SystemTitle = IsEnabel;
        this.SetSelectActive(this.m_HideTitle, PlayerPreferenceData.SystemTitle);
        if (IsActiveChild(m_HideTitle))
        {
            PlayerPreferenceData.SelectHideTitle = true;
        }
        else
        {
            PlayerPreferenceData.SelectHideTitle = false;
        }
        GameManager.gameManager.GameSettingManager.HideNameBoard();
    }

    public void ResetPlayer(bool IsEnabel)
    {
        PlayerPreferenceData.SystemHidePlayerModel = IsEnabel;
        this.SetSelectActive(this.m_HidePlayer, PlayerPreferenceData.SystemHidePlayerModel);
        if (IsActiveChild(m_HidePlayer))
        {
            PlayerPreferenceData.SelectHidePlayer = true;
        }
        else
        {
            PlayerPreferenceData.SelectHidePlayer = false;
        }
        // Applies through HideOtherPlayerModel once the applied and Select flags agree.
        GameManager.gameManager.GameSettingManager.HideOtherPlayerModel();
    }

    public void ResetMonster(bool IsEnabel)
    {
        PlayerPreferenceData.SystemHideMonster = IsEnabel;
        this.SetSelectActive(this.m_HideMonster, PlayerPreferenceData.SystemHideMonster);
        if (IsActiveChild(m_HideMonster))
        {
            PlayerPreferenceData.SelectHideMonster = true;
        }
        else
        {
            PlayerPreferenceData.SelectHideMonster = false;
        }
        // Monster hiding is applied through HideBossModel.
        GameManager.gameManager.GameSettingManager.HideBossModel();
    }

    public void ResetWeather(bool IsEnabel)
    {
        // Weather keeps a single flag, which is set and then re-read from the checkmark. The event
        // lets listeners of Event_SelectShutWeatherMgr pick up the new state.
        PlayerPreferenceData.ShutWeatherMgr = IsEnabel;
        this.SetSelectActive(this.m_ShutWeatherMgr, PlayerPreferenceData.ShutWeatherMgr);
        if (IsActiveChild(m_ShutWeatherMgr))
        {
            PlayerPreferenceData.ShutWeatherMgr = true;
        }
        else
        {
            PlayerPreferenceData.ShutWeatherMgr = false;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SelectShutWeatherMgr);
    }
    private void ResetRoleInfo(bool IsEnabel)
    {
        // ReSetSettings runs first, so the senior and Select flags are cleared before each Reset*
        // rebuilds its Select flag from the checkmark it just set.
        this.ReSetSettings();
        this.ResetBossEffect(IsEnabel);
        this.ResetPlayerEffect(IsEnabel);
        this.ResetNameBoard(IsEnabel);
        this.ResetTitle(IsEnabel);
        this.ResetPlayer(IsEnabel);
        this.ResetMonster(IsEnabel);
        this.ResetWeather(IsEnabel);
    }

    public void OnHideBossEffectBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        // Clicking flips the checkmark and Select flag, and unchecking also leaves senior mode. If
        // senior mode is still on, only the Select state changes. Otherwise the applied flag is
        // inverted and the mark redrawn from it. For example, after leaving senior mode with
        // SystemBossEffect true, unchecking sets it false and the box ends empty.
        if (IsActiveChild(m_HideBossEffect))
        {
            SetSelectFalse(m_HideBossEffect);
            PlayerPreferenceData.SelectHideBossEffect = false;
            CheckSeniorShielding();
        }
        else
        {
            SetSelectTrue(m_HideBossEffect);
            PlayerPreferenceData.SelectHideBossEffect = true;
        }
        // Under senior shielding nothing is applied; only the Select flag records the click.
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        PlayerPreferenceData.SystemBossEffect = !PlayerPreferenceData.SystemBossEffect;
        this.SetSelectActive(this.m_HideBossEffect, PlayerPreferenceData.SystemBossEffect);
        GameManager.gameManager.GameSettingManager.HideBossEffect();
    }

    public void OnHidePlayerEffectBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        // Same flow as the boss-effect toggle, for other players' skill effects.
        if (IsActiveChild(m_HidePlayerEffect))
        {
            SetSelectFalse(m_HidePlayerEffect);
            PlayerPreferenceData.SelectHidePlayerEffect = false;
            CheckSeniorShielding();
        }
        else
        {
            SetSelectTrue(m_HidePlayerEffect);
            PlayerPreferenceData.SelectHidePlayerEffect = true;
        }
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        PlayerPreferenceData.SystemPlayerEffect = !PlayerPreferenceData.SystemPlayerEffect;
        this.SetSelectActive(this.m_HidePlayerEffect, PlayerPreferenceData.SystemPlayerEffect);
        GameManager.gameManager.GameSettingManager.HidePlayerEffect();
    }

    public void OnHideNameBoardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        // Same flow for name boards; the final checkmark follows SystemNameBoard.
        if (IsActiveChild(m_HideNameBoard))
        {
            SetSelectFalse(m_HideNameBoard);
            PlayerPreferenceData.SelectHideNameBoard = false;
            CheckSeniorShielding();
        }
        else
        {
            PlayerPreferenceData.SelectHideNameBoard = true;
            SetSelectTrue(m_HideNameBoard);
        }
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        PlayerPreferenceData.SystemNameBoard = !PlayerPreferenceData.SystemNameBoard;
        this.SetSelectActive(this.m_HideNameBoard, PlayerPreferenceData.SystemNameBoard);
        GameManager.gameManager.GameSettingManager.HideNameBoard();
    }

    public void OnHideTitleBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        // Same flow for titles, which are reapplied through HideNameBoard.
        if (IsActiveChild(m_HideTitle))
        {
            SetSelectFalse(m_HideTitle);
            PlayerPreferenceData.SelectHideTitle = false;
            CheckSeniorShielding();
        }
        else
        {
            SetSelectTrue(m_HideTitle);
            PlayerPreferenceData.SelectHideTitle = true;
        }
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        PlayerPreferenceData.SystemTitle = !PlayerPreferenceData.SystemTitle;
        this.SetSelectActive(this.m_HideTitle, PlayerPreferenceData.SystemTitle);
        GameManager.gameManager.GameSettingManager.HideNameBoard();
    }

    public void OnHidePlayerBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();
        // Same flow for other player models, applied through HideOtherPlayerModel.
        if (IsActiveChild(m_HidePlayer))
        {
            SetSelectFalse(m_HidePlayer);
            PlayerPreferenceData.SelectHidePlayer = false;
            CheckSeniorShielding();
        }
        else
        {
            SetSelectTrue(m_HidePlayer);
            PlayerPreferenceData.SelectHidePlayer = true;
        }
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        PlayerPreferenceData.SystemHidePlayerModel = !PlayerPreferenceData.SystemHidePlayerModel;
        this.SetSelectActive(this.m_HidePlayer, PlayerPreferenceData.SystemHidePlayerModel);
        GameManager.gameManager.GameSettingManager.HideOtherPlayerModel();
    }

    public void OnHideMonsterBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();

        // Same flow for monsters, applied through HideBossModel.
        if (IsActiveChild(m_HideMonster))
        {
            SetSelectFalse(m_HideMonster);
            PlayerPreferenceData.SelectHideMonster = false;
            CheckSeniorShielding();
        }
        else
        {
            SetSelectTrue(m_HideMonster);
            PlayerPreferenceData.SelectHideMonster = true;
        }
        if (PlayerPreferenceData.SystemSeniorShielding) return;
        PlayerPreferenceData.SystemHideMonster = !PlayerPreferenceData.SystemHideMonster;
        this.SetSelectActive(this.m_HideMonster, PlayerPreferenceData.SystemHideMonster);
        GameManager.gameManager.GameSettingManager.HideBossModel();
    }

    void SetSelectActive(GameObject vObj, bool bActive)
    {
        // Shows or hides the checkmark child named Sprite. Unlike SetSelectTrue and
        // SetSelectFalse, it writes the state every time, whatever the current state is.
        GameObject vImageObj = vObj.transform.Find("Sprite").gameObject;
        if (vImageObj != null)
        {
            vImageObj.SetActive(bActive);
        }
    }

    //天气特效设置
    public void OnShutWeatherMgrBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        this.HideFrameCheck();

        // Weather has no senior-mode check: the flag flips and the event fires on every click.
        if (IsActiveChild(m_ShutWeatherMgr))
        {
            SetSelectFalse(m_ShutWeatherMgr);
            PlayerPreferenceData.ShutWeatherMgr = false;
        }
        else
        {
            SetSelectTrue(m_ShutWeatherMgr);
            PlayerPreferenceData.ShutWeatherMgr = true;
        }
        this.SetSelectActive(this.m_ShutWeatherMgr, PlayerPreferenceData.ShutWeatherMgr);
        CEventManager.Instance.FireEvent(EEventType.Event_SelectShutWeatherMgr);
    }

    void SetSelectFalse(GameObject vObj)
    {
        // Deactivates the first child only when it is active, so repeat calls change nothing.
        GameObject vSprite = vObj.transform.GetChild(0).gameObject;
        if (vSprite.activeSelf)
        {
            vSprite.SetActive(false);
        }
    }

    void SetSelectTrue(GameObject vObj)
    {
        // Activates the first child only when it is inactive.
        GameObject vSprite = vObj.transform.GetChild(0).gameObject;
        if (!vSprite.activeSelf)
        {
            vSprite.SetActive(true);
        }
    }

    void HideFrameCheck()
    {
    }

    //恢复默认
    public void DefalutBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        DefalutSet();
        
    }

    public void DefalutSet()
    {
        // Order matters. UpdateQualitySetting with true applies the default preset even under
        // senior mode and loads its row into m_Data. ResetRoleInfo(false) then turns senior mode
        // off and shows every hidden element, and InitRoleNum(true) reads the default role count
        // from that same row.
        EGameQualitySetting _GameQualitySetting = GameSettingManager.GetDefaultGameQualitySetting();
        UpdateQualitySetting(_GameQualitySetting,true);

        ResetRoleInfo(false);
        HideFrameCheck();
        InitRoleNum(true);

        // The refuse-auto-quit option is also cleared, along with its checkmark.
        PlayerPreferenceData.RefuseAutoQuitShield = false;
        SetSelectActive(m_RefuseAutoQuitShield, PlayerPreferenceData.RefuseAutoQuitShield);
    }

    //打开帮助界面
    public void DisplayHelpBtnOnClick()
    {
        // The dictionary text holds a literal backslash-n sequence, which Replace turns into real
        // line breaks before the help box opens.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        //设置教学提示设置
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(60001).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(60000), NGUIText.Alignment.Left, 0);
    }
}
