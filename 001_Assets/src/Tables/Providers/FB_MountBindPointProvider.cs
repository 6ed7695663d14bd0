/*
 * An empty subclass naming FBProvider for FB_MountBindPoint, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MountBindPointProvider : FBProvider<FB_MountBindPointProvider, FB_MountBindPoint>
	{
	}
}
