/*
 * All behaviour for FB_MissionRoundLevel comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MissionRoundLevelProvider : FBProvider<FB_MissionRoundLevelProvider, FB_MissionRoundLevel>
	{
	}
}
