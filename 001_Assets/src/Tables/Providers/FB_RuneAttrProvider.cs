/*
 * All behaviour for FB_RuneAttr comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_RuneAttrProvider : FBProvider<FB_RuneAttrProvider, FB_RuneAttr>
	{
	}
}
