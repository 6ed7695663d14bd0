// ESceneClassType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESceneClassType
	{
		ESCENECLASS_COUPLE = 0,
		SCT_Copy = 1,
	}
}
