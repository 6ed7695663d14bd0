// SOUND_ENUM: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SOUND_ENUM
	{
		INHERIT = 0,
		INHERIT_PAN = 1,
		SKILLCLOSE = 2,
	}
}
