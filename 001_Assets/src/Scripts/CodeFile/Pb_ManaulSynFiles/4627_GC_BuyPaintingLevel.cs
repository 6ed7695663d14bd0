/*
 * Applies a bought painting level, then refreshes the reward list, the level-exp view and the
 * paint red point. It closes UI 600 without first checking whether it is open.
 */
using Shark;

public class GC_BuyPaintingLevelHandler
{
    public static void Execute(object msg)
    {
        GC_BuyPaintingLevel GC_BuyPaintingLevel = msg as GC_BuyPaintingLevel;
        if (GC_BuyPaintingLevel == null)
        {
            return;
        }

        // The comparison runs before SetPaintingLevel, because afterwards the stored level equals
        // the message level. A stored 4 with a message 5 gives true, while 5 and 5 give false.
        bool isUp = false;
        if (GC_BuyPaintingLevel.Level > GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData.PaintingLevel)
        {
            isUp = true;
        }
        GameManager.gameManager.PlayerDataPool.ZhanJiaData.SetPaintingLevel(GC_BuyPaintingLevel.Level);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePaintRewardList);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePaintLevelExp, isUp);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckPaintRedPoint);
        UIManager.CloseUI(600, true);
    }
}
