/*
 * Holds the login data and the data of viewed online or offline players, each created with
 * GameManager; GoToAutoCombatSwitch rereads the local preference on every access.
 */
using Shark;

/// <summary>
/// GameManager 持有的登录信息和查看别人时的数据。
/// </summary>
public partial class GameManager
{
	// 查看的其他玩家
	public OtherPlayerData m_OtherPlayerData = new OtherPlayerData();
	public OtherPlayerData OtherPlayerData
	{
		get { return m_OtherPlayerData; }
	}

	// 查看的不在线玩家的外观
	public OfflinePlayerData OfflinePlayerData = new OfflinePlayerData();

	// 登录数据（账号、服务器列表、公告）
	public LoginData m_LoginData = new LoginData();
	public LoginData LoginInfo
	{
		get { return m_LoginData; }
	}

	// 离开时自动挂机的开关（本地设置）
	public bool GoToAutoCombatSwitch
	{
		get { return PlayerPreferenceData.AutoCombatWhenAFK; }
	}
}
