// EClientYunGouFlag: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: GC_YunGou_Ret_Handler answers OptType 2 with the last draw, 3 with a buy, 5 with a buy-super.

namespace Shark
{
	public enum EClientYunGouFlag
	{
		CLIENT_YUNGOU_OPT_BUYCOUNT = 3,
		CLIENT_YUNGOU_OPT_BUYSUPERCOUNT = 5,
		CLIENT_YUNGOU_OPT_GETLAST = 2,
	}
}
