// TabIndex: static class of constants, written from its uses in 1 file of the tree.
// UI_TIP_BENYUAN: the BenYuan item tip that GC_BenYuan_Handler and TipsBtnItem close as 368.

namespace Shark
{
	public static class TabIndex
	{
		public const int UI_TIP_BENYUAN = 368;
	}
}
