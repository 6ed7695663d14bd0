/*
 * Marks the backpack item whose GUID the server sends as a consumption item by setting its flag to
 * true.
 */
using Shark;
using Games.GlobeDefine;


public class GC_CheckConsumptionItemHandler
{
    public static void Execute(object msg)
    {
        GC_CheckConsumptionItem data = msg as GC_CheckConsumptionItem;
        if (null == data)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(data.GuidId).SetIsConsumption(true);
    }
}
