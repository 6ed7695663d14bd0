// Stand-in for the namespace Games.Currency, which files import and never use.
namespace Games.Currency
{
	public static class CurrencyNamespace
	{
	}
}
