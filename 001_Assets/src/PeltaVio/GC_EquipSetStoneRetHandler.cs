/*
 * Passes the component, index and stone from a set-stone reply to
 * EquipSetStoneManager.UpdateEquipSetStone.
 */
using Shark;

public class GC_EquipSetStoneRetHandler
{
	public static void Execute(object msg)
	{
		GC_EquipSetStoneRet gC_EquipSetStoneRet = msg as GC_EquipSetStoneRet;
		if (gC_EquipSetStoneRet != null)
		{
			GameManager.gameManager.EquipSetStoneManager.UpdateEquipSetStone(gC_EquipSetStoneRet.Component, gC_EquipSetStoneRet.Index, gC_EquipSetStoneRet.Stone);
		}
	}
}
