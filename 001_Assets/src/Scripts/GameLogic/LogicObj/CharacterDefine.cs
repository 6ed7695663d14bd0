// CharacterDefine: static class of constants and nested types, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// REPUTATION_TYPE.REPUTATION_FRIENDLY added (next in order) for Reputation, which tells friends apart.

namespace Games.GlobeDefine
{
	public static class CharacterDefine
	{
		public enum CharacterAnimId
		{
			GatherHerbs = 0,
			Leisure = 1,
			Run = 2,
			Stand = 3,
		}

		public enum EffectId
		{
			CharacterShaow = 0,
		}

		public enum MenPai
		{
		}

		public enum REPUTATION_TYPE
		{
			REPUTATION_HOSTILE = 0,
			REPUTATION_NEUTRAL = 1,
			REPUTATION_FRIENDLY = 2,
		}
	}
}
