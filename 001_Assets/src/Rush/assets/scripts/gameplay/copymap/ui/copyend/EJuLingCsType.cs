// EJuLingCsType: enum, written from its uses in 5 files of the tree.
// JuHun 1 and JuzZui 2 are JuLingCopySceneEnterPanel's pages (tpId 1, 2); Att 1 and Def 2 the tower's floor id / 100000 (TipJulingEnter,
// JuLingCSitem: 1 attack, 2 defence). The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum EJuLingCsType
	{
		Att = 1,
		ATTACK = 1,
		Def = 2,
		DEFINE = 3,
		JLC_Attack = 4,
		JLC_Defence = 5,
		JUGNLINNGCS_JINGSHI = 6,
		JUGNLINNGCS_JUESHI = 7,
		JuHun = 1,
		JuzZui = 2,
	}
}
