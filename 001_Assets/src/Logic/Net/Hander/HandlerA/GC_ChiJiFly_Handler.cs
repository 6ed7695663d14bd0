/*
 * Sets PlayerDataPool.IsCanFly from a GC_ChiJiFly message. When flying is enabled and the main
 * player exists, it also calls ChangeFlyModelClick on that player.
 */
using Games.LogicObj;

namespace Shark
{
	public class GC_ChiJiFly_Handler
	{
		public static void Execute(object msg)
		{
			GC_ChiJiFly gc_ChiJiFly = msg as GC_ChiJiFly;
			if (gc_ChiJiFly == null)
			{
				return;
			}
			if (gc_ChiJiFly.bFly)
			{
				GameManager.gameManager.PlayerDataPool.IsCanFly = true;
				Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
				if (mainPlayer != null)
				{
					mainPlayer.ChangeFlyModelClick();
					return;
				}
			}
			else
			{
				GameManager.gameManager.PlayerDataPool.IsCanFly = false;
			}
		}
	}
}
