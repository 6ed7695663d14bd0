// EffectLogicType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EffectLogicType
	{
		EFFECTLOGICTYPE_AVATAR_LEVEL_UP = 0,
		EFFECTLOGICTYPE_AVATAR_LEVEL_UP_MULTIPLE = 1,
		EL_NORMAL = 2,
	}
}
