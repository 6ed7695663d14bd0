/*
 * Stores FreeCount in the star soul data before firing the free count event, so listeners read the
 * new count.
 */
using System.Collections.Generic;
using Shark;

// 魂将寻宝: 剩余免费次数与上次免费时间
public class GC_SendHunJiangXunBaoFreeCount_Handler
{
	public static void Execute(object msg)
	{
		GC_SendHunJiangXunBaoFreeCount vMsg = msg as GC_SendHunJiangXunBaoFreeCount;
		if (vMsg == null)
		{
			return;
		}
		StarSoulData data = GameManager.gameManager.PlayerDataPool.StarSoulData;
		data.FreeCount = vMsg.FreeCount;
		CEventManager.Instance.FireEvent(EEventType.Event_ShowHunJiangXunBaoFreeCount);
	}
}
