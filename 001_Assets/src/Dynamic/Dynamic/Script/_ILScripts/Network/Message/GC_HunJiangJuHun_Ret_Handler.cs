/*
 * Adds the reply's item count for ItemId to StarSoulData's soul items, with no event fired.
 */
using Games.GlobeDefine;
using Shark;

public class GC_HunJiangJuHun_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_HunJiangJuHun_Ret vMsg = msg as GC_HunJiangJuHun_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.StarSoulData.AddSoulItem(vMsg.ItemId, vMsg.ItemCount);
	}
}
