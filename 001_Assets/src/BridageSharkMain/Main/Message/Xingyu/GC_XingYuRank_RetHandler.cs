/*
 * Stores rank data in the racing manager according to the rank type and fires the rank refresh
 * event.
 */
using Shark;

//更新益赛车排行榜回包
public class GC_XingYuRank_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuRank_Ret vMsg = msg as GC_XingYuRank_Ret;
        if (null == vMsg)
            return;

        // Local and cross server types both store the server ranking and the player's own server
        // entry, and the personal local type stores the user ranking. Any other type stores
        // nothing, but the event still fires.
        if (vMsg.XingYuRankType == (int)EXingYuRankUnionType.Server_Local || vMsg.XingYuRankType == (int)EXingYuRankUnionType.Server_Cross)
        {
            GameManager.gameManager.XingYuRacingManager.SetServerRankData(vMsg.ServerRankData, vMsg.MyServerRankData);
        }
        else if (vMsg.XingYuRankType == (int)EXingYuRankUnionType.Personal_Local)
        {
            GameManager.gameManager.XingYuRacingManager.SetUserRankData(vMsg.UserRankData, vMsg.MyUserRankData);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuRankData);
    }
}
