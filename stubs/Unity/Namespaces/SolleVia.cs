// Stand-in for the namespace SolleVia, which files import and never use.
namespace SolleVia
{
	public static class SolleViaNamespace
	{
	}
}
