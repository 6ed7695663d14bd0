/*
 * Hands the friend unit from a GC_AddFriend message to FriendManager.AddFriendResponse; other
 * messages are ignored.
 */
using Shark;

public class GCAddFriendHandler
{
    public static void Execute(object msg)
    {
        GC_AddFriend gC_AddFriend = msg as GC_AddFriend;
        if (gC_AddFriend != null)
        {
            GameManager.gameManager.FriendManager.AddFriendResponse(gC_AddFriend.FriendUnit);
        }
    }
}
