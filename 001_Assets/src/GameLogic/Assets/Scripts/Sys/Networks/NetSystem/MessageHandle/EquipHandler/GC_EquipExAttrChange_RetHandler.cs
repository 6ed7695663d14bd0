using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_EquipExAttrChange_RetHandler
{
    // Two pieces of equipment traded their extra attributes (SMDEquipItem.AttrAndValue1..6, which CItem keeps as its
    // ArtifactAttrList for the tips): each is updated where it lies, the worn one or the bag's, as GC_UpdateEquipHandler does.
    public static void Execute(object msg)
    {
        GC_EquipExAttrChange_Ret ret = msg as GC_EquipExAttrChange_Ret;
        if (ret == null || !ret.Succ)
        {
            return;
        }
        PlayerData pool = GameManager.gameManager.PlayerDataPool;
        foreach (SMDEquipItem equip in new[] { ret.EquipStartItem, ret.EquipEndItem })
        {
            if (equip == null)
            {
                continue;
            }
            CItemContainer pack = pool.EquipPack.GetItemByGuid(equip.ItemGuid) != null ? pool.EquipPack : pool.BackPack;
            pack.UpdateItem(equip);
            CEventManager.Instance.FireEvent<CItem>(EEventType.Event_AddItem, pack.GetItemByGuid(equip.ItemGuid));
        }
    }
}
