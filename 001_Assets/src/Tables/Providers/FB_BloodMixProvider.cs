/*
 * FB_BloodMix rows; RowType returns typeof(FB_BloodMix).
 */
namespace Shark
{
	public class FB_BloodMixProvider : FBProvider<FB_BloodMixProvider, FB_BloodMix>
	{
	}
}
