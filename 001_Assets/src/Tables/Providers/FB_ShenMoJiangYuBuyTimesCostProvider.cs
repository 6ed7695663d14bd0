/*
 * All behaviour for FB_ShenMoJiangYuBuyTimesCost comes from FBProvider; this class declares
 * nothing extra.
 */
namespace Shark
{
	public class FB_ShenMoJiangYuBuyTimesCostProvider : FBProvider<FB_ShenMoJiangYuBuyTimesCostProvider, FB_ShenMoJiangYuBuyTimesCost>
	{
	}
}
