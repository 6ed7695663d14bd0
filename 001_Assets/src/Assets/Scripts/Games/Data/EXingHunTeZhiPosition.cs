// EXingHunTeZhiPosition: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EXingHunTeZhiPosition
	{
		EXingHunTeZhiPosition_B = 0,
		EXingHunTeZhiPosition_L = 1,
		EXingHunTeZhiPosition_M = 2,
		EXingHunTeZhiPosition_R = 3,
	}
}
