/*
 * FB_ActivityBonus rows; AddRow casts each object to FB_ActivityBonus before storing.
 */
namespace Shark
{
	public class FB_ActivityBonusProvider : FBProvider<FB_ActivityBonusProvider, FB_ActivityBonus>
	{
	}
}
