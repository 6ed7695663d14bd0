/*
 * An empty subclass naming FBProvider for FB_MissionGuide, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_MissionGuideProvider : FBProvider<FB_MissionGuideProvider, FB_MissionGuide>
	{
	}
}
