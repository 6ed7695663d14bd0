// Stand-in for the namespace Games.UI.YuanBaoInvest, which files import and never use.
namespace Games.UI.YuanBaoInvest
{
	public static class YuanBaoInvestNamespace
	{
	}
}
