// Function_Open_Display: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum Function_Open_Display
	{
		Function_Open_HUIJI = 0,
		Function_Open_NEW_WARDROBE = 1,
		Function_Open_SEVEN = 2,
	}
}
