/*
 * The activation is recorded in ZhanJiaData first and the event is fired afterwards, so listeners
 * see the updated data.
 */
using System.Collections.Generic;
using Shark;

// 战甲: 激活往届战甲
public class GC_ActivationBeforeZhanJiaHandler
{
	public static void Execute(object msg)
	{
		GC_ActivationBeforeZhanJia vMsg = msg as GC_ActivationBeforeZhanJia;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.OnActivation(vMsg.SeasonId, vMsg.Type);
		CEventManager.Instance.FireEvent(EEventType.Event_ZhanJiaActive, vMsg.SeasonId);
	}
}
