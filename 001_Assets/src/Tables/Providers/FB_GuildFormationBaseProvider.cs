/*
 * FB_GuildFormationBase store; the empty class meets the new() constraint.
 */
namespace Shark
{
	public class FB_GuildFormationBaseProvider : FBProvider<FB_GuildFormationBaseProvider, FB_GuildFormationBase>
	{
	}
}
