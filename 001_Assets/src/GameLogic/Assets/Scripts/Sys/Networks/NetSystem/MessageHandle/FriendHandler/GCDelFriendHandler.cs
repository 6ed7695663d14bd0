/*
 * On a GC_DelFriend message, shows tip 2728 and then asks FriendManager to remove the friend with
 * the given guid.
 */
using Shark;

public class GCDelFriendHandler
{
    public static void Execute(object msg)
    {
        GC_DelFriend gC_DelFriend = msg as GC_DelFriend;
        if (gC_DelFriend != null)
        {
            MessageTipManager.ShowTips(2728);
            GameManager.gameManager.FriendManager.DelFriendResponse(gC_DelFriend.Guid);
        }
    }
}
