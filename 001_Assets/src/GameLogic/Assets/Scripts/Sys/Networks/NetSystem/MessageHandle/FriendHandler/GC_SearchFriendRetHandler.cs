/*
 * Passes the search type and the found units of a friend search reply to
 * FriendManager.SearchFriendRet.
 */
using Shark;

public class GC_SearchFriendRetHandler
{
    public static void Execute(object msg)
    {
        GC_SearchFriend_Ret gC_SearchFriend_Ret = msg as GC_SearchFriend_Ret;
        if (gC_SearchFriend_Ret != null)
        {
            GameManager.gameManager.FriendManager.SearchFriendRet(gC_SearchFriend_Ret.SearchType, gC_SearchFriend_Ret.SearchUnits);
        }
    }
}
