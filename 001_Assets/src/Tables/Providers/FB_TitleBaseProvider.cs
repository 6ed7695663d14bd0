/*
 * Subclasses FBProvider with itself and FB_TitleBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TitleBaseProvider : FBProvider<FB_TitleBaseProvider, FB_TitleBase>
	{
	}
}
