/*
 * Ignored until the treasure data has been received. The integral and the per-function counts are
 * replaced as a whole, then the event is fired with the stored Type.
 */
using System.Collections.Generic;
using Shark;

// 乾坤夺宝: 积分变化
public class GC_AddDuoBaoIntegralHandler
{
	public static void Execute(object msg)
	{
		GC_AddDuoBaoIntegral vMsg = msg as GC_AddDuoBaoIntegral;
		if (vMsg == null)
		{
			return;
		}
		GC_DorveraKunDuoBao data = GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData;
		if (data == null || data.DuoBaoData == null)
		{
			return;
		}
		data.DuoBaoData.Integral = vMsg.Integral;
		// The list is cleared before adding, so counts from the old list do not remain.
		data.DuoBaoData.FunIntegralCount.Clear();
		data.DuoBaoData.FunIntegralCount.AddRange(vMsg.FunIntegralCount);
		CEventManager.Instance.FireEvent(EEventType.Event_DorveraKunDuoBaoData, data.Type);
	}
}
