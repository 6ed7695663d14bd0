// ActivtiyOpenTimeType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivtiyOpenTimeType
	{
		ActivtiyOpenTimeType_DAY = 0,
		ActivtiyOpenTimeType_HH_MM = 1,
		ActivtiyOpenTimeType_SVR_WD_HH_MM = 2,
		ActivtiyOpenTimeType_WD_HH_MM = 3,
	}
}
