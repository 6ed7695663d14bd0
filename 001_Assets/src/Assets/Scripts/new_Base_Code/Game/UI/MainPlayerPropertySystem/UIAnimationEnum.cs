// UIAnimationEnum: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class UIAnimationEnum
	{
		public const int PopUpFromUp = 0;
		public const int ShowScaleCtrl = 1;
	}
}
