/*
 * FB_ChapterCardBase rows; the empty class meets the base's new() constraint.
 */
namespace Shark
{
	public class FB_ChapterCardBaseProvider : FBProvider<FB_ChapterCardBaseProvider, FB_ChapterCardBase>
	{
	}
}
