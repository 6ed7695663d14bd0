/*
 * Closes FBProvider over this class and FB_MissionSceneEffect; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MissionSceneEffectProvider : FBProvider<FB_MissionSceneEffectProvider, FB_MissionSceneEffect>
	{
	}
}
