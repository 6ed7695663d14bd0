/*
 * Subclasses FBProvider with itself and FB_StrengthenSubClass as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StrengthenSubClassProvider : FBProvider<FB_StrengthenSubClassProvider, FB_StrengthenSubClass>
	{
	}
}
