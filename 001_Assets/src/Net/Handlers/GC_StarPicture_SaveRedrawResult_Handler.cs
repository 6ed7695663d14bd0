/*
 * When result is 0, fires the card button red point event and then has the red point manager
 * recheck cards.
 */
using System.Collections.Generic;
using Shark;

// 星图: 保存重绘结果 (result 0 成功), 刷新卡牌按钮红点
public class GC_StarPicture_SaveRedrawResult_Handler
{
	public static void Execute(object msg)
	{
		GC_StarPicture_SaveRedrawResult_Ret vMsg = msg as GC_StarPicture_SaveRedrawResult_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.result != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn);
		GameManager.gameManager.UpAndRedPointManager.CheckCard();
	}
}
