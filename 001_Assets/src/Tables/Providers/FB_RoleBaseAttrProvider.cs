/*
 * Closes FBProvider over this class and FB_RoleBaseAttr; its body is empty.
 */
namespace Shark
{
	public class FB_RoleBaseAttrProvider : FBProvider<FB_RoleBaseAttrProvider, FB_RoleBaseAttr>
	{
	}
}
