/*
 * An empty subclass naming FBProvider for FB_MissionCollectItem, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MissionCollectItemProvider : FBProvider<FB_MissionCollectItemProvider, FB_MissionCollectItem>
	{
	}
}
