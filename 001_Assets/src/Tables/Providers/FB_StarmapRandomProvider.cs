/*
 * Subclasses FBProvider with itself and FB_StarmapRandom as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarmapRandomProvider : FBProvider<FB_StarmapRandomProvider, FB_StarmapRandom>
	{
	}
}
