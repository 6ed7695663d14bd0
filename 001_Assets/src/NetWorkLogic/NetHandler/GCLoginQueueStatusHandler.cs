using UnityEngine;

namespace Shark
{
	// While the server is full a logged-in account waits in line (GC_LOGIN_RET with QueuePos > 0); this message tells
	// how the line moves: status 0, still waiting at place index (about WaitSec seconds to go); any other status, the
	// wait is over and the role list (GC_CharList) follows. The waiting screen stays up meanwhile, and the connection
	// is kept alive by the ping (NetworkSystem.IsLogin).
	public class GCLoginQueueStatusHandler
	{
		public static void Execute(object msg)
		{
			GC_LOGIN_QUEUE_STATUS status = msg as GC_LOGIN_QUEUE_STATUS;
			if (status == null)
			{
				return;
			}
			NetworkSystem.Instance.IsWaitMsg = false;
			if (status.status == 0)
			{
				ShowQueue(status.index, status.WaitSec);
			}
			else
			{
				LogModule.DebugLog("login queue over, status " + status.status);
			}
		}

		public static void ShowQueue(int place, int waitSec)
		{
			LogModule.DebugLog("login queue: place " + place + ", about " + waitSec + "s");
			if (UIManager.GetUIByUIInfo(UIInfo.CustomLoading) == null)
			{
				UIManager.ShowUI(UIInfo.CustomLoading);
			}
		}
	}
}
