/*
 * Passes the full friend collection of a GC_SyncFriends message to
 * FriendManager.SyncFriendsResponse.
 */
using Shark;

public class GCSyncFriendsHandler
{
    public static void Execute(object msg)
    {
        GC_SyncFriends gC_SyncFriends = msg as GC_SyncFriends;
        if (gC_SyncFriends != null)
        {
            GameManager.gameManager.FriendManager.SyncFriendsResponse(gC_SyncFriends.Friends);
        }
    }
}
