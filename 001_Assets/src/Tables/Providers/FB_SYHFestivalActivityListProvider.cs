/*
 * Closes FBProvider over this class and FB_SYHFestivalActivityList; its body is empty.
 */
namespace Shark
{
	public class FB_SYHFestivalActivityListProvider : FBProvider<FB_SYHFestivalActivityListProvider, FB_SYHFestivalActivityList>
	{
	}
}
