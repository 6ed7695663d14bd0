/*
 * Subclasses FBProvider with itself and FB_XingYunGuideEvent as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYunGuideEventProvider : FBProvider<FB_XingYunGuideEventProvider, FB_XingYunGuideEvent>
	{
	}
}
