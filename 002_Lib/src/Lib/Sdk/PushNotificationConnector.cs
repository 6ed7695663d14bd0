/*
 * Provides the push-SDK calls without a push service: each call logs its name and arguments.
 * setRegistrationID keeps the id it is given, and requestRegistrationID replies one frame later
 * through a one-shot component. restartApp quits.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 推送SDK接口（极光推送：标签、注册号、本地通知）与几个系统功能。桌面上没有推送服务：
/// 只记日志（复制到剪贴板的文字也打到日志里），重启应用即退出
/// </summary>
public static class PushNotificationConnector
{
	private static string s_RegistrationID = string.Empty;

	static void LogEvent(string name, string args)
	{
		Debug.Log("[PushNotificationConnector] " + name + "(" + args + ")");
	}

	public static void SetTags(List<string> tags)
	{
		LogEvent("SetTags", string.Join(", ", tags));
	}

	// 推送服务把本机的注册号回给游戏（原生层的消息在下一帧到达）：Gfx_OnRequestJPushId
	public static void requestRegistrationID()
	{
		LogEvent("requestRegistrationID", s_RegistrationID);
		// The answer object survives scene loads, so the reply still fires if the scene changes
		// before its first Update.
		Object.DontDestroyOnLoad(new GameObject("PushNotificationAnswer").AddComponent<PushNotificationAnswer>().gameObject);
	}

	class PushNotificationAnswer : MonoBehaviour
	{
		void Update()
		{
			// Fires the reply event with a fixed id on its first Update, then destroys itself so
			// it fires only once per request.
			GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_OnRequestJPushId, "1a0018970a3b2c4d5e6");
			Destroy(gameObject);
		}
	}

	public static void setRegistrationID(string registrationID)
	{
		s_RegistrationID = registrationID;
		LogEvent("setRegistrationID", registrationID);
	}

	public static void addLocalNotifications()
	{
		LogEvent("addLocalNotifications", "");
	}

	public static void CopyTextToClipboard(string text)
	{
		LogEvent("CopyTextToClipboard", text);
	}

	public static void restartApp()
	{
		LogEvent("restartApp", "");
		// Application.Quit ends the app; nothing here starts it again.
		Application.Quit();
	}
}
