/*
 * Stores NowQuanId, NextQuanId and ServerTime from a GC_UpdateChiJiSuoQuan message into
 * PlayerDataPool, then calls ShowChiJiSceneEffect and fires Event_UpdateChijiSuoQuan. The values
 * are stored first, so both of these read the new ones.
 */
namespace Shark
{
	public class GC_UpdateChiJiSuoQuan_Handler
	{
		public static void Execute(object msg)
		{
			GC_UpdateChiJiSuoQuan gc_UpdateChiJiSuoQuan = msg as GC_UpdateChiJiSuoQuan;
			if (gc_UpdateChiJiSuoQuan == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId = gc_UpdateChiJiSuoQuan.NowQuanId;
			GameManager.gameManager.PlayerDataPool.ChiJiNextQuanId = gc_UpdateChiJiSuoQuan.NextQuanId;
			GameManager.gameManager.PlayerDataPool.ChiJiQuanTime = gc_UpdateChiJiSuoQuan.ServerTime;
			GameManager.gameManager.ShowChiJiSceneEffect();
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateChijiSuoQuan, null);
		}
	}
}
