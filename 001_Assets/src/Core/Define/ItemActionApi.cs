// ItemActionApi: the kinds of item actions that bonus lists name (Games.Item.ItemActionApi.EItemActionType.LOOT,
// TheInheritMissionItem). No value is fixed by the code: the members stand in order after an invalid 0.
namespace Games.Item
{
	public static class ItemActionApi
	{
		public enum EItemActionType
		{
			INVALID = 0,
			LOOT = 1,
		}
	}
}
