/*
 * Only a GC_EquipSopList message passes the type check; any other message returns immediately.
 */
using Shark;

public class GC_EquipSopListHandler
{
    public static void Execute(object msg)
    {
        if (!(msg is GC_EquipSopList))
        {
            return;
        }
        PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
    }
}
