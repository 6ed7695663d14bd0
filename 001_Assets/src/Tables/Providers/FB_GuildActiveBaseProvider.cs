/*
 * Keeps FB_GuildActiveBase rows; unknown ids return null.
 */
namespace Shark
{
	public class FB_GuildActiveBaseProvider : FBProvider<FB_GuildActiveBaseProvider, FB_GuildActiveBase>
	{
	}
}
