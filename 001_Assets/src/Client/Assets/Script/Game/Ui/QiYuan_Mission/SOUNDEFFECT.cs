// SOUNDEFFECT: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SOUNDEFFECT
	{
		PUBLIC_SFX_215 = 0,
		PUBLIC_SFX_216 = 1,
	}
}
