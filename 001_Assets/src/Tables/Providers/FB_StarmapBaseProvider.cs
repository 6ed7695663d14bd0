/*
 * Subclasses FBProvider with itself and FB_StarmapBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarmapBaseProvider : FBProvider<FB_StarmapBaseProvider, FB_StarmapBase>
	{
	}
}
