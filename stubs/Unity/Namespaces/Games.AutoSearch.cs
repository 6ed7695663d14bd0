// Stand-in for the namespace Games.AutoSearch, which files import and never use.
namespace Games.AutoSearch
{
	public static class AutoSearchNamespace
	{
	}
}
