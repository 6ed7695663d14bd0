// Stand-in for the namespace Symbol, which files import and never use.
namespace Symbol
{
	public static class SymbolNamespace
	{
	}
}
