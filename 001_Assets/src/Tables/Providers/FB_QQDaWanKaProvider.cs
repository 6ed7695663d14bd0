/*
 * All behaviour for FB_QQDaWanKa comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_QQDaWanKaProvider : FBProvider<FB_QQDaWanKaProvider, FB_QQDaWanKa>
	{
	}
}
