/*
 * Drives a day/night cycle for scene shaders by writing Unity global shader floats, colors and
 * keywords. Init reads the current scene's config row and pushes its static lighting parameters.
 * It then picks a state from the player's first main mission ID: a fixed factor of 0, a factor of
 * 1 set at once or faded in, or a cycle synced to server time that FixedUpdate advances.
 * LightmapChange turns a position in the 560-second cycle into a 0–1 factor, and FogColorChange
 * maps that factor onto two fog colors and a blend. Event handlers registered in the constructor
 * can switch the system off, re-evaluate the state, or run a scripted timed transition that takes
 * over FixedUpdate until it ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shark;
using System;

public class WeatherManager
{
    /// <summary>
    /// Phase lengths in seconds of the shared cycle are 360 at factor 0, 120 at factor 1, and two
    /// 40-second ramps between them, so one full cycle (m_AllDayTime) is 560 seconds.
    /// </summary>
    private double m_DayTime = 360;
    private double m_NightTime = 120;
    private double m_ChangeTime = 40;
    /// <summary>
    /// Duration in seconds of the DayToNight fade, measured by summing Time.deltaTime.
    /// </summary>
    private double m_ChageTime2 = 5;
    /// <summary>
    /// Thresholds compared against the first main mission's ID in SetWeatherSystemState. Below 66
    /// stays at factor 0, 66 to 77 goes to factor 1, and 78 and above follows the server-synced
    /// cycle.
    /// </summary>
    private int m_DayMissionId = 66;
    private int m_NightMissionId = 78;

    /// <summary>
    /// Filled by Init from the scene row. FogColorChange blends noon to morning for factors up to
    /// 0.5, and morning to night above it.
    /// </summary>
    public Color m_FogColor_Noon;
    public Color m_FogColor_Morning;
    public Color m_FogColor_Night;

    private int m_NightMissionChangeTime = 5;

    /// <summary>
    /// Position in seconds inside the cycle, recomputed from server time on each FixedUpdate while
    /// synced.
    /// </summary>
    private double m_Time;
    private DateTime m_SeverTime;
    private DateTime m_StartTime;
    private double m_AllDayTime;
    private double m_TickTime;
    /// <summary>
    /// Last factor pushed to the shader. -1 never equals a computed factor, so resetting to it
    /// forces the next LightmapChange to write the globals.
    /// </summary>
    private float m_CurLightmapFactor = -1f;

    private int m_fogIndex;
    private float m_LightmapFactor;
    private float m_FogFactor;

    private int m_CurFogIndex = -1;

    private FB_SceneClass m_CurSceneData;

    /// <summary>
    /// Set true only when the mission gate reaches m_NightMissionId; FixedUpdate drives the cycle
    /// only while it is set.
    /// </summary>
    private bool m_bSync;


    //weather mov
    private float m_MovStartFactorValue = 1f;
    /// <summary>
    /// Timeline in seconds since MovStart: hold the start factor until 5, ramp to the final factor
    /// until 13, hold the final factor until 16, then MovFinal ends the sequence.
    /// </summary>
    private float m_MovMaintainStartTime = 5f;
    private float m_MovChangeTime = 13.0f;
    private float m_MovMaintainFinalTime = 16.0f;

    /// <summary>
    /// While true, FixedUpdate runs Moving and skips both the preference check and the synced
    /// cycle.
    /// </summary>
    private bool m_bIsMov;

    private float m_MovFinalFactorValue;
    private float m_MovCurTime;
    private float m_MovCurFactorValue;


    /// <summary>
    /// Subscribes the four weather events and adds each to the event manager's resident list.
    /// SetWeatherSystemState returns early until Init has loaded scene data.
    /// </summary>
    public WeatherManager()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SelectShutWeatherMgr, ShutWeatherMgr);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetWeatherSystemState, SetWeatherSystemState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SpecialBeginWeatherToMOV, MovStart);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SpecialFinalWeatherToMOV, MovFinal);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_SelectShutWeatherMgr);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_SetWeatherSystemState);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_SpecialBeginWeatherToMOV);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_SpecialFinalWeatherToMOV);
    }

    /// <summary>
    /// Chooses the shader state from the first entry of the main mission list; an empty list gives
    /// -1 and so the factor-0 branch. bEnterScene picks between setting factor 1 at once and fading
    /// to it in DayToNight. The list is handed back to MyListPool at the end, so no reference to it
    /// may outlive this call.
    /// </summary>
    private void SetWeatherSystemState(bool bEnterScene)
    {
        if (m_CurSceneData == null)
        {
            return;
        }

        List<MissionUnit> nList = GameManager.gameManager.MissionManager.GetMissionsByType(EMission_Type.EMission_Type_Main);

        int nHumanLvl = -1;
        if (nList.Count > 0)
        {
            nHumanLvl = nList[0].MissionId;
        }

        // For example, a first main mission ID of 70 is at least 66 but under 78, so the middle
        // branch runs.
        if (nHumanLvl < m_DayMissionId)
        {
            SetWeatherValue(0, m_CurSceneData);
        }
        else if (nHumanLvl < m_NightMissionId)
        {
            if (bEnterScene)
            {
                SetWeatherValue(1, m_CurSceneData);
            }
            else
            {
                SetNightState(m_CurSceneData);
            }
        }
        else
        {
            // Only this branch turns on the synced cycle. Resetting the cached factor makes the
            // first synced tick push shader values even if the factor matches the last one
            // written.
            m_bSync = true;
            m_CurLightmapFactor = -1;
        }
        MyListPool<MissionUnit>.Recycle(nList);
    }
    /// <summary>
    /// Needs the player's current scene class ID to be set first. Clears sync, computes a starting
    /// cycle position, and loads fog colors and static parameters from the scene row. It then
    /// applies the mission gate and the preference switch in that order, so a switched-off
    /// preference overrides the state just written.
    /// </summary>
    public void Init()
    {
        m_bSync = false;

        // CurServerTime * 10000 is used as DateTime ticks of 100 ns each, which treats the server
        // time as milliseconds.
        m_StartTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        m_SeverTime = DateTime.Parse("2018/11/24  9:41:40");
        // 360 + 120 + 2 * 40 = 560 seconds.
        m_AllDayTime = m_DayTime + m_NightTime + m_ChangeTime * 2;

        TimeSpan startTimeStamp = m_StartTime - m_SeverTime;
        m_Time = startTimeStamp.TotalSeconds;
        m_Time %= m_AllDayTime;

        // Without a scene row the fog colors keep their previous values and no static parameters
        // are written.
        m_CurSceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if (m_CurSceneData != null)
        {
            m_FogColor_Noon = FittingTool.ConvetIntToColor(m_CurSceneData.FogColorNoon);
            m_FogColor_Morning = FittingTool.ConvetIntToColor(m_CurSceneData.FogColorMoringOrDusk);
            m_FogColor_Night = FittingTool.ConvetIntToColor(m_CurSceneData.FogColorNight);

            SetSceneParam(m_CurSceneData);
        }

        SetWeatherSystemState(true);
        ShutWeatherMgr();
    }

    /// <summary>
    /// On each physics tick the timed transition takes precedence. Otherwise nothing moves while
    /// the preference switch is on or the cycle is not synced.
    /// </summary>
    public void FixedUpdate()
    {
        //灭世那里时光有点特殊
        if (m_bIsMov)
        {
            Moving();
            return;
        }
        //开关关上时那时光是可以动的
        if (PlayerPreferenceData.ShutWeatherMgr)
        {
            return;
        }

        if (m_bSync)
        {
            // Uses the same tick conversion as Init, minus a fixed tick constant, scaled by 1E-07
            // to seconds, then reduced modulo the cycle length.
            m_Time = ((ServerTimeHelper.CurServerTime * 10000) - 636786493000000000) * 1E-07;
            m_Time %= m_AllDayTime;
            LightmapChange(m_Time, m_CurSceneData);
        }
    }
    //昼夜光照及雾效变化
    private void LightmapChange(double t, FB_SceneClass nSceneData)
    {
        // A missing scene row or a negative shader parameter ID leaves all globals untouched.
        if (nSceneData == null || nSceneData.ShaderParamID < 0)
        {
            return;
        }
        FB_SceneShaderParam nShaderData = FB_SceneShaderParamProvider.Instance.GetDataById(nSceneData.ShaderParamID);
        if (nShaderData == null)
        {
            return;
        }
        if (nShaderData.IsWeather)
        {
            if (t < 0)
            {
                return;
            }

            // Maps cycle position t to the factor. From 0 to 40 it falls from 1 to 0, to 400 it
            // holds 0, to 440 it rises to 1, and to 560 it holds 1. For example, t = 20 gives 1 -
            // 20/40 = 0.5, and t = 420 gives (420 - 40 - 360) / 40 = 0.5.
            if (t <= m_ChangeTime)
            {
                m_LightmapFactor = (float)(1 - t / m_ChangeTime);
            }
            else if (m_ChangeTime < t && t <= m_ChangeTime + m_DayTime)
            {
                m_LightmapFactor = 0;
            }
            else if (m_ChangeTime + m_DayTime < t && t <= m_ChangeTime + m_DayTime + m_ChangeTime)
            {
                m_LightmapFactor = (float)((t - m_ChangeTime - m_DayTime) / m_ChangeTime);
            }
            else if (m_ChangeTime + m_DayTime + m_ChangeTime < t && t <= m_AllDayTime)
            {
                m_LightmapFactor = 1;
            }
        }
        else
        {
            // Scenes without weather stay at factor 0 on every tick.
            m_LightmapFactor = 0;
        }

        // Comparing against the cached value stops unchanged ticks from rewriting _Factor and the
        // fog colors. The cache starts at -1, so the first call that reaches this comparison
        // writes.
        if (m_CurLightmapFactor != m_LightmapFactor)
        {
            Shader.SetGlobalFloat("_Factor", m_LightmapFactor);
            FogColorChange(m_LightmapFactor, nSceneData);
        }
        m_CurLightmapFactor = m_LightmapFactor;
    }
    /// <summary>
    /// 雾效变化 
    /// </summary>
    /// <param name="fLightmapFactor">昼夜变化系数（0-1）</param>
    private void FogColorChange(float fLightmapFactor, FB_SceneClass nSceneData)
    {
        if (nSceneData == null || nSceneData.ShaderParamID < 0)
        {
            return;
        }
        FB_SceneShaderParam nShaderData = FB_SceneShaderParamProvider.Instance.GetDataById(nSceneData.ShaderParamID);
        if (nShaderData == null)
        {
            return;
        }

        // Splits the 0–1 factor into halves so the shader blends only two colors at a time. Up to
        // 0.5 it blends noon to morning at factor * 2; above 0.5 it blends morning to night at
        // (factor - 0.5) * 2. For example, 0.75 gives morning and night blended at 0.5. Exactly 0
        // and exactly 1 have their own branches with the factor passed through.
        if (nShaderData.IsWeather)
        {
            if (fLightmapFactor == 0.0f)
            {
                Shader.SetGlobalColor("_FogColor", m_FogColor_Noon);
                Shader.SetGlobalColor("_FogColor2", m_FogColor_Morning);
                Shader.SetGlobalFloat("_FogColorFactor", fLightmapFactor);
            }
            else if (fLightmapFactor == 1.0f)
            {
                Shader.SetGlobalColor("_FogColor", m_FogColor_Morning);
                Shader.SetGlobalColor("_FogColor2", m_FogColor_Night);
                Shader.SetGlobalFloat("_FogColorFactor", fLightmapFactor);
            }
            else if (fLightmapFactor > 0.0f && fLightmapFactor <= 0.5f)
            {
                Shader.SetGlobalColor("_FogColor", m_FogColor_Noon);
                Shader.SetGlobalColor("_FogColor2", m_FogColor_Morning);
                Shader.SetGlobalFloat("_FogColorFactor", fLightmapFactor * 2);
            }
            else if (fLightmapFactor > 0.5f && fLightmapFactor < 1.0f)
            {
                Shader.SetGlobalColor("_FogColor", m_FogColor_Morning);
                Shader.SetGlobalColor("_FogColor2", m_FogColor_Night);
                Shader.SetGlobalFloat("_FogColorFactor", (fLightmapFactor - 0.5f) * 2);
            }
        }
        else
        {
            // A scene without weather gets the off keyword and a flat morning fog with both
            // factors at 0, the same state ShutWeatherMgr writes when the preference is on.
            Shader.EnableKeyword("WEATHER_OFF");
            Shader.DisableKeyword("WEATHER_ON");
            Shader.SetGlobalColor("_FogColor", m_FogColor_Morning);
            Shader.SetGlobalColor("_FogColor2", m_FogColor_Morning);
            Shader.SetGlobalFloat("_FogColorFactor", 0);
            Shader.SetGlobalFloat("_Factor", 0);
        }
    }
    /// <summary>
    /// 设置场景光照参数
    /// </summary>
    /// <param name="nSceneData">场景数据</param>
    public void SetSceneParam(FB_SceneClass nSceneData)
    {
        // Only positive IDs are looked up here, so an ID of 0 writes no static parameters. The row
        // is dereferenced directly, so callers must pass a non-null one.
        if (nSceneData.ShaderParamID > 0)
        {
            FB_SceneShaderParam nShaderData = FB_SceneShaderParamProvider.Instance.GetDataById(nSceneData.ShaderParamID);
            UpdateShaderParam(nShaderData);
        }
    }
    /// <summary>
    /// 设置场景光照参数
    /// </summary>
    /// <param name="nShaderData">参数数据</param>
    private void UpdateShaderParam(FB_SceneShaderParam nShaderData)
    {
        if (nShaderData == null)
        {
            return;
        }

        // The keyword pair selects the shader variant. The globals below are per scene, and the
        // cycle never writes any of them.
        if (nShaderData.IsWeather)
        {
            Shader.EnableKeyword("WEATHER_ON");
            Shader.DisableKeyword("WEATHER_OFF");
        }
        else
        {
            Shader.EnableKeyword("WEATHER_OFF");
            Shader.DisableKeyword("WEATHER_ON");
        }

        Shader.SetGlobalFloat("_FirstDiffusePower", nShaderData.FirstDiffusePower);
        Shader.SetGlobalFloat("_SecondDiffusePower", nShaderData.SecondDiffusePower);
        Shader.SetGlobalColor("_Ambient", FittingTool.ConvetIntToColor(nShaderData.Ambient));
        Shader.SetGlobalVector("_FakeLightDir", new Vector4(nShaderData.FakeLightDirX, nShaderData.FakeLightDirY, nShaderData.FakeLightDirZ));
        Shader.SetGlobalFloat("_FirstShadowFactor", nShaderData.FirstShadowFactor);
        Shader.SetGlobalFloat("_FirstFinalPower", nShaderData.FirstFinalPower);
        Shader.SetGlobalFloat("_SecondShadowFactor", nShaderData.SecondShadowFactor);
        Shader.SetGlobalFloat("_SecondFinalPower", nShaderData.SecondFinalPower);
        Shader.SetGlobalFloat("_FogStart", nShaderData.FogStart);
        Shader.SetGlobalFloat("_FogEnd", nShaderData.FogEnd);
        Shader.SetGlobalFloat("_FogHightPower", nShaderData.FogHightPower);
        Shader.SetGlobalFloat("_FogLowLimit", nShaderData.FogLowLimit);
        Shader.SetGlobalFloat("_FogPowerLimit", nShaderData.FogPowerLimit);
        Shader.SetGlobalColor("_AmbientPBRDay", FittingTool.ConvetIntToColor(nShaderData.PBRAmbientColorDay));
        Shader.SetGlobalColor("_LightColDay", FittingTool.ConvetIntToColor(nShaderData.PBRLightColorDay));
        Shader.SetGlobalColor("_LightCol2Day", FittingTool.ConvetIntToColor(nShaderData.PBRBackLightColorDay));
        Shader.SetGlobalColor("_AmbientPBRNight", FittingTool.ConvetIntToColor(nShaderData.PBRAmbientColorDay));
        Shader.SetGlobalColor("_LightColNight", FittingTool.ConvetIntToColor(nShaderData.PBRLightColorDay));
        Shader.SetGlobalColor("_LightCol2Night", FittingTool.ConvetIntToColor(nShaderData.PBRBackLightColorDay));
    }
    /// <summary>
    /// 开关天空镜的影响(作用不明)
    /// </summary>
    private void ShutWeatherMgr()
    {
        // With the preference on, writes the same flat state as a scene without weather. With it
        // off, a weather scene is re-evaluated through SetWeatherSystemState and the on keyword is
        // restored; a scene without weather is left as it is.
        if (PlayerPreferenceData.ShutWeatherMgr)
        {
            Shader.EnableKeyword("WEATHER_OFF");
            Shader.DisableKeyword("WEATHER_ON");
            Shader.SetGlobalColor("_FogColor", m_FogColor_Morning);
            Shader.SetGlobalColor("_FogColor2", m_FogColor_Morning);
            Shader.SetGlobalFloat("_FogColorFactor", 0);
            Shader.SetGlobalFloat("_Factor", 0);
        }
        else if (m_CurSceneData != null)
        {
            FB_SceneShaderParam nShaderData = FB_SceneShaderParamProvider.Instance.GetDataById(m_CurSceneData.ShaderParamID);
            if (nShaderData != null && nShaderData.IsWeather)
            {
                SetWeatherSystemState(true);
                Shader.EnableKeyword("WEATHER_ON");
                Shader.DisableKeyword("WEATHER_OFF");
            }
        }
    }
    /// <summary>
    /// 设置天空镜渐变
    /// </summary>
    /// <param name="value">进度系数</param>
    private void SetWeatherValue(float value, FB_SceneClass nSceneData)
    {
        // Only the upper bound is clamped. The value goes to _Factor directly, bypassing the
        // LightmapChange cache, and then drives the fog blend.
        if (value > 1.0f)
        {
            value = 1.0f;
        }
        Shader.SetGlobalFloat("_Factor", value);

        FogColorChange(value, nSceneData);
    }

    private void SetNightState(FB_SceneClass nSceneData)
    {
        // The fade runs on a shared coroutine host, so it continues across frames independently of
        // FixedUpdate.
        StartCoroutineManager.inst.StartCoroutine(DayToNight(nSceneData));
    }

    /// <summary>
    /// Ramps the factor from 0 toward 1 over m_ChageTime2 seconds of frame time, writing one step
    /// per frame; after 2.5 seconds it writes 0.5.
    /// </summary>
    IEnumerator DayToNight(FB_SceneClass nSceneData)
    {
        double time = 0;
        while (time < m_ChageTime2)
        {
            float changeValue = (float)(time / m_ChageTime2);
            SetWeatherValue(changeValue, m_CurSceneData);
            time += Time.deltaTime;
            yield return null;
        }
    }

    #region 灭世的时光的接口

    private void MovStart()
    {
        // Resets the timer and writes the start factor at once, so the first frame already shows
        // it.
        m_bIsMov = true;
        m_MovCurTime = 0;
        SetWeatherValue(m_MovStartFactorValue, m_CurSceneData);
    }
    private void Moving()
    {
        // Without scene data the timer is not advanced.
        if (m_CurSceneData == null)
        {
            return;
        }
        m_MovCurTime += Time.deltaTime;
        if (m_MovCurTime <= m_MovMaintainStartTime)
        {
            SetWeatherValue(m_MovStartFactorValue, m_CurSceneData);
        }
        else if (m_MovCurTime <= m_MovChangeTime)
        {
            // Linear interpolation over the 5 to 13 second window. With the final factor at its
            // default 0, m_MovCurTime = 9 gives 1 + (0 - 1) * (4 / 8) = 0.5.
            m_MovCurFactorValue = m_MovStartFactorValue + (m_MovFinalFactorValue - m_MovStartFactorValue)
                        * ((m_MovCurTime - m_MovMaintainStartTime) / (m_MovChangeTime - m_MovMaintainStartTime));
            SetWeatherValue(m_MovCurFactorValue, m_CurSceneData);
        }
        else if (m_MovCurTime <= m_MovMaintainFinalTime)
        {
            SetWeatherValue(m_MovFinalFactorValue, m_CurSceneData);
        }
        else
        {
            // After 16 seconds the transition ends itself, and FixedUpdate takes its normal path
            // on the next tick.
            MovFinal();
        }
    }
    private void MovFinal()
    {
        // Reached from Moving or from its event. Clearing the flag returns FixedUpdate to its
        // normal path, and the final factor stays in the shader until something else writes.
        m_bIsMov = false;
        m_MovCurTime = 0;
        SetWeatherValue(m_MovFinalFactorValue, m_CurSceneData);
    }
    #endregion

}
