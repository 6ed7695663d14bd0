/*
 * FB_GuildFormationTypeNew rows; AddRow casts to FB_GuildFormationTypeNew.
 */
namespace Shark
{
	public class FB_GuildFormationTypeNewProvider : FBProvider<FB_GuildFormationTypeNewProvider, FB_GuildFormationTypeNew>
	{
	}
}
