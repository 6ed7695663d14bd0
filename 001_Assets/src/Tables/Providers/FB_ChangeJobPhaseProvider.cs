/*
 * FB_ChangeJobPhase table; RowType returns typeof(FB_ChangeJobPhase).
 */
namespace Shark
{
	public class FB_ChangeJobPhaseProvider : FBProvider<FB_ChangeJobPhaseProvider, FB_ChangeJobPhase>
	{
	}
}
