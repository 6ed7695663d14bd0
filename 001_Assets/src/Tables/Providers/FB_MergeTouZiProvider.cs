/*
 * An empty subclass naming FBProvider for FB_MergeTouZi, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_MergeTouZiProvider : FBProvider<FB_MergeTouZiProvider, FB_MergeTouZi>
	{
	}
}
