/*
 * Replaces Poses in PlayerDataPool with the list from a GC_UpdatePoses message; other message
 * types are ignored.
 */
using Shark;

internal class GC_UpdatePosesHandler
{
    public static void Execute(object msg)
    {
        GC_UpdatePoses gC_UpdatePoses = msg as GC_UpdatePoses;
        if (gC_UpdatePoses == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.Poses = gC_UpdatePoses.Poses;
    }

}
