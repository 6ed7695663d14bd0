/*
 * Closes FBProvider over this class and FB_StarAttribute; its body is empty.
 */
namespace Shark
{
	public class FB_StarAttributeProvider : FBProvider<FB_StarAttributeProvider, FB_StarAttribute>
	{
	}
}
