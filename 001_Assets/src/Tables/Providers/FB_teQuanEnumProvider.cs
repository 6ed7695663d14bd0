/*
 * Subclasses FBProvider with itself and FB_teQuanEnum as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_teQuanEnumProvider : FBProvider<FB_teQuanEnumProvider, FB_teQuanEnum>
	{
	}
}
