/*
 * Subclasses FBProvider with itself and FB_XueShiBaoKu as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XueShiBaoKuProvider : FBProvider<FB_XueShiBaoKuProvider, FB_XueShiBaoKu>
	{
	}
}
