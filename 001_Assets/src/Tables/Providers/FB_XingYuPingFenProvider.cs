/*
 * Subclasses FBProvider with itself and FB_XingYuPingFen as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYuPingFenProvider : FBProvider<FB_XingYuPingFenProvider, FB_XingYuPingFen>
	{
	}
}
