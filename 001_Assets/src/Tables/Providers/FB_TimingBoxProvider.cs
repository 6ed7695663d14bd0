/*
 * Subclasses FBProvider with itself and FB_TimingBox as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TimingBoxProvider : FBProvider<FB_TimingBoxProvider, FB_TimingBox>
	{
	}
}
