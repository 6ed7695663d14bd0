/*
 * Closes FBProvider over this class and FB_KaiFuPaiHangType; its body is empty.
 */
namespace Shark
{
	public class FB_KaiFuPaiHangTypeProvider : FBProvider<FB_KaiFuPaiHangTypeProvider, FB_KaiFuPaiHangType>
	{
	}
}
