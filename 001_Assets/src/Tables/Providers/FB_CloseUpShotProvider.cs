/*
 * FB_CloseUpShot store; RowType returns typeof(FB_CloseUpShot).
 */
namespace Shark
{
	public class FB_CloseUpShotProvider : FBProvider<FB_CloseUpShotProvider, FB_CloseUpShot>
	{
	}
}
