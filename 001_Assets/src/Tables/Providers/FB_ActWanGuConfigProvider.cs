/*
 * FB_ActWanGuConfig table; RowType reports typeof(FB_ActWanGuConfig) to the generic loader.
 */
namespace Shark
{
	public class FB_ActWanGuConfigProvider : FBProvider<FB_ActWanGuConfigProvider, FB_ActWanGuConfig>
	{
	}
}
