// NPCType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest). The capital's king statue
// (NPCType_KingOfCapital, an NPC with king data) is the NPC that the worship window 298 takes as NPCTYPE_KING and the
// bullet window 300 finds as KingDisplayReviver: the three are one type.

namespace Shark
{
	public enum NPCType
	{
		KingDisplayReviver = 4,
		Normal = 1,
		NpcBlockSky = 2,
		NPCTYPE_KING = 4,
		NPCType_KingOfCapital = 4,
	}
}
