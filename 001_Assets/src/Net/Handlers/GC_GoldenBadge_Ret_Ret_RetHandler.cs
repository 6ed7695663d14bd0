using System.Collections.Generic;
using Shark;

// 金徽章: 徽章数据 (徽记界面 HuiJiLogic 读); 升级/激活成功 (Action 非 0) 时提示所得的徽章等级
public class GC_GoldenBadge_Ret_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_GoldenBadge_Ret vMsg = msg as GC_GoldenBadge_Ret;
		if (vMsg == null)
		{
			return;
		}
		// the badges' data, which the badge window (HuiJiLogic, 825) and the bag's red point read; the window redraws on its event
		List<SMDGoldenBadgeData> pool = GameManager.gameManager.PlayerDataPool.HuiJiData;
		pool.Clear();
		pool.AddRange(vMsg.DataList);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateHuiJiPanel);
		if (vMsg.Action == 0)
		{
			return;
		}
		SMDGoldenBadgeData badge = vMsg.DataList.Find(d => d.Id == vMsg.Param);
		if (badge != null)
		{
			MessageTipManager.ShowTips(Utils.GetLvlString(badge.Level, true));
		}
	}
}
