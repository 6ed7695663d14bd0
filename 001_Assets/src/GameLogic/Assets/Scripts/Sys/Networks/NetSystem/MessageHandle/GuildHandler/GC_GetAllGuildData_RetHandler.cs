/*
 * Stores the guild list from the reply in GuildManager first, then fires Event_GetAllGuilds with
 * the result, so listeners read the new data.
 */
using Shark;

public class GC_GetAllGuildData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetAllGuildData_Ret gC_GetAllGuildData_Ret = msg as GC_GetAllGuildData_Ret;
        if (gC_GetAllGuildData_Ret == null)
        {
            return;
        }
        GameManager.gameManager.GuildManager.SetGuildsData(gC_GetAllGuildData_Ret.GuildData);
        CEventManager.Instance.FireEvent(EEventType.Event_GetAllGuilds, gC_GetAllGuildData_Ret.Result);
    }
}
