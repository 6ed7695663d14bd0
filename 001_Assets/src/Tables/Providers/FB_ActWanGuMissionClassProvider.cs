/*
 * FB_ActWanGuMissionClass rows, reached through the static Instance created once per provider.
 */
namespace Shark
{
	public class FB_ActWanGuMissionClassProvider : FBProvider<FB_ActWanGuMissionClassProvider, FB_ActWanGuMissionClass>
	{
	}
}
