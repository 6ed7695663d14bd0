// AllEnum: enums that callers name as Common.AllEnum.X (TreasurePlaceMissionItem: the activity to jump to).
// No value is fixed by the code: the members stand in order after an invalid 0.
namespace Common
{
	public static class AllEnum
	{
		public enum ACTIVITY
		{
			INVALID = 0,
			WELFARE_HALL = 1,
		}
	}
}
