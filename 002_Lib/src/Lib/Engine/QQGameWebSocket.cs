/*
 * A lazily created instance whose ticket fields start empty and are not filled here; Req_pay only
 * writes a log line and calls nothing back.
 */
using UnityEngine;

/// <summary>
/// QQ游戏大厅的连接（联运QQ版本用它取登录票据与支付）。桌面包不是QQ联运版：没有票据，支付只记日志
/// </summary>
public class QQGameWebSocket
{
	private static QQGameWebSocket s_Instance;

	public static QQGameWebSocket Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new QQGameWebSocket();
			}
			return s_Instance;
		}
	}

	public string Openid = string.Empty;
	public string Key = string.Empty;
	public string Pfkey = string.Empty;

	public void Req_pay(string goodsParam)
	{
		Debug.Log("[QQGameWebSocket] Req_pay " + goodsParam + ": not a QQ build, unpaid");
	}
}
