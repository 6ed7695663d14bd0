/*
 * Handles a mop-up reply: fires the post-buy refresh event, opens the mop-up UI and hands it the
 * reply once shown, then sends a quick-pass event to the SDK.
 */
using Shark;
using LitJson;

namespace Shark
{
    public class GC_MopUpCopyScene_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_MopUpCopyScene_Ret vMsg = msg as GC_MopUpCopyScene_Ret;
            if (vMsg == null) return;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAfterBuyCopySceneCount);
            // The callback captures vMsg, so the init event still carries this reply when it fires
            // after the UI is ready.
            UIManager.ShowUI(
                    UIInfo.MopUpUI,
                    (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitAfterMopUpUI, vMsg);
                    });
            JsonData jd = ChanConnector.GetJsonData();
            jd["event_type"] = "EventStageQuickPass";
            jd["StageID"] = FB_CopySceneLimitProvider.Instance.GetDataById(vMsg.CopySceneId).SceneId + "";
            jd["PassNum"] = 0 + "";
            SdkEvent.Dot(jd);
        }
    }
}
