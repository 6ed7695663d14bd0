// BossWindowTable: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum BossWindowTable
	{
		CrossServerBoss = 0,
		GuildBoss = 1,
		HeroBoss = 2,
		IllusionBoss = 3,
		LostShipBoss = 4,
		NormalBoss = 5,
		ShenYuBoss = 6,
		SmallBoss = 7,
		VIPBoss = 8,
	}
}
