/*
 * Holds FB_GroupPoint rows by id and in insertion order.
 */
namespace Shark
{
	public class FB_GroupPointProvider : FBProvider<FB_GroupPointProvider, FB_GroupPoint>
	{
	}
}
