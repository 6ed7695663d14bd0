/*
 * Applies a lottery reply to the player's JuBao data, then shows a tip for the prize when there is
 * one. Last, it fires five refresh events so the panels, red point, reward list and warehouse list
 * redraw from the updated data.
 */
using System.Collections.Generic;
using Shark;

// 聚宝福袋: 抽奖数据与结果 (PrizeItem 为本次所得)
public class GC_JuBaoFuDaiLottery_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_JuBaoFuDaiLottery_Ret vMsg = msg as GC_JuBaoFuDaiLottery_Ret;
		if (vMsg == null)
		{
			return;
		}
		JuBaoData data = GameManager.gameManager.PlayerDataPool.JubaoData;
		data.InitFuDaiData(vMsg.Data, vMsg.Records);
		data.FuDaiRecordsList = vMsg.Records;
		// A PrizeItem of 0 or less means nothing was won, so no tip is shown. A positive id shows
		// one unit.
		if (vMsg.PrizeItem > 0)
		{
			MessageTipManager.ShowItemTips(vMsg.PrizeItem, 1);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoPenPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuBaoRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateFuDaiPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateJFuDaiReward);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateJWarehouseList);
	}
}
