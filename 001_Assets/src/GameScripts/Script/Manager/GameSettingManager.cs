/*
 * Applies, saves and restores the player's client settings: graphics quality, audio, team
 * auto-accept, joystick, auto-combat and push notifications. Init sets fixed engine values, then
 * calls UpdateQuality with the saved frame-quality id. UpdateQuality looks up a preset row, and
 * each Init* helper reads one slot of that row, or the player's own saved value when no row
 * exists, and hands it to a matching Set* method. Most Set* methods return early when the stored
 * value already matches; otherwise they write PlayerPreferenceData and push the change to the
 * engine or another manager. Push-notification settings live in a nested PushSetData object that
 * Init creates, so the push methods need Init to have run first.
 */
using Games.Configs;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Network;
using Games.UI;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// 游戏的设置数据管理器，管理游戏画得打开关闭时，保存玩家的游戏设置信息
/// </summary>
public class GameSettingManager
{
    /// <summary>
    /// Filled by SetEffectNum from the client config row's Param, or 10 when that row is missing.
    /// IsEffectNumLimit compares CurrentEffectCount against it.
    /// </summary>
    public int EffectCountLimit = 0;//特效显示上限
    /// <summary>
    /// This class never increments the count; it only reads it in IsEffectNumLimit and zeroes it in
    /// ResetEffectNum.
    /// </summary>
    public int CurrentEffectCount = 0;//当前特效数量


    /// <summary>
    /// Holds an ERoleNumType value cast to int. The SetRoleNum_* guards compare against this field,
    /// not against the saved RoleNumSet, so a preference changed elsewhere does not block a
    /// SetRoleNum_* call.
    /// </summary>
    public int RoleNum; //玩家数量


    public int GameFrameQuality
    {
        // Reports 0 whenever the last UpdateQuality lookup found no preset row, the same state the
        // Init* helpers treat as custom settings.
        get { return m_GameFrameData != null ? m_GameFrameData.Id : 0; }
    }


    /// <summary>
    /// Preset row for the current frame quality, read by slot index in the Init* helpers: 0 effect,
    /// 1 bloom, 2 role count, 3 shadow, 4 texture, 5 shader, 6 scene, 7 effect count, 8 bloom2.
    /// Null means each helper uses the individually saved preference instead.
    /// </summary>
    public FB_OptionType m_GameFrameData = null;


    public GameObject GroupPointRoot;               // 采集点层级根节点

    /// <summary>
    /// All setup happens in Init rather than here, so any method that touches m_PushSetData needs
    /// Init to have been called.
    /// </summary>
    public GameSettingManager()
    {

    }

    /// <summary>
    /// Order matters here. Fixed engine values come first, then the saved quality is applied, then
    /// ResetByDefaultFrame may replace it with the device default. The push data object is created
    /// last.
    /// </summary>
    public void Init()
    {
        // Vsync is set to 0 just below, which lets this target frame rate take effect, since Unity
        // ignores targetFrameRate while vSyncCount is non-zero.
        SetFps();

        //垂直同步
        UnityEngine.QualitySettings.vSyncCount = 0;

        //抗锯齿
        UnityEngine.QualitySettings.antiAliasing = 0;

        // In Unity, a value of 0 selects the full-resolution top mip of every texture, so no mip
        // level is dropped globally.
        UnityEngine.QualitySettings.masterTextureLimit = 0;

        // Skinned meshes are limited to at most two bone influences per vertex.
        UnityEngine.QualitySettings.blendWeights = BlendWeights.TwoBones;

        //初始化 游戏画面质量
        InitGameFrameQuality();

        //根据机型更新 游戏设置信息
        ResetByDefaultFrame();

        // Starts with default values and a null CommonPushList until InitPushSetData fills it.
        m_PushSetData = new PushSetData();
    }

    /// <summary>
    /// Picks a default quality tier from device RAM, where systemMemorySize is in megabytes. For
    /// example, an Android device with 6144 MB gets High and one with 5000 MB gets Medium. On iOS
    /// the top tier needs strictly more than 3072, so exactly 3072 MB gives High. The editor and
    /// all other platforms get VeryHigh.
    /// </summary>
    public static EGameQualitySetting GetDefaultGameQualitySetting()
    {
        EGameQualitySetting nQualitySetting;
        if (EnvUtils.IsUNITY_ANDROID() && !EnvUtils.IsUnity_Editor())
        {
            if (SystemInfo.systemMemorySize >= 8192)
                nQualitySetting = EGameQualitySetting.VeryHigh;
            else if (SystemInfo.systemMemorySize >= 6144)
                nQualitySetting = EGameQualitySetting.High;
            else if (SystemInfo.systemMemorySize >= 4096)
                nQualitySetting = EGameQualitySetting.Medium;
            else
                nQualitySetting = EGameQualitySetting.Low;
        }
        else if (EnvUtils.IsUNITY_IOS() && !EnvUtils.IsUnity_Editor())
        {
            if (SystemInfo.systemMemorySize > 3072)
                nQualitySetting = EGameQualitySetting.VeryHigh;
            else if (SystemInfo.systemMemorySize >= 2048)
                nQualitySetting = EGameQualitySetting.High;
            else
                nQualitySetting = EGameQualitySetting.Medium;
        }
        else
        {
            nQualitySetting = EGameQualitySetting.VeryHigh;
        }

        return nQualitySetting;
    }

    private void SetFps()
    {
        // Fixed at 30 frames per second. No setting in this class changes it later.
        Application.targetFrameRate = 30;
    }

    private void MainPlayerReset()
    {
        // Auto-combat preference setters call this after writing their value, so the main player
        // rebuilds its auto-combat state from the new preferences.
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        mainPlayer.ResetAutoCombat();
    }

    /// <summary>
    /// 初始化游戏画面质量
    /// </summary>
    public void InitGameFrameQuality()
    {
        // The saved id may have no preset row, in which case UpdateQuality falls back to the
        // individually saved options.
        int _nGameQuality = PlayerPreferenceData.GameFrameQuality;
        UpdateQuality(_nGameQuality);
    }

    /// <summary>
    ///  清除 高级屏蔽 
    /// </summary>
    private void ResetByDefaultFrame()
    {
        // This relies on the EGameQualitySetting values being ordered by quality, so only High or
        // VeryHigh devices pass. Senior shielding must also be on, and the player must not have
        // refused leaving it. When all three hold, every shielding, hide and selection flag is
        // cleared and the device default becomes the saved quality.
        int nGameQuality = (int)GetDefaultGameQualitySetting();
        if (nGameQuality >= (int)EGameQualitySetting.High && PlayerPreferenceData.SystemSeniorShielding && !PlayerPreferenceData.RefuseAutoQuitShield)
        {
            PlayerPreferenceData.SystemSeniorShielding = false;

            // The saved quality is replaced by the device default, for example VeryHigh on an 8192
            // MB Android device, which discards the lower quality that shielding had set.
            PlayerPreferenceData.GameFrameQuality = nGameQuality;

            PlayerPreferenceData.SystemChuJiPingBi = false;     // 初级屏蔽  
            PlayerPreferenceData.SelectRoleNumHight = false;
            PlayerPreferenceData.SelectRoleNumMiddle = false;
            PlayerPreferenceData.SelectRoleNumLow = false;
            PlayerPreferenceData.SelectRoleNumNone = false;
            PlayerPreferenceData.SelectGameFrameQualityVeryHigh = false;
            PlayerPreferenceData.SelectGameFrameQualityHigh = false;
            PlayerPreferenceData.SelectGameFrameQualityMiddle = false;
            PlayerPreferenceData.SelectGameFrameQualityLow = false;

            PlayerPreferenceData.SelectHideBossEffect = false;
            PlayerPreferenceData.SelectHidePlayerEffect = false;
            PlayerPreferenceData.SelectHideNameBoard = false;
            PlayerPreferenceData.SelectHideTitle = false;
            PlayerPreferenceData.SelectHidePlayer = false;
            PlayerPreferenceData.SelectHideMonster = false;

            PlayerPreferenceData.SystemBossEffect = false;        // 屏蔽boss特效
            PlayerPreferenceData.SystemPlayerEffect = false;      // 屏蔽玩家特效
            PlayerPreferenceData.SystemNameBoard = false;          // 屏蔽玩家名片
            PlayerPreferenceData.SystemTitle = false;              // 屏蔽称号
            PlayerPreferenceData.SystemHidePlayerModel = false;   // 屏蔽玩家模型
            PlayerPreferenceData.SystemHideMonster = false;  //屏蔽小怪

            // InitGameFrameQuality has already applied the old saved id during Init, so the new
            // default has to be applied again here.
            UpdateQuality(PlayerPreferenceData.GameFrameQuality);
        }        
    }

    /// <summary>
    /// 根据游戏画面质量 更新相关设置
    /// </summary>
    /// <param name="nGameFrameQuality"></param>
    public void UpdateQuality(int nGameFrameQuality)
    {
        // A null result for an unknown id is the custom mode that every Init* helper checks for.
        m_GameFrameData = FB_OptionTypeProvider.Instance.GetDataById(nGameFrameQuality);
        // Each helper converts one option value and calls a Set* method. Because each Set* call
        // returns early when its value is unchanged, calling UpdateQuality again with the same id
        // does only the lookups.
        InitEffectQuality();     // 效果质量
        InitCameraBloom();       // 镜头泛光
        InitCameraBloom2();      // 镜头泛光2
        InitShadowQuality();     // 阴影质量
        InitTextureQuality();    // 游戏贴图质量设置
        InitSceneQuality();      // 场景质量设置

        InitEffectNum();         // 同屏特效数量上限
        InitRoleNum();           // 同屏玩家数量
        InitShaderQuality();     // Shader质量
    }

    /// <summary>
    /// 初始化效果质量
    /// </summary>
    private void InitEffectQuality()
    {

        // The -1 start value falls through to the default branch, so an option outside 0 to 2
        // leaves the effect mode untouched.
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.EffectMode;
        }
        else
        {
            nOption = m_GameFrameData.GetOptionList(0);
        }

        // The values 0, 1 and 2 select Low, Medium and High. The texture options below use the
        // reverse order, where 0 is the highest quality.
        switch (nOption)
        {
            case 0:
                SetEffectQuality_Low();
                break;
            case 1:
                SetEffectQuality_Middle();
                break;
            case 2:
                SetEffectQuality_Hight();
                break;
            default:
                break;
        }
    }

    public void SetEffectQuality_Hight()
    {
        // The guard checks the live EffectSettingManager state, not the saved EffectMode, so the
        // preference is only rewritten when the live mode actually changes.
        if (EffectSettingManager.Instance.CurrentSetting == EffectMode.High)
            return;

        PlayerPreferenceData.EffectMode = (int)EffectMode.High;

        EffectSettingManager.Instance.CurrentSetting = EffectMode.High;
    }

    public void SetEffectQuality_Middle()
    {
        if (EffectSettingManager.Instance.CurrentSetting == EffectMode.Medium)
            return;

        PlayerPreferenceData.EffectMode = (int)EffectMode.Medium;

        EffectSettingManager.Instance.CurrentSetting = EffectMode.Medium;
    }

    public void SetEffectQuality_Low()
    {
        if (EffectSettingManager.Instance.CurrentSetting == EffectMode.Low)
            return;

        PlayerPreferenceData.EffectMode = (int)EffectMode.Low;

        EffectSettingManager.Instance.CurrentSetting = EffectMode.Low;
    }

    /// <summary>
    /// 初始化 开关镜头泛型
    /// </summary>
    private void InitCameraBloom()
    {
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.SettingBloom;
        }
        else
        {
            // Slot 1 holds 0 for bloom off and 1 for bloom on. Any other value matches no case and
            // changes nothing.
            nOption = m_GameFrameData.GetOptionList(1);
        }

        switch (nOption)
        {
            case 0:
                SetCameraBloom_Close();
                break;
            case 1:
                SetCameraBloom_Open();
                break;
        }
    }

    public void SetCameraBloom_Open()
    {
        //设置开关镜头泛型
        if (PlayerPreferenceData.SettingBloom == 1)
            return;

        // The preference is saved even when the main camera has no bloom component, so the next
        // call with the same value returns early at the guard above.
        ImageEffect_MoblieBloom _moblieBloom = Camera.main.GetComponent<ImageEffect_MoblieBloom>();
        if (_moblieBloom)
            _moblieBloom.enabled = true;
        PlayerPreferenceData.SettingBloom = 1;
    }

    public void SetCameraBloom_Close()
    {
        //设置开关镜头泛型
        if (PlayerPreferenceData.SettingBloom == 0)
            return;

        ImageEffect_MoblieBloom _moblieBloom = Camera.main.GetComponent<ImageEffect_MoblieBloom>();
        if (_moblieBloom)
            _moblieBloom.enabled = false;
        PlayerPreferenceData.SettingBloom = 0;
    }

    /// <summary>
    /// 初始化 开关镜头泛型2
    /// </summary>
    private void InitCameraBloom2()
    {
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.SettingBloom2;
        }
        else
        {
            // Slot 8 controls the post-processing Bloom, separate from the camera bloom in slot 1.
            nOption = m_GameFrameData.GetOptionList(8);
        }

        switch (nOption)
        {
            case 0:
                SetCameraBloom2_Close();
                break;
            case 1:
                SetCameraBloom2_Open();
                break;
        }
    }

    public void SetCameraBloom2_Open()
    {
        //设置开关镜头泛型2
        if (PlayerPreferenceData.SettingBloom2 == 1)
            return;


        // These early returns happen before the preference is written, so when there is no active
        // scene or post-process object the saved value stays unchanged and a later call tries
        // again.
        if (GameManager.gameManager.ActiveScene == null)
            return;

        if (GameManager.gameManager.ActiveScene.PostProcess == null)
            return;

        // TryGetSettings returns false when the profile has no Bloom override. The preference is
        // still set to 1 in that case.
        PostProcessProfile _postProcessProfile = GameManager.gameManager.ActiveScene.PostProcess.GetComponent<PostProcessVolume>().profile;
        Bloom _bloom = null;
        if (_postProcessProfile.TryGetSettings(out _bloom))
            _bloom.active = true;
        PlayerPreferenceData.SettingBloom2 = 1;
    }

    public void SetCameraBloom2_Close()
    {
        //设置开关镜头泛型2
        if (PlayerPreferenceData.SettingBloom2 == 0)
            return;

        if (GameManager.gameManager.ActiveScene == null)
            return;

        if (GameManager.gameManager.ActiveScene.PostProcess == null)
            return;

        PostProcessProfile _postProcessProfile = GameManager.gameManager.ActiveScene.PostProcess.GetComponent<PostProcessVolume>().profile;
        Bloom _bloom = null;
        if (_postProcessProfile.TryGetSettings(out _bloom))
            _bloom.active = false;

        PlayerPreferenceData.SettingBloom2 = 0;
    }

    /// <summary>
    /// 初始化 阴影质量
    /// </summary>
    private void InitShadowQuality()
    {
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.SettingShadow;
        }
        else
        {
            nOption = m_GameFrameData.GetOptionList(3);
        }

        switch (nOption)
        {
            case 0:
                SetShadowQuality_Low();
                break;
            case 1:
                SetShadowQuality_Hight();
                break;
        }
    }

    public void SetShadowQuality_Hight()
    {
        //设置开阴影
        if (PlayerPreferenceData.SettingShadow == 1)
            return;

        PlayerPreferenceData.SettingShadow = 1;
        // The projector level is set before ObjManager refreshes character shadows, so the refresh
        // sees the new level.
        GameManager.gameManager.ProjectorManager.Level = 1;
        Singleton<ObjManager>.Instance.UpdateCharactorShadowEffect();
    }

    public void SetShadowQuality_Low()
    {
        //设置关阴影
        if (PlayerPreferenceData.SettingShadow == 0)
            return;

        PlayerPreferenceData.SettingShadow = 0;
        GameManager.gameManager.ProjectorManager.Level = 0;
        // This mirrors SetShadowQuality_Hight with level 0, and ObjManager refreshes the shadows
        // in the same way.
        Singleton<ObjManager>.Instance.UpdateCharactorShadowEffect();
    }

    /// <summary>
    /// 初始化游戏贴图质量
    /// </summary>
    private void InitTextureQuality()
    {

        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.SettingTexture;
        }
        else
        {
            nOption = m_GameFrameData.GetOptionList(4);
        }

        // The mapping is 0 to high, 1 to middle and 2 to low. The calls go through GameManager's
        // GameSettingManager reference rather than this.
        switch (nOption)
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
        }
    }

    // 游戏贴图质量，0-高清晰度（匹配原图960*640）, 1-中清晰度（原图的85%）,2-低清晰度（原图的75%）
    public void SetTextureQuality_Hight()
    {
        //设置高贴图质量
        if (PlayerPreferenceData.SettingTexture == 0)
            return;

        PlayerPreferenceData.SettingTexture = 0;

        // The render texture is rebuilt from the new level index, 0, 1 or 2, right after it is
        // saved.
        GameManager.gameManager.ResetRenderTexture(PlayerPreferenceData.SettingTexture);
    }

    // 游戏贴图质量，0-高清晰度（匹配原图960*640）, 1-中清晰度（原图的85%）,2-低清晰度（原图的75%）
    public void SetTextureQuality_Middle()
    {
        //设置中贴图质量
        if (PlayerPreferenceData.SettingTexture == 1)
            return;

        PlayerPreferenceData.SettingTexture = 1;

        GameManager.gameManager.ResetRenderTexture(PlayerPreferenceData.SettingTexture);
    }

    // 游戏贴图质量，0-高清晰度（匹配原图960*640）, 1-中清晰度（原图的85%）,2-低清晰度（原图的75%）
    public void SetTextureQuality_Low()
    {
        //设置低贴图质量
        if (PlayerPreferenceData.SettingTexture == 2)
            return;

        PlayerPreferenceData.SettingTexture = 2;

        GameManager.gameManager.ResetRenderTexture(PlayerPreferenceData.SettingTexture);
    }

    /// <summary>
    /// 初始化 Shader质量
    /// </summary>
    private void InitShaderQuality()
    {
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.SettingShader;
        }
        else
        {
            nOption = m_GameFrameData.GetOptionList(5);
        }

        switch (nOption)
        {
            case 0:
                SetShaderQuality_Low();
                break;
            case 1:
                SetShaderQuality_Hight();
                break;
        }
    }

    public void SetShaderQuality_Hight()
    {
        if (PlayerPreferenceData.SettingShader == 1)
            return;

        // Unity skips any subshader whose LOD is above Shader.globalMaximumLOD, so raising the
        // limit to 1000 allows heavier subshaders than the 600 used by the low setting.
        Shader.globalMaximumLOD = 1000;
        PlayerPreferenceData.SettingShader = 1;
    }

    public void SetShaderQuality_Low()
    {

        // Unlike the high variant, this guard also checks the live LOD, so the low values are
        // applied again if something reset globalMaximumLOD while the saved value was already 0.
        if (PlayerPreferenceData.SettingShader == 0 && Shader.globalMaximumLOD == 600)
            return;

        Shader.globalMaximumLOD = 600;
        // Low shader quality also forces anti-aliasing off, repeating what Init does.
        UnityEngine.QualitySettings.antiAliasing = 0;
        PlayerPreferenceData.SettingShader = 0;
    }

    /// <summary>
    /// 初始化第三层摄像机层级剔除设置
    /// </summary>
    private void InitSceneQuality()
    {
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.SettingScene;
        }
        else
        {
            nOption = m_GameFrameData.GetOptionList(6);
        }

        // Each option is stored unchanged through a differently named setter. For example, option
        // Middle calls SetSceneQuality_Low, which saves Middle. An option of ESceneQualityType.Low
        // matches no case and changes nothing.
        switch (nOption)
        {
            case (int)ESceneQualityType.Middle:
                SetSceneQuality_Low();
                break;
            case (int)ESceneQualityType.Hight:
                SetSceneQuality_Middle();
                break;
            case (int)ESceneQualityType.UltraHigh:
                SetSceneQuality_Hight();
                break;
        }
    }

    public void SetSceneQuality_Hight()
    {
        if (PlayerPreferenceData.SettingScene == (int)ESceneQualityType.UltraHigh)
            return;

        PlayerPreferenceData.SettingScene = (int)ESceneQualityType.UltraHigh;
        // The preference must be saved before UpdateSceneCulling, because LoadLayerCullingData
        // reads SettingScene to choose its data row.
        UpdateSceneCulling();
    }

    public void SetSceneQuality_Middle()
    {
        if (PlayerPreferenceData.SettingScene == (int)ESceneQualityType.Hight)
            return;

        PlayerPreferenceData.SettingScene = (int)ESceneQualityType.Hight;
        UpdateSceneCulling();
    }

    public void SetSceneQuality_Low()
    {
        if (PlayerPreferenceData.SettingScene == (int)ESceneQualityType.Middle)
            return;

        PlayerPreferenceData.SettingScene = (int)ESceneQualityType.Middle;
        UpdateSceneCulling();
    }

    private void UpdateSceneCulling()
    {
        // The shared parameter list is refilled first, and then the camera's LayerCulling
        // component recomputes its distances from it.
        LoadLayerCullingData();
        LayerCulling _layerCulling = Camera.main.GetComponent<LayerCulling>();
        if (_layerCulling)
            _layerCulling.UpdateCullDistances();
    }

    // 加载配置表中层级剔除数据
    public void LoadLayerCullingData()
    {
        // The list is shared through GfxLogicBrige and is cleared in place. If the running scene
        // has no culling row, or SettingScene matches no case, readers get an empty list rather
        // than stale values.
        List<float> _data = GfxLogicBrige.Instance.SceneCullParams;
        _data.Clear();

        FB_SceneCullingParam _infoData = FB_SceneCullingParamProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);

        if (null == _infoData)
        {
            return;
        }

        // Every case adds six floats in the same layout: LOD, two fog values and three range
        // values. For example, UltraHigh fills the list with HighLOD, HighFog[0..1] and
        // HighRange[0..2].
        switch (PlayerPreferenceData.SettingScene)
        {
            case (int)ESceneQualityType.Low:
                {
                    _data.Add(_infoData.LowestLOD);                             // [0]
                    _data.Add(_infoData.GetLowestFogList(0));                   // [1]
                    _data.Add(_infoData.GetLowestFogList(1));                   // [2]
                    _data.Add(_infoData.GetLowestRangeList(0));                 // [3]
                    _data.Add(_infoData.GetLowestRangeList(1));                 // [4]
                    _data.Add(_infoData.GetLowestRangeList(2));                 // [5]
                    break;
                }
            case (int)ESceneQualityType.Middle:
                {                                                               
                    _data.Add(_infoData.LowLOD);                                // [0]
                    _data.Add(_infoData.GetLowFogList(0));                      // [1]
                    _data.Add(_infoData.GetLowFogList(1));                      // [2]
                    _data.Add(_infoData.GetLowRangeList(0));                    // [3]
                    _data.Add(_infoData.GetLowRangeList(1));                    // [4]
                    _data.Add(_infoData.GetLowRangeList(2));                    // [5]
                    break;
                }
            case (int)ESceneQualityType.Hight:
                {
                    _data.Add(_infoData.MidLOD);                                // [0]
                    _data.Add(_infoData.GetMidFogList(0));                      // [1]
                    _data.Add(_infoData.GetMidFogList(1));                      // [2]
                    _data.Add(_infoData.GetMidRangeList(0));                    // [3]
                    _data.Add(_infoData.GetMidRangeList(1));                    // [4]
                    _data.Add(_infoData.GetMidRangeList(2));                    // [5]
                    break;
                }
            case (int)ESceneQualityType.UltraHigh:
                {                                      
                    _data.Add(_infoData.HighLOD);                               // [0]
                    _data.Add(_infoData.GetHighFogList(0));                     // [1]
                    _data.Add(_infoData.GetHighFogList(1));                     // [2]
                    _data.Add(_infoData.GetHighRangeList(0));                   // [3]
                    _data.Add(_infoData.GetHighRangeList(1));                   // [4]
                    _data.Add(_infoData.GetHighRangeList(2));                   // [5]
                    break;
                }
        }
    }

    /// <summary>
    /// 设置游戏画面质量
    /// </summary>
    /// <param name="nGameQuality"></param>
    public void SetGameFrameQuality(int nGameQuality)
    {
        //设置游戏画面质量
        if (PlayerPreferenceData.GameFrameQuality == nGameQuality)
            return;
        // 记录上一次玩家自行选择的选项
        PlayerPreferenceData.GameFrameQuality = nGameQuality;

        // Because of the guard above, choosing the quality that is already saved does not reapply
        // any of the sub-settings.
        UpdateQuality(nGameQuality);
    }

    public void SetNameBoardSet(int nIndex, bool bSet)
    {
    }

    /// <summary>
    /// 初始化 同屏特效数量上限
    /// </summary>
    private void InitEffectNum()
    {

        // Slot 7, or the saved EffectNumSet, is read as an EClientConfig id. Only the three
        // effect-count ids are accepted, and anything else leaves EffectCountLimit unchanged.
        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            nOption = PlayerPreferenceData.EffectNumSet;
        }
        else
        {
            nOption = m_GameFrameData.GetOptionList(7);
        }

        switch ((EClientConfig)nOption)
        {
            case EClientConfig.EClientConfig_EffectNumLow:
                SetEffectNumConfig((EClientConfig)nOption);
                break;
            case EClientConfig.EClientConfig_EffectNumMiddle:
                SetEffectNumConfig((EClientConfig)nOption);
                break;
            case EClientConfig.EClientConfig_EffectNumHigh:
                SetEffectNumConfig((EClientConfig)nOption);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置特效数量
    /// </summary>
    /// <param name="eClientConfig"></param>
    public void SetEffectNumConfig(EClientConfig eClientConfig)
    {
        // 记录上一次玩家自行选择的选项
        int nConfigId = (int)eClientConfig;
        // The same integer is both the saved preference and the row id looked up in
        // FB_ClientConfig.
        PlayerPreferenceData.EffectNumSet = nConfigId;

        SetEffectNum(nConfigId);
    }

    private void SetEffectNum(int nConfigId)
    {
        // The row's Param becomes the cap. If the row is missing, a fallback cap of 10 is used.
        FB_ClientConfig _data = FB_ClientConfigProvider.Instance.GetDataById(nConfigId);
        if (_data != null)
            EffectCountLimit = _data.Param;
        else
            EffectCountLimit = 10;
    }

    public bool IsEffectNumLimit()
    {
        // This is true once the count reaches the cap. With a cap of 0 it is always true.
        return CurrentEffectCount >= EffectCountLimit;
    }

    public void ResetEffectNum()
    {
        CurrentEffectCount = 0;
    }

    /// <summary>
    /// 初始化 同屏人数量
    /// </summary>
    private void InitRoleNum()
    {

        int nOption = -1;

        // 如果画面为自定义 读取数据时 根据类型读取
        if (m_GameFrameData == null)
        {
            // In custom mode the saved value is passed straight back through the setter that
            // stores it. For example, a saved Hight calls SetRoleNum_Middle, which stores Hight
            // and shows 10 players. After that the method returns, so the preset branch below does
            // not run.
            nOption = PlayerPreferenceData.RoleNumSet;
            switch (nOption)
            {
                case (int)ERoleNumType.UltraHigh:
                    SetRoleNum_Hight();
                    break;
                case (int)ERoleNumType.Hight:
                    SetRoleNum_Middle();
                    break;
                case (int)ERoleNumType.Middle:
                    SetRoleNum_Low();
                    break;
                case (int)ERoleNumType.Low:
                    SetRoleNum_None();
                    break;
            }
            return;
        }
        else
        {
            // Preset slot 2 is shifted up one tier: Low leads to SetRoleNum_Low, which stores
            // Middle and shows 5 players, and Hight leads to SetRoleNum_Hight, which stores
            // UltraHigh and shows 30. A preset value of UltraHigh matches no case.
            nOption = m_GameFrameData.GetOptionList(2);
        }


        // A saved Middle, which is what ChujiPingBiSetting stores, overrides the preset. For
        // example, preset Hight with a saved Middle becomes Low, which calls SetRoleNum_Low and
        // keeps Middle with 5 players.
        if (PlayerPreferenceData.RoleNumSet == (int)ERoleNumType.Middle)
            nOption = (int)ERoleNumType.Low;

        switch (nOption)
        {
            case (int)ERoleNumType.Low:
                SetRoleNum_Low();
                break;
            case (int)ERoleNumType.Middle:
                SetRoleNum_Middle();
                break;
            case (int)ERoleNumType.Hight:
                SetRoleNum_Hight();
                break;
        }
    }

    /// <summary>
    /// 同屏玩家数量
    /// </summary>
    public void SetRoleNum_Hight()
    {
        //设置同屏玩家数量
        if (RoleNum == (int)ERoleNumType.UltraHigh)
            return;

        // The four role setters store UltraHigh, Hight, Middle and Low with visible-player counts
        // of 30, 10, 5 and 0. Each one then asks ObjManager to re-evaluate which players are
        // hidden.
        PlayerPreferenceData.RoleNumSet = (int)ERoleNumType.UltraHigh;
        RoleNum = (int)ERoleNumType.UltraHigh;
        PlayerPreferenceData.SystemShowOtherPlayerCount = 30;
        Singleton<ObjManager>.Instance.UpdateHidePlayers(-1);
    }

    public void SetRoleNum_Middle()
    {
        //设置同屏玩家数量
        if (RoleNum == (int)ERoleNumType.Hight)
            return;

        PlayerPreferenceData.RoleNumSet = (int)ERoleNumType.Hight;
        RoleNum = (int)ERoleNumType.Hight;

        PlayerPreferenceData.SystemShowOtherPlayerCount = 10;
        Singleton<ObjManager>.Instance.UpdateHidePlayers(-1);
    }

    public void SetRoleNum_Low()
    {
        //设置同屏玩家数量
        if (RoleNum == (int)ERoleNumType.Middle)
            return;

        PlayerPreferenceData.RoleNumSet = (int)ERoleNumType.Middle;
        RoleNum = (int)ERoleNumType.Middle;
        PlayerPreferenceData.SystemShowOtherPlayerCount = 5;

        Singleton<ObjManager>.Instance.UpdateHidePlayers(-1);
    }

    public void SetRoleNum_None()
    {
        //设置同屏玩家数量
        if (RoleNum == (int)ERoleNumType.Low)
            return;

        PlayerPreferenceData.RoleNumSet = (int)ERoleNumType.Low;
        RoleNum = (int)ERoleNumType.Low;
        PlayerPreferenceData.SystemShowOtherPlayerCount = 0;

        Singleton<ObjManager>.Instance.UpdateHidePlayers(-1);
    }

    /// <summary>
    /// 音乐开
    /// </summary>
    public void SetMusic_Open()
    {
        //设置音乐开
        if (PlayerPreferenceData.SystemMusic == 1)
            return;

        PlayerPreferenceData.SystemMusic = 1;

        // The background music id comes from the running scene's FB_SceneClass row, and the music
        // starts before the sound manager's BGM flag is enabled.
        Utils.PlaySceneMusic(FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene).BGMusic);

        GameManager.gameManager.SoundManager.EnableBGM = true;
    }

    public void SetMusic_Close()
    {
        //设置音乐关
        if (PlayerPreferenceData.SystemMusic == 0)
            return;

        PlayerPreferenceData.SystemMusic = 0;

        // Playback stops before the BGM flag is disabled, in the reverse order of SetMusic_Open.
        Utils.StopSceneMusic();

        GameManager.gameManager.SoundManager.EnableBGM = false;
    }

    /// <summary>
    /// 音效开
    /// </summary>
    public void SetSoundEffect_Open()
    {
        //设置音效开
        if (PlayerPreferenceData.SystemSoundEffect == 1)
            return;

        PlayerPreferenceData.SystemSoundEffect = 1;

        GameManager.gameManager.SoundManager.EnableSFX = true;
    }

    public void SetSountEffect_Close()
    {
        //设置音效关
        if (PlayerPreferenceData.SystemSoundEffect == 0)
            return;

        PlayerPreferenceData.SystemSoundEffect = 0;

        GameManager.gameManager.SoundManager.EnableSFX = false;
    }

    /// <summary>
    /// 自动组队邀请
    /// </summary>
    /// <param name="bFlag"></param>
    public void SetTeamInvite(bool bFlag)
    {
        //设置自动组队邀请
        if (PlayerPreferenceData.AutoAcceptTeamInvite == bFlag)
            return;

        // The team auto-accept setters only store the flag. Nothing in this class reacts to the
        // change.
        PlayerPreferenceData.AutoAcceptTeamInvite = bFlag;
    }

    /// <summary>
    /// 自动组队申请
    /// </summary>
    /// <param name="bFlag"></param>
    public void SetTeamApplicant(bool bFlag)
    {
        //设置自动组队申请
        if (PlayerPreferenceData.AutoAcceptTeamApplicant == bFlag)
            return;

        PlayerPreferenceData.AutoAcceptTeamApplicant = bFlag;
    }

    /// <summary>
    /// 自动同意组队同进退的进队申请
    /// </summary>
    /// <param name="bFlag"></param>
    public void SetTeamEnter(bool bFlag)
    {
        // 设置自动同意组队同进退的进队申请
        if (PlayerPreferenceData.AutoAcceptTeamEnter == bFlag)
            return;

        PlayerPreferenceData.AutoAcceptTeamEnter = bFlag;
    }

    /// <summary>
    /// 自动同意组队同进退的进副本申请
    /// </summary>
    /// <param name="bFlag"></param>
    public void SetTeamShip(bool bFlag)
    {
        //设置 自动同意组队同进退的进副本申请
        if (PlayerPreferenceData.AutoAcceptTeamShip == bFlag)
            return;

        PlayerPreferenceData.AutoAcceptTeamShip = bFlag;
    }

    /// <summary>
    /// 显示虚拟摇杆
    /// </summary>
    public void SetJoyStick_Show()
    {
        //设置 显示虚拟摇杆
        if (PlayerPreferenceData.JoyStickSet == 1)
            return;

        PlayerPreferenceData.JoyStickSet = 1;

        // 通知虚拟摇杆
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_ShowJoyStick);
    }

    /// <summary>
    /// 隐藏虚拟摇杆
    /// </summary>
    public void SetJoyStick_Hide()
    {
        //设置 隐藏虚拟摇杆
        if (PlayerPreferenceData.JoyStickSet == 0)
            return;

        PlayerPreferenceData.JoyStickSet = 0;

        // 通知虚拟摇杆
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_HideJoyStick);
    }


    // 自动战斗范围设置
    public void SetCombatArea_Hight()
    {
        //设置自动战斗范围设置
        if (PlayerPreferenceData.AutoCombatRange == 20)
            return;

        // The three range setters store 20, 15 or 10, and each resets the main player's
        // auto-combat only when the value actually changes.
        PlayerPreferenceData.AutoCombatRange = 20;
        MainPlayerReset();
    }

    public void SetCombatArea_Middle()
    {
        //设置自动战斗范围设置
        if (PlayerPreferenceData.AutoCombatRange == 15)
            return;

        PlayerPreferenceData.AutoCombatRange = 15;
        MainPlayerReset();
    }

    public void SetCombatArea_Low()
    {
        // 设置自动战斗范围设置
        if (PlayerPreferenceData.AutoCombatRange == 10)
            return;

        PlayerPreferenceData.AutoCombatRange = 10;
        MainPlayerReset();
    }

    /// <summary>
    /// 使用药品
    /// </summary>
    public void SetHupUsedPercent(int nPercent)
    {
        //设置自动战斗使用药品百分比
        PlayerPreferenceData.AutoCombatHpUseDrug = nPercent;

        // There is no unchanged-value guard here, so the main player's auto-combat is reset on
        // every call.
        MainPlayerReset();
    }

    /// <summary>
    /// 技能施放时买药
    /// </summary>
    public void SetAutoCombatSet(int nIndex, bool bSet)
    {
        //设置自动战斗设置
        int nPlayerAutoCombatSet = PlayerPreferenceData.AutoCombatSkillUseDrug;
        if (BitOperator.GetBitFlag(nPlayerAutoCombatSet, 0))
        {
            nPlayerAutoCombatSet = BitOperator.SetBitFlag(nPlayerAutoCombatSet, 0, true);
        }

        // Only bit nIndex of the saved mask is set or cleared, and all other bits keep their
        // values.
        PlayerPreferenceData.AutoCombatSkillUseDrug = BitOperator.SetBitFlag(nPlayerAutoCombatSet, nIndex, bSet);

        MainPlayerReset();
    }

    /// <summary>
    /// 挂机游戏设置
    /// </summary>
    public void SetGuaJiParam(EGuaJiGameSetType eType, bool bSet)
    {
        //发送挂机设置
        CG_GuaJiSet_Ask _askMsg = new CG_GuaJiSet_Ask();

        // Nothing is stored locally; the hang-up (AFK) setting is only sent to the server.
        _askMsg.Type = (int)eType;
        _askMsg.GuaJiSet = bSet;

        NetworkSystem.Instance.SendMessage(_askMsg);
    }

    // 推送设置数据
    public class PushSetData
    {
        /// <summary>
        /// 是否屏蔽推送
        /// </summary>
        public bool IsNoPush { get; set; }
        /// <summary>
        /// 屏蔽起始时间
        /// </summary>
        public int StartTime { get; set; }
        /// <summary>
        /// 屏蔽结束时间
        /// </summary>
        public int EndTime { get; set; }
        /// <summary>
        /// 推送标签列表
        /// </summary>
        public List<int> CommonPushList { get; set; }
    }

    /// <summary>
    /// Stays null until Init runs.
    /// </summary>
    private PushSetData m_PushSetData;      // 推送设置数据

    public PushSetData PushData { get { return m_PushSetData; } }

    public void InitPushSetData(GC_PushSet_Ret vMsg)
    {
        // 初始化推送设置
        m_PushSetData.IsNoPush = vMsg.IsNoPush;
        m_PushSetData.StartTime = vMsg.StartTime;
        m_PushSetData.EndTime = vMsg.EndTime;

        // The message's own list object is kept, not a copy, so SetCommonPushSet changes that same
        // list.
        m_PushSetData.CommonPushList = vMsg.CommonTags;
        // Each tag id is converted to its decimal string before being passed to
        // PushNotificationConnector.
        List<string> _tagList = MyListPool<String>.Get();
        for (int i = 0; i < m_PushSetData.CommonPushList.Count; i++)
        {
            _tagList.Add(m_PushSetData.CommonPushList[i].ToString());
        }
        PushNotificationConnector.SetTags(_tagList);
    }

    /// <summary>
    /// This only changes local state. SendPushSet is what sends it to the server.
    /// </summary>
    public void SetNoPush(bool bSet, int nStarTime, int nEndTime)
    {

        m_PushSetData.IsNoPush = bSet;
        m_PushSetData.StartTime = nStarTime;
        m_PushSetData.EndTime = nEndTime;
    }

    /// <summary>
    /// Adding an id that is already present is skipped, so the list holds no duplicates. Removing
    /// an id that is absent does nothing.
    /// </summary>
    public void SetCommonPushSet(int nPushID, bool bSet)
    {
        if (bSet)
        {
            if (!m_PushSetData.CommonPushList.Contains(nPushID))
            {
                m_PushSetData.CommonPushList.Add(nPushID);
            }
        }
        else
        {
            m_PushSetData.CommonPushList.Remove(nPushID);
        }
    }

    public bool IsPush(int nPushID)
    {
        return m_PushSetData.CommonPushList.Contains(nPushID);
    }

    public bool IsNoPush()
    {
        return m_PushSetData.IsNoPush;
    }

    public void GetPushSet()
    {
        CG_PushSet_Ask _msg = new CG_PushSet_Ask();
        // Type Get asks the server for the current push settings. No local field changes here.
        _msg.Type = (int)EPushSetType.EPushSetType_Get;
        NetworkSystem.Instance.SendMessage(_msg);
    }

    public void SendPushSet()
    {
        CG_PushSet_Ask _msg = new CG_PushSet_Ask();
        _msg.Type = (int)EPushSetType.EPushSetType_Set;
        _msg.IsNoPush = m_PushSetData.IsNoPush;
        _msg.StartTime = m_PushSetData.StartTime;
        _msg.EndTime = m_PushSetData.EndTime;
        // The whole local push snapshot is sent, and then the local tag registration is refreshed
        // from the same list.
        _msg.CommonTags.AddRange(m_PushSetData.CommonPushList);

        NetworkSystem.Instance.SendMessage(_msg);

        SetTags();
    }

    public void SetTags()
    {
        // CommonPushList is null until InitPushSetData runs, and in that case no tags are
        // registered.
        if (m_PushSetData.CommonPushList == null)
            return;
        List<string> _tagList = MyListPool<String>.Get();
        for (int i = 0; i < m_PushSetData.CommonPushList.Count; i++)
        {
            _tagList.Add(m_PushSetData.CommonPushList[i].ToString());
        }
        PushNotificationConnector.SetTags(_tagList);
    }

    public void SetActivityTuiSong(int nIndex, bool bSet)
    {
        // Bit nIndex of the saved activity-push mask is set or cleared, and all other bits keep
        // their values.
        PlayerPreferenceData.ActivityTuiSong = BitOperator.SetBitFlag(PlayerPreferenceData.ActivityTuiSong, nIndex, bSet);
    }

    /// <summary>
    /// 设置屏蔽模型特效 - NPC
    /// </summary>
    public void HideBossEffect()
    {
        // 获得场景中的对象
        List<Obj> _objList = Singleton<ObjManager>.Instance.ObjPoolsValues;

        // Callers change the System* hide flags first; this loop only makes each NPC refresh its
        // visibility against them.
        foreach (Obj _obj in _objList)
        {
            // NPC的特效了
            if (_obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
            {
                _obj.ResetVisibal();
            }
        } 
    }

    /// <summary>
    /// 设置屏蔽模型特效 - 其他玩家
    /// </summary>
    public void HidePlayerEffect()
    {
        // 获得场景中的对象
        List<Obj> _objList = Singleton<ObjManager>.Instance.ObjPoolsValues;

        // Only objects of type OBJ_OTHER_PLAYER refresh here; NPCs and other object types are left
        // alone.
        foreach (Obj _obj in _objList)
        {
            // 其他玩家的特效了
            if (_obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                _obj.ResetVisibal();
            }
        }
    }

    /// <summary>
    /// 设置屏蔽模型名片 - 玩家和NPC
    /// </summary>
    public void HideNameBoard()
    {
        // 获得场景中的对象
        List<Obj> _objList = Singleton<ObjManager>.Instance.ObjPoolsValues;

        foreach (Obj _obj in _objList)
        {
            // A single object may be checked as both types, and every match refreshes its name
            // board.
            Obj_Character _objChar = _obj as Obj_Character;
            if (_objChar != null)
            {
                _objChar.ShowNameBoard();
            } 

            Obj_GroupPoint _objPoint = _obj as Obj_GroupPoint;
            if (_objPoint != null)
            {
                _objPoint.ShowNameBoard();
            } 
        }
    }

    /// <summary>
    /// 设置屏蔽模型 - 其他玩家
    /// </summary>
    public void HideOtherPlayerModel()
    {
        // 获得场景中的对象
        List<Obj> _objList = Singleton<ObjManager>.Instance.ObjPoolsValues;

        // The same refresh as HidePlayerEffect: both walks call ResetVisibal on each other-player
        // object.
        foreach (Obj _obj in _objList)
        {
            // 其他玩家的模型
            if (_obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                _obj.ResetVisibal();
            }
        }
    }

    public void HideBossModel()
    {
        // 获得场景中的Boss
        List<Obj> _objList = Singleton<ObjManager>.Instance.ObjPoolsValues;

        foreach (Obj _obj in _objList)
        {
            // NPC的模型
            if (_obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
            {
                // The same refresh as HideBossEffect: both walks call ResetVisibal on each NPC.
                _obj.ResetVisibal();
            }
        }
    }

    /// <summary>
    /// 游戏屏蔽设置进入
    /// </summary>
    public void GojiPingBiSetting(bool IsEnabel)
    {
        // This writes the Low quality id before calling InitGameFrameQuality, so the Low preset is
        // applied and saved.
        PlayerPreferenceData.GameFrameQuality = (int)EGameQualitySetting.Low;
        InitGameFrameQuality();

        // The visible-player count drops to 0, and then the selection flags are cleared so that
        // only Low quality and None players are marked as selected below.
        SetRoleNum_None();

        SetRoleNumState();

        SetQualityState();

        PlayerPreferenceData.SelectGameFrameQualityLow = true;
        PlayerPreferenceData.SelectRoleNumNone = true;

        GameManager.gameManager.setDesignContentScale();

        // These five flags take the caller's value, while SystemHideMonster is left as it was. The
        // refresh calls below then apply them to the scene objects.
        PlayerPreferenceData.SystemBossEffect = IsEnabel;
        PlayerPreferenceData.SystemPlayerEffect = IsEnabel;
        PlayerPreferenceData.SystemNameBoard = IsEnabel;
        PlayerPreferenceData.SystemTitle = IsEnabel;
        PlayerPreferenceData.SystemHidePlayerModel = IsEnabel;

        HideBossEffect();
        HideOtherPlayerModel();
        HideNameBoard();
    }

    public void SetSelectFalse(GameObject vObj)
    {
        // The selection highlight is assumed to be the first child of vObj, and SetActive is only
        // called when the state actually changes.
        GameObject _bg = vObj.transform.GetChild(0).gameObject;
        if (_bg.activeSelf)
        {
            _bg.SetActive(false);
        }
    }

    public void SetSelectTrue(GameObject vObj)
    {
        GameObject _bg = vObj.transform.GetChild(0).gameObject;
        if (!_bg.activeSelf)
        {
            _bg.SetActive(true);
        }
    }


    public void SetSelectActive(GameObject vObj, bool bActive)
    {
        // Unlike the other selection helpers, this one finds the highlight by the child name
        // "Sprite" instead of by index.
        GameObject _bg = vObj.transform.Find("Sprite").gameObject;
        if (_bg != null)
        {
            _bg.SetActive(bActive); 
        }
    }

    public bool IsActive(GameObject vObj)
    {
        // This reads the same first-child highlight that SetSelectFalse and SetSelectTrue toggle.
        GameObject _bg = vObj.transform.GetChild(0).gameObject;
        if (_bg.activeSelf)
        {
            return true;
        }
        return false;
    }

    //初级屏蔽
    public void ChujiPingBiSetting()
    {
        // The Medium preset is applied through InitGameFrameQuality before RoleNumSet is changed,
        // so the InitRoleNum run inside it still sees the previous RoleNumSet.
        PlayerPreferenceData.SystemChuJiPingBi = true;
        PlayerPreferenceData.GameFrameQuality = (int)EGameQualitySetting.Medium;
        InitGameFrameQuality();
        PlayerPreferenceData.RoleNumSet = (int)ERoleNumType.Middle;

        // This setter checks the RoleNum field rather than RoleNumSet, so it still runs after
        // RoleNumSet was set just above, unless RoleNum is already Middle.
        SetRoleNum_Low();

        SetRoleNumState();

        SetQualityState();

        PlayerPreferenceData.SelectGameFrameQualityMiddle = true;
        PlayerPreferenceData.SelectRoleNumLow = true;

        SetHideEffect(true);
    }

    /// <summary>
    /// 设置玩家数量勾选状态
    /// </summary>
    public void SetRoleNumState()
    {
        // Clears all four role-count selection flags, and callers then mark the one they chose.
        PlayerPreferenceData.SelectRoleNumNone = false;
        PlayerPreferenceData.SelectRoleNumLow = false;
        PlayerPreferenceData.SelectRoleNumMiddle = false;
        PlayerPreferenceData.SelectRoleNumHight = false;
    }

    /// <summary>
    /// 设置画质勾选状态
    /// </summary>
    public void SetQualityState()
    {
        // Clears all four quality selection flags, which callers reset before marking the quality
        // they picked.
        PlayerPreferenceData.SelectGameFrameQualityVeryHigh = false;
        PlayerPreferenceData.SelectGameFrameQualityHigh = false;
        PlayerPreferenceData.SelectGameFrameQualityMiddle = false;
        PlayerPreferenceData.SelectGameFrameQualityLow = false;
    }

    /// <summary>
    /// 隐藏特效
    /// </summary>
    public void SetHideEffect(bool IsEnabel)
    {
        // Each hide flag is set together with its selection flag, and the matching scene refresh
        // runs right after each pair.
        PlayerPreferenceData.SystemBossEffect = IsEnabel;
        PlayerPreferenceData.SelectHideBossEffect = IsEnabel;
        GameManager.gameManager.GameSettingManager.HideBossEffect();
        PlayerPreferenceData.SystemPlayerEffect = IsEnabel;
        PlayerPreferenceData.SelectHidePlayerEffect = IsEnabel;
        GameManager.gameManager.GameSettingManager.HidePlayerEffect();
        PlayerPreferenceData.SystemNameBoard = IsEnabel;
        PlayerPreferenceData.SelectHideNameBoard = IsEnabel;
        GameManager.gameManager.GameSettingManager.HideNameBoard();
        PlayerPreferenceData.SystemTitle = IsEnabel;
        PlayerPreferenceData.SelectHideTitle = IsEnabel;
        GameManager.gameManager.GameSettingManager.HideNameBoard();
        PlayerPreferenceData.SystemHidePlayerModel = IsEnabel;
        PlayerPreferenceData.SelectHidePlayer = IsEnabel;
        GameManager.gameManager.GameSettingManager.HideOtherPlayerModel();
    }

    public void SetAFKAutoCombatSwitch(bool isOpen)
    {
        // The flag is only stored, and nothing in this class reacts to it.
        PlayerPreferenceData.AutoCombatWhenAFK = isOpen;
    }
}
