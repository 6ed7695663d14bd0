/*
 * All behaviour for FB_JieYuanSuitInfo comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_JieYuanSuitInfoProvider : FBProvider<FB_JieYuanSuitInfoProvider, FB_JieYuanSuitInfo>
	{
	}
}
