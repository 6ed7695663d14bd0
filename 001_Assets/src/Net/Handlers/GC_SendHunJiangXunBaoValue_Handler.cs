/*
 * Stores the value in the star soul data, then fires the treasure value event with no argument, so
 * listeners read the value from there.
 */
using System.Collections.Generic;
using Shark;

// 魂将寻宝: 寻宝值 (普通与高级)
public class GC_SendHunJiangXunBaoValue_Handler
{
	public static void Execute(object msg)
	{
		GC_SendHunJiangXunBaoValue vMsg = msg as GC_SendHunJiangXunBaoValue;
		if (vMsg == null)
		{
			return;
		}
		StarSoulData data = GameManager.gameManager.PlayerDataPool.StarSoulData;
		data.XunBaoValue = vMsg.HunJiangXunBaoValue;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue);
	}
}
