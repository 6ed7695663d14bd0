/*
 * An empty subclass naming FBProvider for FB_SceneGroupPoint, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SceneGroupPointProvider : FBProvider<FB_SceneGroupPointProvider, FB_SceneGroupPoint>
	{
	}
}
