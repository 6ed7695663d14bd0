/*
 * All behaviour for FB_JieYuanBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_JieYuanBaseProvider : FBProvider<FB_JieYuanBaseProvider, FB_JieYuanBase>
	{
	}
}
