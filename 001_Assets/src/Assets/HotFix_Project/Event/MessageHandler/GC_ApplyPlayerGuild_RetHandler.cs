/// <summary>
/// Handles the reply to a guild application by mapping its Result code to tips. Result 64 closes UI
/// 98. If the pool's GuildId is not -1, it also requests current guild data, shows tip 3200 and
/// passes the main player's GUID to ChanConnector, logging an error when no main player exists.
/// Results 0, 60, 62, 63, 65 and 105 each show one tip, and other codes show none. Whatever the
/// Result, guild red points are rechecked and Event_ApplyGuild fires with it.
/// </summary>
public class GC_ApplyPlayerGuild_RetHandler
{
    /// <summary>
    /// 申请帮派  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_ApplyPlayerGuild_Ret data = (msg as Shark.GC_ApplyPlayerGuild_Ret);
        if (data == null)
            return;
        if (data.Result == 64)
        {
            UIManager.CloseUI(98, false, false);
            if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
            {
                GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId);
                MessageTipManager.ShowTips(3200);
                if (Singleton<ObjManager>.Instance.MainPlayer != null)
                    ChanConnector.GameUnionUserJoinedEventAndAfCustomerUserId(Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString());
                else
                    LogModule.ErrorLog("MainPlayer Is Null.");
            }
        }
        if (data.Result == 0)
            MessageTipManager.ShowTips(3269);
        if (data.Result == 62)//不能申请
            MessageTipManager.ShowTips(3209);
        if (data.Result == 60)//已加入帮派
            MessageTipManager.ShowTips(3206);
        if (data.Result == 63)//在你之前发起申请
            MessageTipManager.ShowTips(3207);
        if (data.Result == 65)//帮派数据不存在
            MessageTipManager.ShowTips(3203);
        if (data.Result == 105)//被帮派踢出的24小时内无法加入帮派
            MessageTipManager.ShowTips(3346);
        GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        CEventManager.Instance.FireEvent(EEventType.Event_ApplyGuild, data.Result);
    }
}
