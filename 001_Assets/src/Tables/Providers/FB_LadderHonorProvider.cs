/*
 * All behaviour for FB_LadderHonor comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_LadderHonorProvider : FBProvider<FB_LadderHonorProvider, FB_LadderHonor>
	{
	}
}
