using UnityEngine;

/// <summary>
/// 调安卓 UnityPlayerActivity 上的 Java 方法。桌面上没有安卓层：记日志，返回默认值
/// </summary>
public static class AndroidFuction
{
	public static T CallUnityPlayerActivityMethod<T>(string methodName)
	{
		Debug.Log("[AndroidFuction] " + methodName + ": no Android activity");
		return default(T);
	}
}
