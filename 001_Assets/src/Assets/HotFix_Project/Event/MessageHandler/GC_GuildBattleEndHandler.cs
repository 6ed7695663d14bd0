/*
 * Stores the battle-end message in GuildBattle before showing UI 170. No event is fired.
 */
using Shark;
/// <summary>
/// 帮派战结束
/// </summary>
class GC_GuildBattleEndHandler {
    public static void Execute(object msg){
        GC_GuildBattleEnd data = msg as GC_GuildBattleEnd;
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.GuildBattle.SetGuildBattleEnd(data);
        UIManager.ShowUI(170);
    }
}
