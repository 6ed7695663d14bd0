/*
 * FB_GuildBoss rows; GetData exposes the live id dictionary.
 */
namespace Shark
{
	public class FB_GuildBossProvider : FBProvider<FB_GuildBossProvider, FB_GuildBoss>
	{
	}
}
