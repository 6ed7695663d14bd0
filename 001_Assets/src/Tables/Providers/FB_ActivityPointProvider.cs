/*
 * FB_ActivityPoint table; Instance is this provider's single shared object.
 */
namespace Shark
{
	public class FB_ActivityPointProvider : FBProvider<FB_ActivityPointProvider, FB_ActivityPoint>
	{
	}
}
