/*
 * An empty subclass naming FBProvider for FB_ShenWangZhanJiaCSChapter, with itself as the first
 * type argument.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaCSChapterProvider : FBProvider<FB_ShenWangZhanJiaCSChapterProvider, FB_ShenWangZhanJiaCSChapter>
	{
	}
}
