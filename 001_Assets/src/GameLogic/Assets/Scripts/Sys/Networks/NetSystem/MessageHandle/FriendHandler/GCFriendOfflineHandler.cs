/*
 * Updates a friend's online state from the message; the guid is first cached in
 * FriendManager.CacheSelectRecent, whether the friend went online or offline.
 */
using Shark;

public class GCFriendOfflineHandler
{
    public static void Execute(object msg)
    {
        GC_FriendOffline gC_FriendOffline = msg as GC_FriendOffline;
        if (gC_FriendOffline != null)
        {
            FriendManager.CacheSelectRecent = gC_FriendOffline.Guid;
            GameManager.gameManager.FriendManager.UpdateFriendOnlineState(gC_FriendOffline.Guid, gC_FriendOffline.IsOnline);
        }
    }
}
