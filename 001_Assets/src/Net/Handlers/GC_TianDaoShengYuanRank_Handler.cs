/*
 * Clears and refills the pooled TianDaoShengYuan rank list, so anything holding that list sees the
 * new ranks, then fires the rank event with OpenType passed as 1 or 0.
 */
using System.Collections.Generic;
using Shark;

// 天道圣源: 各关的排名 (CopySceneStageItem 读 PlayerDataPool.TianDaoShengYuanRank[关卡])
public class GC_TianDaoShengYuanRank_Handler
{
	public static void Execute(object msg)
	{
		GC_TianDaoShengYuanRank vMsg = msg as GC_TianDaoShengYuanRank;
		if (vMsg == null)
		{
			return;
		}
		List<SMDTianDaoShengYuanRank> list = GameManager.gameManager.PlayerDataPool.TianDaoShengYuanRank;
		list.Clear();
		list.AddRange(vMsg.vRank);
		CEventManager.Instance.FireEvent(EEventType.Event_TianDaoShengYuanRank, vMsg.OpenType ? 1 : 0);
	}
}
