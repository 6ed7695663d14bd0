// GameText: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum GameText
	{
		Photo_Tips_1 = 0,
		Photo_Tips_2 = 1,
		Photo_Tips_3 = 2,
		Photo_Tips_4 = 3,
		Photo_Tips_5 = 4,
	}
}
