/*
 * Moves a piece that the server confirms unequipped, with optresult 0, from EquipPack back to the
 * backpack.
 */
using Games.AI_NPC;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using Utility;

public class GC_UNEQUIP_ITEM_RETHandler
{
	public static void Execute(object msg)
	{
		GC_UNEQUIP_ITEM_RET gC_UNEQUIP_ITEM_RET = msg as GC_UNEQUIP_ITEM_RET;
		if (gC_UNEQUIP_ITEM_RET != null && gC_UNEQUIP_ITEM_RET.optresult == 0)
		{
			long equipguid = gC_UNEQUIP_ITEM_RET.equipguid;
			CItem cItem = GameManager.gameManager.PlayerDataPool.EquipPack.DeleteItem(equipguid, 1);
			GameManager.gameManager.PlayerDataPool.BackPack.AddItem(cItem, 1);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateUnEquiped, cItem);
			// The realm level is passed to AutoEquip.AddEquip for the returned piece, together
			// with the main player's MenPai and level.
			int level = GameManager.gameManager.PlayerDataPool.RealmData.Level;
			Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
			if (mainPlayer != null)
			{
				mainPlayer.AutoEquip.AddEquip(cItem, (int)mainPlayer.MenPai, mainPlayer.BaseAttr.Level, level);
			}
			// The tip is the item name followed by client dictionary string 8106. Component 10
			// pieces also refresh the ShouHu view.
			MessageTipManager.ShowTips(cItem.GetCommonItemTab.Name + StrDictionary.GetClientDictionaryString(8106));
			if (cItem.GetEquipAttrTab.Component == 10)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
			}
		}
	}
}
