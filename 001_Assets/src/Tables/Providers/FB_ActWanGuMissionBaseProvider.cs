/*
 * Keeps FB_ActWanGuMissionBase rows; Clear empties both the id map and ListData.
 */
namespace Shark
{
	public class FB_ActWanGuMissionBaseProvider : FBProvider<FB_ActWanGuMissionBaseProvider, FB_ActWanGuMissionBase>
	{
	}
}
