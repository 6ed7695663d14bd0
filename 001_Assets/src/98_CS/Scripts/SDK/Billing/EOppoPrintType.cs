// EOppoPrintType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EOppoPrintType
	{
		EPT_StartEnter = 0,
		EPT_Visit = 1,
		GameStart = 2,
	}
}
