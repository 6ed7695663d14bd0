/*
 * Ties the GameManager lifecycle to NetworkSystem: init at start, a Tick each frame, shutdown on
 * quit, reconnect on resume, and a return to login that resets the network before clearing role
 * data.
 */
using UnityEngine;
using Games.GlobeDefine;
using Shark;

/// <summary>
/// GameManager 与网络：启动时初始化 NetworkSystem，每帧让它在主线程处理收到的消息；退出、切后台、回登录。
/// </summary>
public partial class GameManager
{
	partial void InitNetwork()
	{
		NetworkSystem.Instance.Init();
	}

	partial void TickNetwork()
	{
		NetworkSystem.Instance.Tick();
	}

	public void QuitApp()
	{
		NetworkSystem.Instance.Shutdown();
		Application.Quit();
	}

	public void OnApplicationQuit()
	{
		NetworkSystem.Instance.Shutdown();
	}

	// 切回前台时，如果后台期间断了线而会话还在，重新连上
	public void OnApplicationPause(bool pause)
	{
		// Reconnects on resume (pause false) when the link is down and a session string is
		// present; with no session it stays disconnected.
		if (!pause && !NetworkSystem.Instance.IsConnected && !string.IsNullOrEmpty(NetworkSystem.Instance.Session))
		{
			NetworkSystem.Instance.ClientReconnect();
		}
	}

	// 断线、被顶号、切换账号：清掉这个角色的一切，回到登录场景
	public void BackToLogin()
	{
		NetworkSystem.Instance.Reset(true);
		// Messages queued for the old role are dropped before its data is cleared, and processing
		// is switched back on for the next login.
		NetworkSystem.Instance.ClearQueuedMsg();
		NetworkSystem.Instance.CanProcessMsg = true;

		// 主界面随角色一起关掉；登录场景载入后 LoadingWindow 显示登录界面
		UIManager.CloseUI((int)EUIID.UI_MainUI);
		Singleton<ObjManager>.Instance.RemoveAllObj();
		m_ComponentBases.Clear();

		m_PlayerDataPool = new PlayerData();
		m_OtherPlayerData.CleanUp();
		ResetManagers();

		IsAutoCombat = false;
		IsLadderMatch = false;
		IsInCopyScene = false;
		IsCopySceneEnd = false;
		CopySceneStartTime = 0;
		IsFisrtEnterGame = true;
		m_bIsOpenMainChatUI = false;
		IsShowMain = true;

		LoadingWindow.LoadScene(GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN);
	}
}
