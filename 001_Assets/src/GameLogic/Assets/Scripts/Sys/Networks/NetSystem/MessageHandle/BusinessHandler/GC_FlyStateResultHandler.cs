/*
 * Handles the server's answer to the main player's fly-state change request.
 */
using Games.LogicObj;
using Shark;

public class GC_FlyStateResultHandler
{
    public static void Execute(object msg)
    {
        GC_FlyStateResult gC_FlyStateResult = msg as GC_FlyStateResult;
        if (gC_FlyStateResult == null)
        {
            return;
        }
        Obj_MainPlayer mainPlayer = ObjManager.GetInstance().MainPlayer;
        if (mainPlayer == null)
        {
            return;
        }
        // Only a failed result whose IsFlying is set clears the local IsFlying flag; a failed
        // result without it leaves the flag untouched.
        if (!gC_FlyStateResult.Result && gC_FlyStateResult.IsFlying)
        {
            mainPlayer.IsFlying = false;
        }
        // Auto-search is told about every failed result while it runs, whatever IsFlying says.
        if (GameManager.gameManager.AutoSearch.IsAutoSearching && !gC_FlyStateResult.Result)
        {
            GameManager.gameManager.AutoSearch.ChangeFlyStateFailed();
        }
    }
}
