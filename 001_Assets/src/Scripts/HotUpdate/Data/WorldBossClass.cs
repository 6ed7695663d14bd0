// WorldBossClass: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// A boss's class is FB_WorldBoss.Class / 100, the world-boss window's tab that lists it (WorldBossUILogic.WorldBossTabType:
// FreePerson 3, MoXiangYa 5, PiaoMiao 7); the classes without a tab of that name come after the tabs (World 1 is none of these).

namespace Shark
{
	public enum WorldBossClass
	{
		FreeBoss = 3,
		MoXiangYaBoss = 5,
		PiaoMiaoShengDian = 7,
		SMMY = 11,
		SMMZG = 12,
		TaiChuGuKuang = 13,
		TeQuanBoss = 14,
		VIPefBoss = 15,
		YiLuoBoss = 16,
	}
}
