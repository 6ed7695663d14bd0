// NPCType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum NPCType
	{
		KingDisplayReviver = 0,
		Normal = 1,
		NpcBlockSky = 2,
		NPCTYPE_KING = 3,
		NPCType_KingOfCapital = 4,
	}
}
