// EItemQualityCompenent: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum EItemQualityCompenent
{
	EICC_Advance = 0,
	EICC_Background = 1,
	EICC_BIND = 2,
	EICC_COLOR = 3,
	EICC_EFFECT = 4,
	EICC_ExtraTxt = 5,
	EICC_Level = 6,
	EICC_Lock = 7,
	EICC_NAME = 8,
	EICC_UNEQUIPABLE = 9,
}
