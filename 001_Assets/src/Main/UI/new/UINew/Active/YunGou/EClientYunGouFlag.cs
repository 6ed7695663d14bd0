// EClientYunGouFlag: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EClientYunGouFlag
	{
		CLIENT_YUNGOU_OPT_BUYCOUNT = 0,
		CLIENT_YUNGOU_OPT_BUYSUPERCOUNT = 1,
		CLIENT_YUNGOU_OPT_GETLAST = 2,
	}
}
