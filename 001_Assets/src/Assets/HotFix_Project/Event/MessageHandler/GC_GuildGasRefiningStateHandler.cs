/*
 * Acts only when the message both carries NeedOpenUI and sets it true. GuildRefineForce is
 * initialised from the message before the panel and UI open events fire, so its data is set before
 * those events go out.
 */
using Shark;

/// <summary>
/// 帮派炼气状态
/// </summary>
public class GC_GuildGasRefiningStateHandler {
    public static void Execute(object msg){
        GC_GuildGasRefiningState data = msg as GC_GuildGasRefiningState;
        if (data == null)
            return;
        if (data.NeedOpenUISpecified && data.NeedOpenUI) {
            //显示游戏内容ui
            GameManager.gameManager.GuildManager.GuildRefineForce.Init(data);
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildGasRefiningPanel);
            CEventManager.Instance.FireEvent(EEventType.Event_OpenGuildGasRefiningUI);
        }
    }

}
