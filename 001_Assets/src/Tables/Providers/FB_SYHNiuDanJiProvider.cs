/*
 * All behaviour for FB_SYHNiuDanJi comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SYHNiuDanJiProvider : FBProvider<FB_SYHNiuDanJiProvider, FB_SYHNiuDanJi>
	{
	}
}
