// eExpCSUIType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eExpCSUIType
	{
		Encourage = 0,
		Potion = 1,
		ShouHua = 2,
		End = 3,
	}
}
