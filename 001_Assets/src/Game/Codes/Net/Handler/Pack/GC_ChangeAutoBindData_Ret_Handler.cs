/*
 * Replaces the player's auto-bind item id list by assigning the reply's list directly.
 */
using Games.GlobeDefine;
using Shark;

public class GC_ChangeAutoBindData_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_ChangeAutoBindData_Ret mc = msg as Shark.GC_ChangeAutoBindData_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.BagSetUpData = mc.ItemIds;
    }
}
