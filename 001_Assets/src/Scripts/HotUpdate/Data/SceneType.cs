// SceneType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SceneType
	{
		Battle = 0,
		TYPE_COPYSCENE = 1,
	}
}
