/*
 * All behaviour for FB_ShenShiBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_ShenShiBaseProvider : FBProvider<FB_ShenShiBaseProvider, FB_ShenShiBase>
	{
	}
}
