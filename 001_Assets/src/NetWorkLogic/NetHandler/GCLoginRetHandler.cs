using UnityEngine;

namespace Shark
{
	// The answer to the login (Msg_CS_Ask_Login).
	// result 0: the account is in. The session that the server gives is kept: a broken connection comes back with it
	// (NetworkSystem.OnConnected sends CG_ReconnectWithSession). The role list (GC_CharList) follows; till it comes the
	// waiting screen stays up. With QueuePos > 0 the server is full and the account waits in line (GC_LOGIN_QUEUE_STATUS
	// tells how the line moves).
	// Any other result: the login is refused; the connection is dropped and the player is told so on the login UI.
	public class GCLoginRetHandler
	{
		public static void Execute(object msg)
		{
			GC_LOGIN_RET ret = msg as GC_LOGIN_RET;
			if (ret == null)
			{
				return;
			}
			LogModule.DebugLog("GC_LOGIN_RET result:" + ret.result + " validate:" + ret.validateresult + " queue:" + ret.QueuePos + " wait:" + ret.WaitSec);
			NetworkSystem.Instance.IsWaitMsg = false;
			if (ret.result == 0)
			{
				NetworkSystem.Instance.IsLogin = true;
				NetworkSystem.Instance.Session = ret.session;
				ChanConnector.CustomizedEvent("GC_LOGIN_RET_Succ", "", "");
				CEventManager.Instance.FireEvent(EEventType.Event_LoginSuccess);
				UIManager.ShowUI(UIInfo.CustomLoading);
				if (ret.QueuePos > 0)
				{
					GCLoginQueueStatusHandler.ShowQueue(ret.QueuePos, ret.WaitSec);
				}
				return;
			}

			ChanConnector.CustomizedEvent("GC_LOGIN_RET_Fail", ret.result.ToString(), ret.validateresult.ToString());
			ChanConnector.GameServerLoggedin("fail");
			NetworkSystem.Instance.Reset(true);
			string content = StrDictionary.GetClientDictionaryString(11151);
			string btn = StrDictionary.GetClientDictionaryString(11153);
			MessageBoxLogic.OpenOKBox(content + "(" + ret.result + ")", null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, btn);
		}
	}
}
