// StringID: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest); STRID_JUNLIN_1 (TipJulingEnter: a challenge
// inside the tower) is FB_StrDictionary 9870701.

namespace Shark
{
	public enum StringID
	{
		STRID_COPYSCENE_LEVEL_NO_ENOUGH = 0,
		STRID_COPYSCENE_LOCK = 1,
		STRID_JUNLIN_0 = 2,
		STRID_JUNLIN_1 = 9870701,
		STRID_LEVEL_LIMIT = 4,
	}
}
