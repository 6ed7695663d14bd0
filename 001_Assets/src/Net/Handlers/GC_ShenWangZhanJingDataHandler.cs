/*
 * Initializes the battle armor data from the message, then fires the equip slot refresh. A null
 * data block skips both.
 */
using System.Collections.Generic;
using Shark;

// 神王战甲: 上线下发的全部战甲数据
public class GC_ShenWangZhanJingDataHandler
{
	public static void Execute(object msg)
	{
		GC_ShenWangZhanJingData vMsg = msg as GC_ShenWangZhanJingData;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.ShenWangZhanJingData == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.Init(vMsg.ShenWangZhanJingData);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangEquipSlot);
	}
}
