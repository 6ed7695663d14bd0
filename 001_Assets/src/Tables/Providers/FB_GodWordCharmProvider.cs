/*
 * FB_GodWordCharm rows held by one static Instance.
 */
namespace Shark
{
	public class FB_GodWordCharmProvider : FBProvider<FB_GodWordCharmProvider, FB_GodWordCharm>
	{
	}
}
