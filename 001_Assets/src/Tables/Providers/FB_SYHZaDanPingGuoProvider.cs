/*
 * Closes FBProvider over this class and FB_SYHZaDanPingGuo; its body is empty.
 */
namespace Shark
{
	public class FB_SYHZaDanPingGuoProvider : FBProvider<FB_SYHZaDanPingGuoProvider, FB_SYHZaDanPingGuo>
	{
	}
}
