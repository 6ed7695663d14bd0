/*
 * An empty subclass naming FBProvider for FB_SYHFestivalCarnivalMission, with itself as the first
 * type argument.
 */
namespace Shark
{
	public class FB_SYHFestivalCarnivalMissionProvider : FBProvider<FB_SYHFestivalCarnivalMissionProvider, FB_SYHFestivalCarnivalMission>
	{
	}
}
