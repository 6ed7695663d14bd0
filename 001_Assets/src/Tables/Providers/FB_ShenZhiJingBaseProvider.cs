/*
 * All behaviour for FB_ShenZhiJingBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_ShenZhiJingBaseProvider : FBProvider<FB_ShenZhiJingBaseProvider, FB_ShenZhiJingBase>
	{
	}
}
