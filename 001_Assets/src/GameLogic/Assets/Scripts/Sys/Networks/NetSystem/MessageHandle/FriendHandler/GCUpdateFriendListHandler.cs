/*
 * Passes the list type and its friend units from a GC_UpdateFriendList message to
 * FriendManager.UpdateFriendListResponse.
 */
using Shark;

public class GCUpdateFriendListHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateFriendList gC_UpdateFriendList = msg as GC_UpdateFriendList;
        if (gC_UpdateFriendList != null)
        {
            GameManager.gameManager.FriendManager.UpdateFriendListResponse(gC_UpdateFriendList.type, gC_UpdateFriendList.FriendUnits);
        }
    }
}
