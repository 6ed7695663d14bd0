/*
 * Subclasses FBProvider with itself and FB_StoryAnimation as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StoryAnimationProvider : FBProvider<FB_StoryAnimationProvider, FB_StoryAnimation>
	{
	}
}
