/*
 * Removes the TeZhi equipment listed in DelList from XingHunData; no event is fired.
 */
using Games.GlobeDefine;
using Shark;

public class GC_Del_TeZhi_Handler
{
	public static void Execute(object msg)
	{
		GC_Del_TeZhi vMsg = msg as GC_Del_TeZhi;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.XingHunData.DelTeZhiEquip(vMsg.DelList);
    }
}
