/*
 * Copies HunLiId, both XinRen values and MaxNum from a GC_HunLiInfo into PlayerDataPool, then
 * raises Event_UpdateActivityMenu once all four are set.
 */
namespace Shark
{
	public class GC_HunLiInfoHandler
	{
		public static void Execute(object msg)
		{
			GC_HunLiInfo vMsg = msg as GC_HunLiInfo;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.HunLiId = vMsg.HunLiId;
			GameManager.gameManager.PlayerDataPool.XinRen_1 = vMsg.XinRen_1;
			GameManager.gameManager.PlayerDataPool.XinRen_2 = vMsg.XinRen_2;
			GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum = vMsg.MaxNum;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
        }
	}
}
