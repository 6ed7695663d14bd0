/*
 * Replaces the whole EquipPack with the equipped list sent by the server, clearing it first so no
 * old pieces remain. It then rechecks equipment red points when that manager exists.
 */
using Shark;

public class GC_Equiped_EquipHandler
{
	public static void Execute(object msg)
	{
		GC_Equiped_Equip gc_Equiped_Equip = msg as GC_Equiped_Equip;
		if (gc_Equiped_Equip == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.EquipPack.ClearItem();
		GameManager.gameManager.PlayerDataPool.EquipPack.AddItem(gc_Equiped_Equip.m_lstEquip);
		if (GameManager.gameManager.UpAndRedPointManager != null)
		{
			GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
		}
	}
}
