/*
 * Holds FB_FuLiDaTing rows; ListData keeps the order rows were added.
 */
namespace Shark
{
	public class FB_FuLiDaTingProvider : FBProvider<FB_FuLiDaTingProvider, FB_FuLiDaTing>
	{
	}
}
