/*
 * Subclasses FBProvider with itself and FB_XianYuZhiYiChapterBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XianYuZhiYiChapterBaseProvider : FBProvider<FB_XianYuZhiYiChapterBaseProvider, FB_XianYuZhiYiChapterBase>
	{
	}
}
