/*
 * Deletes the avatar unit with the given AvatarId from the player's avatar data, then raises
 * Event_UpdateFittingView so fitting views refresh.
 */
using Common;

namespace Shark
{
	public class GC_DelAvatarUnitHandler
	{
		public static void Execute(object msg)
		{
			GC_DelAvatarUnit tGC_DelAvatarUnit = msg as GC_DelAvatarUnit;
			if (tGC_DelAvatarUnit == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.AvatarData.DelAvatarUnit(tGC_DelAvatarUnit.AvatarId);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateFittingView);
		}
	}
}
