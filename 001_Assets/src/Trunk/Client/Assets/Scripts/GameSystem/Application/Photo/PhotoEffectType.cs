// PhotoEffectType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum PhotoEffectType
	{
		Invalid_Type = 0,
		BianKuang_Type = 1,
		LvJing_Type = 2,
		TeXiao_Type = 3,
		WenZi_Type = 4,
	}
}
