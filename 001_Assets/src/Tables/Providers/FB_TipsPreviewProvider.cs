/*
 * Subclasses FBProvider with itself and FB_TipsPreview as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TipsPreviewProvider : FBProvider<FB_TipsPreviewProvider, FB_TipsPreview>
	{
	}
}
