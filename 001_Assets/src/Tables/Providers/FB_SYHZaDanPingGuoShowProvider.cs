/*
 * An empty subclass naming FBProvider for FB_SYHZaDanPingGuoShow, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHZaDanPingGuoShowProvider : FBProvider<FB_SYHZaDanPingGuoShowProvider, FB_SYHZaDanPingGuoShow>
	{
	}
}
