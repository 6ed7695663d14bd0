/*
 * Holds FB_GuildBlessBase rows; long ids narrow to int for lookup.
 */
namespace Shark
{
	public class FB_GuildBlessBaseProvider : FBProvider<FB_GuildBlessBaseProvider, FB_GuildBlessBase>
	{
	}
}
