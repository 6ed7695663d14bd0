// EJuLingCsType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EJuLingCsType
	{
		Att = 0,
		ATTACK = 1,
		Def = 2,
		DEFINE = 3,
		JLC_Attack = 4,
		JLC_Defence = 5,
		JUGNLINNGCS_JINGSHI = 6,
		JUGNLINNGCS_JUESHI = 7,
		JuHun = 8,
		JuzZui = 9,
	}
}
