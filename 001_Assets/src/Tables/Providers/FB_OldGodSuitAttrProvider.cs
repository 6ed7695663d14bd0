/*
 * Closes FBProvider over this class and FB_OldGodSuitAttr; its body is empty.
 */
namespace Shark
{
	public class FB_OldGodSuitAttrProvider : FBProvider<FB_OldGodSuitAttrProvider, FB_OldGodSuitAttr>
	{
	}
}
