/*
 * Passes the single friend unit of a GC_UpdateFriendUnit message to
 * FriendManager.UpdateFriendUnitResponse.
 */
using Shark;

public class GCUpdateFriendUnitHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateFriendUnit gC_UpdateFriendUnit = msg as GC_UpdateFriendUnit;
        if (gC_UpdateFriendUnit != null)
        {
            GameManager.gameManager.FriendManager.UpdateFriendUnitResponse(gC_UpdateFriendUnit.FriendUnit);
        }
    }
}
