/*
 * Holds FB_CollectActivity rows; repeated id keeps the last row by id.
 */
namespace Shark
{
	public class FB_CollectActivityProvider : FBProvider<FB_CollectActivityProvider, FB_CollectActivity>
	{
	}
}
