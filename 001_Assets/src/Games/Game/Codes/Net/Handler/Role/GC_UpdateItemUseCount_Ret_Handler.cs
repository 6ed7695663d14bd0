/*
 * Sets the use count of the back-pack item with the given guid to the server's value; nothing else
 * is refreshed or fired.
 */
using Games.GlobeDefine;
using Shark;

public class GC_UpdateItemUseCount_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_UpdateItemUseCount_Ret mc = msg as Shark.GC_UpdateItemUseCount_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.BackPack.UpdateItemUseCount(mc.ItemGuid, mc.ItemUseCount);
    }
}
