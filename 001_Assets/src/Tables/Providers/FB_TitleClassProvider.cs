/*
 * Subclasses FBProvider with itself and FB_TitleClass as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TitleClassProvider : FBProvider<FB_TitleClassProvider, FB_TitleClass>
	{
	}
}
