/*
 * All behaviour for FB_ShengLingBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_ShengLingBaseProvider : FBProvider<FB_ShengLingBaseProvider, FB_ShengLingBase>
	{
	}
}
