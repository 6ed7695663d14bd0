/*
 * Adds the received TeZhi entries to XingHunData's equipment and shows one item tip per entry, so
 * repeated Ids each get a tip.
 */
using Games.GlobeDefine;
using Shark;

public class GC_Add_TeZhi_Handler
{
	public static void Execute(object msg)
	{
		GC_Add_TeZhi vMsg = msg as GC_Add_TeZhi;
		if (vMsg == null)
		{
			return; 
		}

		GameManager.gameManager.PlayerDataPool.XingHunData.AddTeZhiEquip(vMsg.TeZhiList);
        for (int i = 0; i < vMsg.TeZhiList.Count; i++)
        {
            MessageTipManager.ShowItemTips(vMsg.TeZhiList[i].Id, 1);
        }
    }
}
