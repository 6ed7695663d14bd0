// Stand-in for the namespace Games.Wealth, which files import and never use.
namespace Games.Wealth
{
	public static class WealthNamespace
	{
	}
}
