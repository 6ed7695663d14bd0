/*
 * Downloads a JSON config file from the CDN and exposes its flags through getters.
 * GetHotfixCfgFromCDN starts a coroutine that fetches the file and parses it into a HotFixCfg held
 * in mHotFixCfg. Until a parse succeeds, each getter returns a fixed fallback, so callers can
 * query at any time and use IsInit to tell whether real values are loaded.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

public class HotfixCfgMgr
{
    /// <summary>
    /// Stays null until a download parses; a later failed parse leaves any earlier value in place.
    /// </summary>
    HotFixCfg mHotFixCfg;
    //================================================
    // 美术同学配置服务器Title控制
    public SvrTitle[] GetSvrTitles()
    {
        if (mHotFixCfg == null) { return null; }

        return mHotFixCfg.SvrTitles;
    }
    //================================================
    // 配置数据异步读取
    public bool IsLoadClientDataByThread()
    {
        if (mHotFixCfg == null) {return false;}

        return mHotFixCfg.ClientDataByThread;
    }
    // 公共数据异步读取
    public bool IsLoadPublicDataByThread()
    {
        if (mHotFixCfg == null) {return false;}

        return mHotFixCfg.PublicDataByThread;
    }
    //================================================
    // 是否开启日志
    public bool IsOpenLog()
    {
        if (mHotFixCfg == null) { return true; } // 默认打开日志

        return mHotFixCfg.OpenLog;
    }
    //================================================
    // 是否开启GM
    public bool IsOpenGM()
    {
        if (mHotFixCfg == null) { return false; } // 默认关闭GM

        return mHotFixCfg.OpenGM;
    }
    //================================================
    // 停机维护时间
    public string GetMainSvrTime()
    {
        if (mHotFixCfg == null) { return string.Empty; } 

        return mHotFixCfg.MaintainSvrTime;
    }
    //================================================
    // 得到CDN 热更配置
    private string cfgName = "hotfixcfg.txt";

    /// <summary>
    /// Development builds and the editor read from the dev folder, all other builds from the multi
    /// folder, both under the same CDN base.
    /// </summary>
    private string GetCfgUrl() {

        string cdnUrlLst = URLConfig.Instance.GetCDNURL();
        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
        {
            return cdnUrlLst + "/Formal/dev/" + DownloadHelper.AddTimestampToUrl(cfgName);            
        }
        else {
            return cdnUrlLst + "/Formal/multi/" + DownloadHelper.AddTimestampToUrl(cfgName);
        }
    }
    //================================================
    public bool IsInit()
    {
        return mHotFixCfg != null;
    }
    //================================================
    public void GetHotfixCfgFromCDN()
    {
        // Returns at once and the config arrives later, so poll IsInit rather than reading values
        // right after this call.
        StartCoroutineManager.inst.StartCoroutine(DownSvrTitleCfgCo());
    }
    //================================================
    private IEnumerator DownSvrTitleCfgCo()
    {
        string cfgUrl = GetCfgUrl();

		UnityWebRequest req = UnityWebRequest.Get(cfgUrl);
		yield return req.SendWebRequest();
		// The body is parsed only when the request reports no error.
		if (string.IsNullOrEmpty(req.error))
		{
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            {
                Debug.Log("<color=green>### DownSvrTitleCfgCo : " + req.downloadHandler.text + "</color>");
            }
            
			InitHotFixCfg(req.downloadHandler.text);
		}
		else
		{
			LogModule.ErrorLog("### DownSvrTitleCfgCo  " + req.error + " " + cfgUrl);
		}

    }
    //================================================
    private void InitHotFixCfg(string jsonStr)
    {
        try
        {
            // The text is parsed as a generic tree and re-serialized before mapping to HotFixCfg;
            // an exception at either step is logged with the raw text.
            JsonData jsonData = JsonMapper.ToObject(jsonStr);
            if (jsonData != null)
            {
                mHotFixCfg = JsonMapper.ToObject<HotFixCfg>(jsonData.ToJson());
            }
        }
        catch (Exception ex)
        {
            LogModule.ErrorLog("### " + ex.ToString() + " " + jsonStr);
        }
    }
}
