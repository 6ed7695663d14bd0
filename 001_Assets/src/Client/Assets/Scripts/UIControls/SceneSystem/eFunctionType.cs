// eFunctionType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eFunctionType
	{
		eFunctionType_CapitalOfChiefWar = 0,
		eFunctionType_DailyActivities = 1,
		eFunctionType_FactionAntWar = 2,
		eFunctionType_GrabBossPoint = 3,
		eFunctionType_WorldBoss = 4,
	}
}
