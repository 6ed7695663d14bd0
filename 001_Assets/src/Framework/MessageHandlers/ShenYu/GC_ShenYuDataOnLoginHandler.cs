/*
 * Fills ShenYuData at login with the current points, the last-week points and the claimed reward
 * list. The list is cleared first, so it holds only the server's entries instead of having them
 * appended as duplicates. No events fire.
 */
namespace Shark
{
    public class GC_ShenYuDataOnLoginHandler
    {

        public static void Execute(object msg)
        {
            GC_ShenYuDataOnLogin gcmsg = msg as GC_ShenYuDataOnLogin;
            if (gcmsg == null)
            {
                return;
            }
            ShenYuData shenyuData = GameManager.gameManager.PlayerDataPool.ShenYuData;
            shenyuData.ShenYuPoint = gcmsg.ShenYuPoint;
            shenyuData.LastWeekPoint = gcmsg.LastWeekPoint;
            shenyuData.ShenYuRewardList.Clear();
            shenyuData.ShenYuRewardList.AddRange(gcmsg.ShenYuFengHaoReward);
        }

    }
}
