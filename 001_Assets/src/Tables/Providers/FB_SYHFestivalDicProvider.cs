/*
 * Closes FBProvider over this class and FB_SYHFestivalDic; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SYHFestivalDicProvider : FBProvider<FB_SYHFestivalDicProvider, FB_SYHFestivalDic>
	{
	}
}
