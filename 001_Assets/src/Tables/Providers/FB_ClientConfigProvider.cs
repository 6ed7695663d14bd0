/*
 * FB_ClientConfig rows shared through the one static Instance.
 */
namespace Shark
{
	public class FB_ClientConfigProvider : FBProvider<FB_ClientConfigProvider, FB_ClientConfig>
	{
	}
}
