// Stand-in for the namespace Games.Money, which files import and never use.
namespace Games.Money
{
	public static class MoneyNamespace
	{
	}
}
