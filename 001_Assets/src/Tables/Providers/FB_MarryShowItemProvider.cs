/*
 * An empty subclass naming FBProvider for FB_MarryShowItem, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MarryShowItemProvider : FBProvider<FB_MarryShowItemProvider, FB_MarryShowItem>
	{
	}
}
