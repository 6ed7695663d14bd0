/*
 * Unlocks a new emotion class for the player, shows the emotion tip window for it and fires
 * Event_GetEmotion.
 */
using Shark;

public class GC_GetNewEmotionHandler
{
    public static void Execute(object msg)
    {
        GC_GetNewEmotion gC_GetNewEmotion = msg as GC_GetNewEmotion;
        if (gC_GetNewEmotion == null)
        {
            return;
        }
        // Classes without an FB_EmotionClass row are ignored entirely.
        if (FB_EmotionClassProvider.Instance.GetDataById(gC_GetNewEmotion.Class) == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.EmotionData.AddEmotinoClass(gC_GetNewEmotion.Class);
        UIManager.ShowUI(UIInfo.TipEmotion, TipEmotion.OnShowUI, gC_GetNewEmotion.Class, false);
        CEventManager.Instance.FireEvent(EEventType.Event_GetEmotion, gC_GetNewEmotion.Class);
    }

}
