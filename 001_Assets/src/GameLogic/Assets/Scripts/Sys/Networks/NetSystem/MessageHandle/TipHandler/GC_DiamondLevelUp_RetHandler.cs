/*
 * Hands the whole diamond level-up reply to InlayData.DiamondLevelUp in PlayerDataPool; other
 * message types are ignored.
 */
using Shark;

public class GC_DiamondLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        GC_DiamondLevelUp_Ret gC_DiamondLevelUp_Ret = msg as GC_DiamondLevelUp_Ret;
        if (gC_DiamondLevelUp_Ret != null)
        {
            GameManager.gameManager.PlayerDataPool.InlayData.DiamondLevelUp(gC_DiamondLevelUp_Ret);
        }
    }
}
