/*
 * Records the camp for the flag at the given index in GuildManager. It then fires a parameterless
 * flag-state event, so listeners must re-read the stored state.
 */
using System;
using Shark;
/// <summary>
/// 帮派战旗子状态变化
/// </summary>
public class GC_GuildBattleFlagChangeHandler{
    public static void Execute(object msg){
        GC_GuildBattleFlagChange data = msg as GC_GuildBattleFlagChange;
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.SetFlagState(data.Index,data.camp);
        CEventManager.Instance.FireEvent(EEventType.Event_GuildBattleFlagStateChange);
    }
}
