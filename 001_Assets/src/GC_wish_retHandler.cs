/*
 * Copies wish counts and next free-wish ticks from the reply into player data, then fires the
 * wish-info event with the wish type and a red-point recheck.
 */
using Games;
using MessageSvrDefine_Imp_Client;
using Shark;

public class GC_wish_retHandler
{
    public static void Execute(object msg)
    {
        GC_wish_ret _retMsg = msg as GC_wish_ret;

        if (_retMsg == null)
        {
            return;
        }
        var playerData = GameManager.gameManager.PlayerDataPool;
        playerData.WishGoldFreeCount = _retMsg.GetWishCount1;
        playerData.NextFreeWishTick = _retMsg.NextWishTick;
        playerData.WishGoldAllCount = _retMsg.GetWishAddition1;
        playerData.WishExpAllCount = _retMsg.GetWishAddition2;
        // The XH count and tick are optional fields; when they are absent, the stored values are
        // kept rather than reset.
        if (_retMsg.GetWishCount2Specified)
        {
            playerData.WishXHFreeCount = _retMsg.GetWishCount2;
        }
        if (_retMsg.NextxhWishTickSpecified)
        {
            playerData.NextFreeXHWishTick = _retMsg.NextxhWishTick;
        }
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateWishInfo, _retMsg.WishType);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
