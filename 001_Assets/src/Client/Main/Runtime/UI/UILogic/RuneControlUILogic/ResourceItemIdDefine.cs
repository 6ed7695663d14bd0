// ResourceItemIdDefine: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ResourceItemIdDefine
	{
		RuneControlUILogicTitleId = UIInfo.RuneControlUILogic, // a window's title is read by its UI id
	}
}
