/*
 * Handles a guild rename reply according to its Result code.
 */
using Shark;

public class GC_SetGuildName_RetHandler
{
    public static void Execute(object msg)
    {
        GC_SetGuildName_Ret ret = msg as GC_SetGuildName_Ret;
        if (ret == null)
        {
            return;
        }
        switch (ret.Result)
        {
            // On success the new name is stored in both player data and GuildManager, and UI 535
            // is closed and listeners are notified before the tip shows.
            case 0:
                GameManager.gameManager.PlayerDataPool.GuildName = ret.Name;
                GameManager.gameManager.GuildManager.SetGuildName(ret.Name);
                UIManager.CloseUI(535, true, false, null);
                CEventManager.Instance.FireEvent(EEventType.Event_SetGuildName, null);
                MessageTipManager.ShowTips(14213, new object[0]);
                break;
            // The listed failure codes only show a tip, and any other Result does nothing.
            case 58:
                MessageTipManager.ShowTips(14212, new object[0]);
                break;
            case 59:
                MessageTipManager.ShowTips(3205, new object[0]);
                break;
            case 65:
                MessageTipManager.ShowTips(3203, new object[0]);
                break;
        }
    }
}
