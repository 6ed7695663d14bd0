// WorldBossClass: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum WorldBossClass
	{
		FreeBoss = 0,
		MoXiangYaBoss = 1,
		PiaoMiaoShengDian = 2,
		SMMY = 3,
		SMMZG = 4,
		TaiChuGuKuang = 5,
		TeQuanBoss = 6,
		VIPefBoss = 7,
		YiLuoBoss = 8,
	}
}
