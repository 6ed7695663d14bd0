/*
 * Records a god-equipment strengthen result in PlayerDataPool and then notifies listeners.
 */
using Shark;

internal class GC_GodEquipStrengthen_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GodEquipStrengthen_Ret gC_GodEquipStrengthen_Ret = msg as GC_GodEquipStrengthen_Ret;
        if (gC_GodEquipStrengthen_Ret == null)
        {
            return;
        }
        PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
        // EquipPart selects the entry in GodEquipStrengthenList; both its level and its hope
        // experience are overwritten with the server values.
        playerDataPool.GodEquipStrengthenList[gC_GodEquipStrengthen_Ret.EquipPart].m_LevelID = gC_GodEquipStrengthen_Ret.Level;
        playerDataPool.GodEquipStrengthenList[gC_GodEquipStrengthen_Ret.EquipPart].m_HopeExp = gC_GodEquipStrengthen_Ret.CurHopeExp;
        // Fired after the pool is updated, carrying the level, current hope experience, strengthen
        // result and hope-success flag.
        CEventManager.Instance.FireEvent(EEventType.Event_GodEquipStrengthenNew, gC_GodEquipStrengthen_Ret.Level, gC_GodEquipStrengthen_Ret.CurHopeExp, gC_GodEquipStrengthen_Ret.StrResult, gC_GodEquipStrengthen_Ret.HopeSucc);
    }

}
