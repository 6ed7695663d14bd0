/*
 * FB_EmotionBase table held in its own static Instance.
 */
namespace Shark
{
	public class FB_EmotionBaseProvider : FBProvider<FB_EmotionBaseProvider, FB_EmotionBase>
	{
	}
}
