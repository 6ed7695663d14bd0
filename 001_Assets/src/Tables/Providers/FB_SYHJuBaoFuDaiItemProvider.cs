/*
 * An empty subclass naming FBProvider for FB_SYHJuBaoFuDaiItem, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHJuBaoFuDaiItemProvider : FBProvider<FB_SYHJuBaoFuDaiItemProvider, FB_SYHJuBaoFuDaiItem>
	{
	}
}
