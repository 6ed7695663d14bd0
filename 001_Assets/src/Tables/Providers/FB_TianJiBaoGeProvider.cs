/*
 * Subclasses FBProvider with itself and FB_TianJiBaoGe as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TianJiBaoGeProvider : FBProvider<FB_TianJiBaoGeProvider, FB_TianJiBaoGe>
	{
	}
}
