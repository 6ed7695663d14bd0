// Stand-in for the namespace Games.YYPay, which files import and never use.
namespace Games.YYPay
{
	public static class YYPayNamespace
	{
	}
}
