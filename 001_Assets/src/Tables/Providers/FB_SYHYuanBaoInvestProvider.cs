/*
 * Closes FBProvider over this class and FB_SYHYuanBaoInvest; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SYHYuanBaoInvestProvider : FBProvider<FB_SYHYuanBaoInvestProvider, FB_SYHYuanBaoInvest>
	{
	}
}
