/*
 * Handles the server's reply to buying extra copy-scene entries. On success it shows a tip and
 * fires refresh events, and copy scene 1200 takes its own path.
 */
using Shark;

namespace Shark
{
    public class GC_BuyCopySceneCout_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_BuyCopySceneCount_Ret vMsg = msg as GC_BuyCopySceneCount_Ret;
            if (vMsg == null) return;
            // A failed purchase ends here with no tip and no event.
            if (vMsg.IsSuccess)
            {
                // Scene 1200 picks one of two tips by partner online state, fires
                // Event_UpdateMarryCopyScenePanelInfo and returns, so the general events below
                // never fire for it.
                if (vMsg.CopySceneId == 1200)
                {
                    if (!GameManager.gameManager.FriendManager.GetPartnerOnlineState())
                    {
                        MessageTipManager.ShowTips(2030477);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(2030478);
                    }
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryCopyScenePanelInfo);
                    return;
                }
                MessageTipManager.ShowTips(24007);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateAfterBuyCopySceneCount);
                // The buy-count UI is reinitialised only when a limit row exists for this scene
                // id.
                FB_CopySceneLimit vLimit = FB_CopySceneLimitProvider.Instance.GetDataById(vMsg.CopySceneId);
                if (vLimit != null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, vLimit);
                }
            }

        }
    }
}
