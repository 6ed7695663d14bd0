/*
 * Stands in for the channel SDK on desktop. Each action call logs its name and arguments through
 * LogEvent. The query calls return fixed answers: channel id "0", platform id -1, names "pc" or
 * "PC", empty strings for channel data, game id and key, and false for each channel check. Apart
 * from logging, StartLogout is the only call that changes state (s_IsLogined), and ExitGame also
 * quits the application.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// 渠道SDK接口。桌面上没有渠道SDK：这里不做真正的登录与支付，
/// 每个调用只把事件与参数打到日志里，渠道判断都答"不是"，渠道号为0。
/// </summary>
public static class ChanConnector
{
	/// <summary>
	/// StartLogout sets this to false; no call here sets it to true, and onLoginSuccess only logs.
	/// </summary>
	public static bool s_IsLogined = false;

	/// <summary>
	/// GetJsonData and GetChannelId both use this, so they always report the same id.
	/// </summary>
	private const string ChannelId = "0";

	static void LogEvent(string name, params object[] args)
	{
		// Arguments are joined with ", ". Example: LogEvent("RoleCreated", "ok") writes
		// "[ChanConnector] RoleCreated(ok)"; with no arguments the line ends in "()".
		Debug.Log("[ChanConnector] " + name + "(" + string.Join(", ", args) + ")");
	}

	public static JsonData GetJsonData()
	{
		JsonData data = new JsonData();
		// The object has this one key, so ToJson gives {"channel_id":"0"}.
		data["channel_id"] = ChannelId;
		return data;
	}

	public static void GameEvent(JsonData data)
	{
		// The whole JsonData is serialized into a single log line.
		LogEvent("GameEvent", data.ToJson());
	}

	public static void CustomizedEvent(string eventName, string param1 = "", string param2 = "")
	{
		LogEvent("CustomizedEvent", eventName, param1, param2);
	}

	public static string GetChannelId()
	{
		return ChannelId;
	}

	public static int GetPlatformId()
	{
		return -1;
	}

	public static string GetChannelName()
	{
		// Because this returns "pc", AndroidVersionAdpt.Is_LENOVO_Channel is always false.
		return "pc";
	}

	public static string GetPlatformEnName()
	{
		return "pc";
	}

	public static string GetPlatformCnName()
	{
		return "PC";
	}

	public static string getChannelData()
	{
		return string.Empty;
	}

	public static string getGameId()
	{
		return string.Empty;
	}

	public static string getGameKey()
	{
		return string.Empty;
	}

	public static bool IsChuJianAnyChannel()
	{
		return false;
	}

	public static bool IsEnglishAnyChannel()
	{
		return false;
	}

	public static bool IsIxviVexAnyChannel()
	{
		return false;
	}

	public static bool IsYSDKChannel()
	{
		return false;
	}

	public static bool IsFromOppoGameCenter()
	{
		return false;
	}

	public static void StartLogin()
	{
		LogEvent("StartLogin");
	}

	public static void ysdkStartLogin(int platform)
	{
		LogEvent("ysdkStartLogin", platform);
	}

	public static void StartLogout()
	{
		s_IsLogined = false;
		// The flag is cleared before the log line is written.
		LogEvent("StartLogout");
	}

	public static void onLoginSuccess(string account)
	{
		LogEvent("onLoginSuccess", account);
	}

	public static void onFinishLoaded(int costMs)
	{
		LogEvent("onFinishLoaded", costMs);
	}

	public static void RequestRealNameInfo()
	{
		LogEvent("RequestRealNameInfo");
	}

	public static void setAccountInfo(string account, string accountName, string roleId, string roleName, int level, int vipLevel, int balance, string serverId)
	{
		// All eight values are logged in parameter order; nothing is stored.
		LogEvent("setAccountInfo", account, accountName, roleId, roleName, level, vipLevel, balance, serverId);
	}

	public static void SetUserId(string userId)
	{
		LogEvent("SetUserId", userId);
	}

	public static void GameServerListed(string serverId, string serverName, string result)
	{
		LogEvent("GameServerListed", serverId, serverName, result);
	}

	public static void GameServerLoggedin(string result)
	{
		LogEvent("GameServerLoggedin", result);
	}

	public static void RoleCreatePageEvent()
	{
		LogEvent("RoleCreatePageEvent");
	}

	public static void RoleCreated(string result)
	{
		LogEvent("RoleCreated", result);
	}

	public static void RoleLoginRequested(string roleId, string serverId)
	{
		LogEvent("RoleLoginRequested", roleId, serverId);
	}

	public static void RoleLoggedin(string result)
	{
		LogEvent("RoleLoggedin", result);
	}

	public static void GameLevelChangedEvent(string level, string roleId)
	{
		LogEvent("GameLevelChangedEvent", level, roleId);
	}

	public static void GameRealmLevelEvent(string level, string roleId)
	{
		LogEvent("GameRealmLevelEvent", level, roleId);
	}

	public static void GameUnionUserJoinedEventAndAfCustomerUserId(string roleId)
	{
		LogEvent("GameUnionUserJoinedEventAndAfCustomerUserId", roleId);
	}

	public static void SetFiveStarDialogListener(string roleId, string serverId)
	{
		LogEvent("SetFiveStarDialogListener", roleId, serverId);
	}

	public static void ShowUserCenter()
	{
		LogEvent("ShowUserCenter");
	}

	public static void ShowQuestion()
	{
		LogEvent("ShowQuestion");
	}

	public static void ShowSwitchAndBindDialog()
	{
		LogEvent("ShowSwitchAndBindDialog");
	}

	public static void ShowTransferCustomDialog(string roleId, string roleLevel)
	{
		LogEvent("ShowTransferCustomDialog", roleId, roleLevel);
	}

	public static void OpenFBFanGroup()
	{
		LogEvent("OpenFBFanGroup");
	}

	public static void OpenLineComunity()
	{
		LogEvent("OpenLineComunity");
	}

	public static void LaunchOppoGameCenter()
	{
		LogEvent("LaunchOppoGameCenter");
	}

	public static void LaunchOppoForum()
	{
		LogEvent("LaunchOppoForum");
	}

	public static void RequestOppoVipInfo()
	{
		LogEvent("RequestOppoVipInfo");
	}

	public static void YSDKPerformFeature(string feature)
	{
		LogEvent("YSDKPerformFeature", feature);
	}

	public static void YSDKSetOrderId(string orderId)
	{
		LogEvent("YSDKSetOrderId", orderId);
	}

	public static void BatchPaymentVerify()
	{
		LogEvent("BatchPaymentVerify");
	}

	public static void RemovePaymentRecord(string orderId)
	{
		LogEvent("RemovePaymentRecord", orderId);
	}

	public static void requestPermission(string permission)
	{
		LogEvent("requestPermission", permission);
	}

	public static void getBindCheck()
	{
		LogEvent("getBindCheck");
	}

	public static void getVerifyCodeCheck(string areaCode, string phone)
	{
		LogEvent("getVerifyCodeCheck", areaCode, phone);
	}

	public static void getBindPhoneAccount(string areaCode, string phone, string verifyCode)
	{
		LogEvent("getBindPhoneAccount", areaCode, phone, verifyCode);
	}

	public static void ExitGame()
	{
		LogEvent("ExitGame");
		// The log line is written before the quit; Unity ignores Application.Quit in the Editor.
		Application.Quit();
	}
}
