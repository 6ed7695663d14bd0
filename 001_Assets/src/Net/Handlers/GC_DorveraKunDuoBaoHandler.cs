/*
 * Keeps the whole message object as the pool's data rather than copying fields, then fires the
 * data event with the message's Type.
 */
using System.Collections.Generic;
using Shark;

// 乾坤夺宝: 活动数据 (界面与红点读 PlayerDataPool.DorveraKunDuoBaoData)
public class GC_DorveraKunDuoBaoHandler
{
	public static void Execute(object msg)
	{
		GC_DorveraKunDuoBao vMsg = msg as GC_DorveraKunDuoBao;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData = vMsg;
		CEventManager.Instance.FireEvent(EEventType.Event_DorveraKunDuoBaoData, vMsg.Type);
	}
}
