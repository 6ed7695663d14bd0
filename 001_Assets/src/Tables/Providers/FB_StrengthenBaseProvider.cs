/*
 * Subclasses FBProvider with itself and FB_StrengthenBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StrengthenBaseProvider : FBProvider<FB_StrengthenBaseProvider, FB_StrengthenBase>
	{
	}
}
