// DestinyType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum DestinyType
	{
		// FB_DestinyBase's class of the star chart (星辰命盘, DestinyManager's GetDestinyBaseList(2)): its list and its patches
		Galaxy = 2,
		Star = 2,
	}
}
