/*
 * FB_GuildBase table in this provider's single static Instance.
 */
namespace Shark
{
	public class FB_GuildBaseProvider : FBProvider<FB_GuildBaseProvider, FB_GuildBase>
	{
	}
}
