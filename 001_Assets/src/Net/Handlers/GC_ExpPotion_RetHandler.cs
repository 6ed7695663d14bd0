/*
 * On success, copies both potion values into the shared ExpCSData, YuanShenExpPotion going into
 * HuaShenExpPotion, then fires the potion refresh event.
 */
using System.Collections.Generic;
using Shark;

// 经验副本: 使用经验药水 (Result 0 成功)
public class GC_ExpPotion_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ExpPotion_Ret vMsg = msg as GC_ExpPotion_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Result != 0)
		{
			return;
		}
		ExpCSData data = GameManager.gameManager.PlayerDataPool.ExpCSData;
		data.ExpPotion = vMsg.ExpPotion;
		data.HuaShenExpPotion = vMsg.YuanShenExpPotion;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpPotion);
	}
}
