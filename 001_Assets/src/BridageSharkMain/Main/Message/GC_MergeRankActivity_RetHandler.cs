/*
 * Passes the whole consumption-rank reply to MergeConsumeRankData, then fires the rank update and
 * the red-point check so listeners see the new data.
 */
using Shark;

/// <summary>
/// 消费排行数据
/// </summary>
public class GC_MergeRankActivity_RetHandler
{
    public static void Execute(object msg)
    {
        GC_MergeRankActivity_Ret vMsg = msg as GC_MergeRankActivity_Ret;

        if (null == vMsg)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.MergeConsumeRankData.UpdateMergeConsumeRankData(vMsg);

        CEventManager.Instance.FireEvent(EEventType.Event_MergeConsumeRankUpdate);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }
}
