/*
 * Subclasses FBProvider with itself and FB_YunGou as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_YunGouProvider : FBProvider<FB_YunGouProvider, FB_YunGou>
	{
	}
}
