/*
 * An empty subclass naming FBProvider for FB_RoleName, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_RoleNameProvider : FBProvider<FB_RoleNameProvider, FB_RoleName>
	{
	}
}
