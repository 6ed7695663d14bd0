/*
 * An empty subclass naming FBProvider for FB_MondayLuckDrawItem, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MondayLuckDrawItemProvider : FBProvider<FB_MondayLuckDrawItemProvider, FB_MondayLuckDrawItem>
	{
	}
}
