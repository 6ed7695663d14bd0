/*
 * Subclasses FBProvider with itself and FB_StoryPlayerEffect as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StoryPlayerEffectProvider : FBProvider<FB_StoryPlayerEffectProvider, FB_StoryPlayerEffect>
	{
	}
}
