/*
 * Overwrites the pooled ExpCSData with every progress field from the server message, then fires
 * the exp-potion update event.
 */
using System.Collections.Generic;
using Shark;

// 经验副本: 进度同步 (阶段, 击杀, 经验, 经验药水...)
public class GC_SyncExpCSDataHandler
{
	public static void Execute(object msg)
	{
		GC_SyncExpCSData vMsg = msg as GC_SyncExpCSData;
		if (vMsg == null)
		{
			return;
		}
		// The pooled object is updated in place, so anything already holding this reference sees
		// the new values without a reassignment.
		ExpCSData data = GameManager.gameManager.PlayerDataPool.ExpCSData;
		data.Stage = vMsg.Stage;
		data.MonsterKillNum = vMsg.MonsterKillNum;
		data.Exp = vMsg.Exp;
		data.ExpPotion = vMsg.ExpPotion;
		data.ExpTeam = vMsg.ExpTeam;
		data.StageTime = vMsg.StageTime;
		data.ExpLost = vMsg.ExpLost;
		data.Stage1Str = vMsg.StageOneStr;
		data.Stage2TopStr = vMsg.StagetwoTop;
		data.Stage2ButtomStr = vMsg.StagetwoBottom;
		data.HuaShenExp = vMsg.YuanShenExp;
		data.HuaShenExpPotion = vMsg.YuanShenExpPotion;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpPotion);
	}
}
