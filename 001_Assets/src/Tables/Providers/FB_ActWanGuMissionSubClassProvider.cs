/*
 * Holds FB_ActWanGuMissionSubClass rows; the long GetDataById overload casts to int first.
 */
namespace Shark
{
	public class FB_ActWanGuMissionSubClassProvider : FBProvider<FB_ActWanGuMissionSubClassProvider, FB_ActWanGuMissionSubClass>
	{
	}
}
