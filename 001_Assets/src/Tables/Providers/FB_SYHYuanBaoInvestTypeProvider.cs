/*
 * An empty subclass naming FBProvider for FB_SYHYuanBaoInvestType, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHYuanBaoInvestTypeProvider : FBProvider<FB_SYHYuanBaoInvestTypeProvider, FB_SYHYuanBaoInvestType>
	{
	}
}
