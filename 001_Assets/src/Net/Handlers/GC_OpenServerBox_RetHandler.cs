/*
 * When the open succeeds, chooses the panel event by nType and passes nSeat to it. Only 1 takes
 * the first branch; any other value, not just 0, takes the else branch.
 */
using System.Collections.Generic;
using Shark;

// 跨服宝箱: 打开结果 (Result 0 成功), nType 0 世界服, 1 神域服
public class GC_OpenServerBox_RetHandler
{
	public static void Execute(object msg)
	{
		GC_OpenServerBox_Ret vMsg = msg as GC_OpenServerBox_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Result != 0)
		{
			return;
		}
		if (vMsg.nType == 1)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_OnOpenShenYuServerPanel, vMsg.nSeat);
		}
		else
		{
			CEventManager.Instance.FireEvent(EEventType.Event_OnOpenWorldServerUI, vMsg.nSeat);
		}
	}
}
