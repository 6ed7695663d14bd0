// ESoundEffectsEnum: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESoundEffectsEnum
	{
		Sound_Button = 0,
		Sound_Button2 = 1,
		Sound_Close = 2,
	}
}
