/*
 * All behaviour for FB_PhotoEffect comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_PhotoEffectProvider : FBProvider<FB_PhotoEffectProvider, FB_PhotoEffect>
	{
	}
}
