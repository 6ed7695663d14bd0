// TipsPreviewType: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum TipsPreviewType
	{
		Fit = 0,
		FitWeapon = 1,
		Hair = 2,
		Pet = 3,
		ShenWangDianHero = 4,
		ShouHu = 5,
		StarSoul = 6,
		Title = 7,
		Wing = 8,
	}
}
