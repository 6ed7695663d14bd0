/*
 * Holds FB_ChapterCardLevelUp rows by id and in add order.
 */
namespace Shark
{
	public class FB_ChapterCardLevelUpProvider : FBProvider<FB_ChapterCardLevelUpProvider, FB_ChapterCardLevelUp>
	{
	}
}
