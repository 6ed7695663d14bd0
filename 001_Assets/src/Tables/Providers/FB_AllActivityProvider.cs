/*
 * Holds FB_AllActivity rows; repeating id 5 leaves two list entries, one lookup.
 */
namespace Shark
{
	public class FB_AllActivityProvider : FBProvider<FB_AllActivityProvider, FB_AllActivity>
	{
	}
}
