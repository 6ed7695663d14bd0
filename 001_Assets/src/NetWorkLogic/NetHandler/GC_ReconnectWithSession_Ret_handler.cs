using UnityEngine;

namespace Shark
{
	// The answer to CG_ReconnectWithSession, which NetworkSystem.OnConnected sends when a broken connection comes back
	// with the session of the login. result 0: the server took the session back; the client is logged in again and the
	// server resends what changed meanwhile (GC_ReconnectSyncData). Otherwise the session is gone: the connection is
	// dropped and the player is sent back to the login.
	public class GC_ReconnectWithSession_Ret_handler
	{
		public static void Execute(object msg)
		{
			GC_ReconnectWithSession_Ret ret = msg as GC_ReconnectWithSession_Ret;
			if (ret == null)
			{
				return;
			}
			LogModule.DebugLog("GC_ReconnectWithSession_Ret result:" + ret.result);
			UIManager.CloseUI(UIInfo.ConnectingUI);
			if (ret.result == 0)
			{
				NetworkSystem.Instance.IsLogin = true;
				return;
			}
			NetworkSystem.Instance.Reset(true);
			string content = StrDictionary.GetClientDictionaryString(11151);
			string btn = StrDictionary.GetClientDictionaryString(11153);
			MessageBoxLogic.OpenOKBox(content, null, GameManager.Instance.BackToLogin, NGUIText.Alignment.Center, btn, -1, GameManager.Instance.BackToLogin);
		}
	}
}
