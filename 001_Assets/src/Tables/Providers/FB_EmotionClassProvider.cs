/*
 * Holds FB_EmotionClass rows; lookups of missing ids return null.
 */
namespace Shark
{
	public class FB_EmotionClassProvider : FBProvider<FB_EmotionClassProvider, FB_EmotionClass>
	{
	}
}
