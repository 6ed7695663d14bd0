/*
 * Fires Event_SetQXGoToBossBtnActive with the boss icon state, then stores that state in
 * CSQingXuanData.Bossing. Listeners that read Bossing during the event still see the previous
 * value.
 */
using Shark;

public class GC_BattlefieldBossIconHandler
{
    public static void Execute(object msg)
    {
        GC_BattlefieldBossIcon gC_BattlefieldBossIcon = msg as GC_BattlefieldBossIcon;
        if (gC_BattlefieldBossIcon == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SetQXGoToBossBtnActive, gC_BattlefieldBossIcon.IconState);
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.Bossing = gC_BattlefieldBossIcon.IconState;
    }
}
