// EStarSoulJingLei: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EStarSoulJingLei
	{
		Jing_lei_N = 0,
		Jing_lei_R = 1,
		Jing_lei_SR = 2,
		Jing_lei_SSR = 3,
		Jing_lei_UR = 4,
		Jing_lei_URPlus = 5,
	}
}
