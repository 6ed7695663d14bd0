/*
 * Applies an updated avatar unit to the avatar data and raises Event_UpdateFittingView. It then
 * rechecks all up-and-red-point data, so the recheck sees the new unit.
 */
using Common;

namespace Shark
{
	public class GC_UpdateAvatarUnitHandler
	{
		public static void Execute(object msg)
		{
			GC_UpdateAvatarUnit tGC_UpdateAvatarUnit = msg as GC_UpdateAvatarUnit;
			if (tGC_UpdateAvatarUnit == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.AvatarData.UpdateAvatarUnit(tGC_UpdateAvatarUnit.AvatarUnit);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateFittingView);
			GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
		}
	}
}
