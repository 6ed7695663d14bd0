/*
 * Reads no message field; a non-null message only fires the event that switches to the flip tab.
 */
using System.Collections.Generic;
using Shark;

// 卡牌寻宝: 结果, 切到翻牌页
public class GC_CradXunBao_RetHandler
{
	public static void Execute(object msg)
	{
		GC_CradXunBao_Ret vMsg = msg as GC_CradXunBao_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CardChangeTabToFanPai);
	}
}
