/*
 * Copies the high, middle and low group point numbers and the player's own score into
 * GuildRefineForce. Event_UpdateGuildGasRefiningStage fires only once, after all four values are
 * set, so listeners never see a partly updated set.
 */
using Shark;
/// <summary>
/// 帮派炼气采集数据
/// </summary>
public class GC_GuideCollectionHandler{
    public static void Execute(object msg){
        GC_GuideCollection data = msg as GC_GuideCollection;
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.GuildRefineForce.SetHighNum(data.HighGroupPointNum);
        GameManager.gameManager.GuildManager.GuildRefineForce.SetMidNum(data.MiddGroupPointNum);
        GameManager.gameManager.GuildManager.GuildRefineForce.SetLowNum(data.LowGroupPointNum);
        GameManager.gameManager.GuildManager.GuildRefineForce.SetPersonScore(data.Point);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildGasRefiningStage);
    }
}
