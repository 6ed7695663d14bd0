/*
 * An empty subclass naming FBProvider for FB_StarSoulLevel, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_StarSoulLevelProvider : FBProvider<FB_StarSoulLevelProvider, FB_StarSoulLevel>
	{
	}
}
