/*
 * An empty subclass naming FBProvider for FB_MaiDianStarSoulModel, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MaiDianStarSoulModelProvider : FBProvider<FB_MaiDianStarSoulModelProvider, FB_MaiDianStarSoulModel>
	{
	}
}
