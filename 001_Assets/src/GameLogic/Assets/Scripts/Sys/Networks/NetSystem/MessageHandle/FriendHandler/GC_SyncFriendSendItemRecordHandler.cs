/*
 * Passes the friend item-sending record from a GC_SyncFriendSendItemRecord message to
 * FriendManager.SyncSendItemRecord.
 */
using Shark;

public class GC_SyncFriendSendItemRecordHandler
{
    public static void Execute(object msg)
    {
        GC_SyncFriendSendItemRecord gC_SyncFriendSendItemRecord = msg as GC_SyncFriendSendItemRecord;
        if (gC_SyncFriendSendItemRecord != null)
        {
            GameManager.gameManager.FriendManager.SyncSendItemRecord(gC_SyncFriendSendItemRecord.Record);
        }
    }
}
