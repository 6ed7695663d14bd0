/*
 * Subclasses FBProvider with itself and FB_XingYuPaiHang as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYuPaiHangProvider : FBProvider<FB_XingYuPaiHangProvider, FB_XingYuPaiHang>
	{
	}
}
