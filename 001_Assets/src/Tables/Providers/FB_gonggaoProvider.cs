/*
 * Subclasses FBProvider with itself and FB_gonggao as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_gonggaoProvider : FBProvider<FB_gonggaoProvider, FB_gonggao>
	{
	}
}
