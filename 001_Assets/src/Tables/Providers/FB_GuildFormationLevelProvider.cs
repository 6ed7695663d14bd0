/*
 * Keeps FB_GuildFormationLevel rows; ListData keeps AddRow order.
 */
namespace Shark
{
	public class FB_GuildFormationLevelProvider : FBProvider<FB_GuildFormationLevelProvider, FB_GuildFormationLevel>
	{
	}
}
