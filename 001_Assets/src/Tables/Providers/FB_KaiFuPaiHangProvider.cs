/*
 * All behaviour for FB_KaiFuPaiHang comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_KaiFuPaiHangProvider : FBProvider<FB_KaiFuPaiHangProvider, FB_KaiFuPaiHang>
	{
	}
}
