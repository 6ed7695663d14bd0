/*
 * Keeps FB_GoldenBadgeLevelUp rows; RowType returns typeof(FB_GoldenBadgeLevelUp).
 */
namespace Shark
{
	public class FB_GoldenBadgeLevelUpProvider : FBProvider<FB_GoldenBadgeLevelUpProvider, FB_GoldenBadgeLevelUp>
	{
	}
}
