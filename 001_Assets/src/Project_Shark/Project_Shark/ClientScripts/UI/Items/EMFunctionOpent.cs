// EMFunctionOpent: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMFunctionOpent
	{
		DragonSoulUI = 0,
		FusionUI = 1,
		GreyUI = 2,
		MamyoditeUI = 3,
		RuneUI = 4,
		SevenStarUI = 5,
	}
}
