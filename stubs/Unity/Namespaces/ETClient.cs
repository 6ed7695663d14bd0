// Stand-in for the namespace ETClient, which files import and never use.
namespace ETClient
{
	public static class ETClientNamespace
	{
	}
}
