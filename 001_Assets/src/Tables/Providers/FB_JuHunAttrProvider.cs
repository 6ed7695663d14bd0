/*
 * All behaviour for FB_JuHunAttr comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_JuHunAttrProvider : FBProvider<FB_JuHunAttrProvider, FB_JuHunAttr>
	{
	}
}
