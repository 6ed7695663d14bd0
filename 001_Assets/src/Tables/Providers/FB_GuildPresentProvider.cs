/*
 * FB_GuildPresent table; a repeated id keeps the newer row by id.
 */
namespace Shark
{
	public class FB_GuildPresentProvider : FBProvider<FB_GuildPresentProvider, FB_GuildPresent>
	{
	}
}
