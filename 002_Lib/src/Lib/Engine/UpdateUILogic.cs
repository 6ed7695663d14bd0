/*
 * Fetches the server list, notices and maintenance info as three text files under the CDN address.
 * Each text is stored in GfxLogicBrige when its request succeeds. CanVisitCDN only checks that a
 * CDN address is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 更新界面逻辑（引擎侧）：能连CDN时从CDN取区服列表、公告与维护信息，放进 GfxLogicBrige
/// </summary>
public class UpdateUILogic
{
	public static bool CanVisitCDN()
	{
		return !string.IsNullOrEmpty(URLConfig.Instance.GetCDNURL());
	}

	public static void RequestConfig()
	{
		string cdn = URLConfig.Instance.GetCDNURL();
		// The three coroutines run independently, so they can finish in any order. A failed one
		// leaves its field as it was.
		StartCoroutineManager.inst.StartCoroutine(Download(cdn + "/fwqlist.txt", txt => GfxLogicBrige.Instance.TxtServerList = txt));
		StartCoroutineManager.inst.StartCoroutine(Download(cdn + "/gonggao.txt", txt => GfxLogicBrige.Instance.TxtNoticeList = txt));
		StartCoroutineManager.inst.StartCoroutine(Download(cdn + "/maintain.txt", txt => GfxLogicBrige.Instance.TxtMaintainInfo = txt));
	}

	static IEnumerator Download(string url, System.Action<string> onText)
	{
		UnityWebRequest req = UnityWebRequest.Get(DownloadHelper.AddTimestampToUrl(url));
		yield return req.SendWebRequest();
		// On error only a log line is written and onText is not called.
		if (string.IsNullOrEmpty(req.error))
		{
			onText(req.downloadHandler.text);
		}
		else
		{
			Debug.LogError("### RequestConfig " + req.error + " " + url);
		}
	}
}
