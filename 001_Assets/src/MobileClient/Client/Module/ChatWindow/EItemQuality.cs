// EItemQuality: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EItemQuality
	{
		Default = 0,
		Commone = 1,
		EIQ_Blue = 2,
		EIQ_Cai = 3,
		EIQ_Green = 4,
		EIQ_Orange = 5,
		EIQ_Pork = 6,
		EIQ_Purple = 7,
		EIQ_Red = 8,
		EIQ_White = 9,
		EIQ_Yellow = 10,
		Epic = 11,
		Fine = 12,
		Precious = 13,
		Rare = 14,
		Legend = 15,
	}
}
