/*
 * Applies a full GC_ShenYuDataRet to the shared ShenYuData: points, reward list, camp, last-week
 * result and the three camp scores. It then rebuilds vCampList from the point and flag counts of
 * each camp. The panel update event carries the message itself, and a global red-point check runs
 * after every field is written.
 */
namespace Shark
{
    public class GC_ShenYuDataRetHandler
    {

        public static void Execute(object msg)
        {
            GC_ShenYuDataRet gcmsg = msg as GC_ShenYuDataRet;
            if (gcmsg == null)
            {
                return;
            }
            ShenYuData shenyuData = GameManager.gameManager.PlayerDataPool.ShenYuData;
            shenyuData.ShenYuPoint = gcmsg.ShenYuPoint;
            // Clear followed by AddRange replaces the reward list rather than merging into it.
            shenyuData.ShenYuRewardList.Clear();
            shenyuData.ShenYuRewardList.AddRange(gcmsg.ShenYuFengHaoReward);
            shenyuData.Camp = gcmsg.Camp;
            shenyuData.LastWeekPoint = gcmsg.LastWeekPoint;
            shenyuData.LastWeekResult = gcmsg.LastWeekResult;
            shenyuData.RedPoint = gcmsg.RedPoint;
            shenyuData.BluePoint = gcmsg.BluePoint;
            shenyuData.YellowPoint = gcmsg.YellowPoint;

            // vCampList is rebuilt from scratch, so it ends with exactly three entries: red, blue
            // and yellow, with Index 1, 2 and 3 in that order.
            GameManager.gameManager.PlayerDataPool.ShenYuData.vCampList.Clear();
            CampData redCamp = new CampData { point = gcmsg.RedPoint,flagCount = gcmsg.RedFlagCount,Index = 1};
            CampData blueCamp = new CampData { point = gcmsg.BluePoint, flagCount = gcmsg.BlueFlagCount, Index = 2 };
            CampData yellowCamp = new CampData { point = gcmsg.YellowPoint, flagCount = gcmsg.YellowFlagCount, Index = 3 };
            GameManager.gameManager.PlayerDataPool.ShenYuData.vCampList.Add(redCamp);
            GameManager.gameManager.PlayerDataPool.ShenYuData.vCampList.Add(blueCamp);
            GameManager.gameManager.PlayerDataPool.ShenYuData.vCampList.Add(yellowCamp);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuPanel, gcmsg);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }

    }
}
