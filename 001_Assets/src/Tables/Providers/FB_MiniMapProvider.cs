/*
 * An empty subclass naming FBProvider for FB_MiniMap, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_MiniMapProvider : FBProvider<FB_MiniMapProvider, FB_MiniMap>
	{
	}
}
