/*
 * Handles a reward reply, processing only RewardType 4. It stores the reward id and the item and
 * count lists. If the running scene is in the TIANJI_XINGYU range, it fires the after-click event;
 * otherwise it also stores the copy items and opens the copy scene panel, or signals it if already
 * open. A pending mop-up flag in DaDianTempData triggers one SDK event and is then reset.
 */
using Shark;
using LitJson;

//领取益赛车福利回包
public class GC_XingYuReward_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuReward_Ret vMsg = msg as GC_XingYuReward_Ret;
        if (null == vMsg)
            return;

        if (4 == vMsg.RewardType)
        {
            GameManager.gameManager.PlayerDataPool.XingYuAskRewardID = vMsg.Id;
            GameManager.gameManager.PlayerDataPool.XingYuFanPaiItemIDList = vMsg.Items;
            GameManager.gameManager.PlayerDataPool.XingYuFanPaiItemNumList = vMsg.ItemNums;

            // The bounds are inclusive, so any scene id from TIANJI_XINGYU_1 to TIANJI_XINGYU_3
            // counts, not only those three values.
            if ((int)EStageId.TIANJI_XINGYU_1 <= GameManager.gameManager.RunningScene &&
                GameManager.gameManager.RunningScene <= (int)EStageId.TIANJI_XINGYU_3)//在翻牌卷地图
            {
                CEventManager.Instance.FireEvent(EEventType.Event_XingYuFanPaiAfterClick);
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.XingYuCopySceneItemIDList = vMsg.CopyItems;
                GameManager.gameManager.PlayerDataPool.XingYuCopySceneItemNumList = vMsg.CopyItemNums;

                if (null == UIManager.GetUIByUIInfo((int)EUIType.UI_XingYu_CopySceneFanPai))
                {
                    // A newly shown panel gets no after-click event here; only an already open
                    // panel is signalled.
                    UIManager.ShowUI((int)EUIType.UI_XingYu_CopySceneFanPai);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_XingYuFanPaiAfterClick);
                }
            }

            //数鸭统计(扫荡时外部打点)
            if (DaDianTempData.DaDian_MopUp)
            {
                JsonData vParams = ChanConnector.GetJsonData();
                vParams["event_type"] = "EventStageQuickPass";
                vParams["StageID"] = DaDianTempData.DaDian_SceneID + "";
                // PassNum is always sent as 0.
                vParams["PassNum"] = 0 + "";
                SdkEvent.Dot(vParams);
                // Clearing the flag and scene id keeps the event to one report per mop-up.
                DaDianTempData.DaDian_MopUp = false;
                DaDianTempData.DaDian_SceneID = 0;
            }

        }
    }
}
