/*
 * Handles the guild upgrade reply by mapping its Result to tips. Results 1, 56, 59 and 60 each
 * show their own tip, and other non-zero codes show nothing. Only Result 0 plays the upgrade sound
 * and updates the stored level and capital.
 */
using Shark;

public class GC_UpgradeGuild_RetHandler
{
    /// <summary>
    ///帮派升级返回
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        GC_UpgradeGuild_Ret data = (msg as Shark.GC_UpgradeGuild_Ret);
        if (data == null)
            return;
        if(data.Result == 1)
            MessageTipManager.ShowTips(2003096);
        if (data.Result == 56)//帮派资金不足
            MessageTipManager.ShowTips(2003098);
        if (data.Result == 60)//没有帮派
            MessageTipManager.ShowTips(2003099);
        if (data.Result == 59)//帮派状态错误
            MessageTipManager.ShowTips(2003100);
        if (data.Result == 0)
        {//成功
            MessageTipManager.ShowTips(2003097);
            GameManager.gameManager.SoundManager.PlaySoundEffect(21037);
            // The effect event fires with the new level before the pool and cached guild are
            // updated. Event_UpgradeGuild fires only after both hold the new level and capital,
            // followed by the red-point check.
            CEventManager.Instance.FireEvent(EEventType.Event_UpgradeGuildEffect, data.GuildLevel);
            GameManager.gameManager.PlayerDataPool.GuildLevel = data.GuildLevel;
            GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel = data.GuildLevel;
            GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital = data.GuildCapital;
            CEventManager.Instance.FireEvent(EEventType.Event_UpgradeGuild);
            GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        }
    }
}
