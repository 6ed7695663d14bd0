/*
 * Reads no message field; a non-null message only fires the wing panel refresh event.
 */
using System.Collections.Generic;
using Shark;

// 翅膀金币: 选择成功
public class GC_ChooseGoldMoneyRetHandler
{
	public static void Execute(object msg)
	{
		GC_ChooseGoldMoney vMsg = msg as GC_ChooseGoldMoney;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingPanelGoldMoney);
	}
}
