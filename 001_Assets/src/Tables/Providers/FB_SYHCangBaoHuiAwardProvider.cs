/*
 * An empty subclass naming FBProvider for FB_SYHCangBaoHuiAward, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHCangBaoHuiAwardProvider : FBProvider<FB_SYHCangBaoHuiAwardProvider, FB_SYHCangBaoHuiAward>
	{
	}
}
