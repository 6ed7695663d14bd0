/*
 * Updates the attributes, start time and duration of client impact entries whose ImpactId matches
 * the message. Overlay count and logic id are left untouched, and no event fires.
 */
using Common;
using Games.ImpactModle;

namespace Shark
{
	public class GC_Buff_UpdateAttr_Handler
	{
		public static void Execute(object msg)
		{
			GC_Buff_UpdateAttr gC_Buff_UpdateAttr = msg as GC_Buff_UpdateAttr;
			if (gC_Buff_UpdateAttr == null)
			{
				return;
			}
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ClientImpactInfo.Count; i++)
			{
				if (GameManager.gameManager.PlayerDataPool.ClientImpactInfo[i].ImpactId == gC_Buff_UpdateAttr.ImpactId)
				{
					// The entry is read into a local, changed, and stored back at index i; the
					// loop does not break, so every matching entry is updated, not only the first.
					ClientImpactInfo value = GameManager.gameManager.PlayerDataPool.ClientImpactInfo[i];
					value.Attrs = gC_Buff_UpdateAttr.Attrs;
					value.StartTime = gC_Buff_UpdateAttr.StartTime;
					value.Duration = gC_Buff_UpdateAttr.Duration;
					GameManager.gameManager.PlayerDataPool.ClientImpactInfo[i] = value;
				}
			}
		}
	}
}
