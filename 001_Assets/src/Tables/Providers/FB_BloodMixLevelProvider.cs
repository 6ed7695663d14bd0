/*
 * Stores FB_BloodMixLevel rows; duplicates stay in ListData, last wins by id.
 */
namespace Shark
{
	public class FB_BloodMixLevelProvider : FBProvider<FB_BloodMixLevelProvider, FB_BloodMixLevel>
	{
	}
}
