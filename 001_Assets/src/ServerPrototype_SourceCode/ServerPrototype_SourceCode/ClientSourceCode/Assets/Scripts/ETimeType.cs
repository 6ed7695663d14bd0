// ETimeType: enum, written from its uses in 10 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETimeType
	{
		EAlways = 0,
		EEveryDay = 1,
		EEveryWeek = 2,
		EFixedTime = 3,
		Entry_Time = 4,
		ESelfTime = 5,
		EServerOpenThreeDay = 6,
		EWeek = 7,
		Year_To_Minute_Can_Enter_Period = 8,
	}
}
