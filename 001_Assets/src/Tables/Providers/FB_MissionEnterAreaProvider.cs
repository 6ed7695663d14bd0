/*
 * An empty subclass naming FBProvider for FB_MissionEnterArea, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MissionEnterAreaProvider : FBProvider<FB_MissionEnterAreaProvider, FB_MissionEnterArea>
	{
	}
}
