/*
 * Handles the reply to a create-guild request; a Result of 0 is the success path, on which the new
 * guild's data, red points and boss id are updated.
 */
using Shark;

public class GC_CreateGuild_RetHandler
{
    public static void Execute(object msg)
    {
        GC_CreateGuild_Ret gC_CreateGuild_Ret = msg as GC_CreateGuild_Ret;
        if (gC_CreateGuild_Ret == null)
        {
            return;
        }
        if (gC_CreateGuild_Ret.Result == 0)
        {
            // A missing main player only logs an error; the guild data below is still stored.
            if (ObjManager.Instance.MainPlayer != null)
            {
                ChanConnector.GameUnionUserJoinedEventAndAfCustomerUserId(ObjManager.Instance.MainPlayer.GUID.ToString());
            }
            else
            {
                LogModule.ErrorLog("MainPlayer Is Null.");
            }
            GameManager.gameManager.GuildManager.SetGuildMemberData(gC_CreateGuild_Ret.GuildData);
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            GameManager.gameManager.PlayerDataPool.GuildBossId = gC_CreateGuild_Ret.GuildData.GuildBossId;
        }
        // Fired for every result, so listeners also hear about failures with their nonzero code.
        CEventManager.Instance.FireEvent(EEventType.Event_CreateGuild, gC_CreateGuild_Ret.Result);
    }
}
