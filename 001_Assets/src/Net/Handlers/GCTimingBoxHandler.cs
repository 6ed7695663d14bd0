/*
 * Reads BoxRewList as item id / count pairs. Because of the i + 1 < Count test, a trailing
 * unpaired entry is skipped: five entries give two tips.
 */
using System.Collections.Generic;
using Shark;

// 定时宝箱: 领到的奖励, 逐个提示 (物品 id 与数量成对)
public class GCTimingBoxHandler
{
	public static void Execute(object msg)
	{
		GC_TimingBox vMsg = msg as GC_TimingBox;
		if (vMsg == null)
		{
			return;
		}
		for (int i = 0; i + 1 < vMsg.BoxRewList.Count; i += 2)
		{
			MessageTipManager.ShowItemTips(vMsg.BoxRewList[i], vMsg.BoxRewList[i + 1]);
		}
	}
}
