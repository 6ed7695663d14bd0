/*
 * Subclasses FBProvider with itself and FB_TheInherit as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TheInheritProvider : FBProvider<FB_TheInheritProvider, FB_TheInherit>
	{
	}
}
