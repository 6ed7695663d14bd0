// EUIAnimationType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EUIAnimationType
	{
		PopBottom = 0,
		UI_ANIMATION_FADEIN_SCALEIN1 = 1,
	}
}
