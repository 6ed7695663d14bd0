/*
 * Holds FB_GuildPermission rows; GetDataById yields null when missing.
 */
namespace Shark
{
	public class FB_GuildPermissionProvider : FBProvider<FB_GuildPermissionProvider, FB_GuildPermission>
	{
	}
}
