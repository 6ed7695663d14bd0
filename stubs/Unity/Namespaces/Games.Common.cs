// Stand-in for the namespace Games.Common, which files import and never use.
namespace Games.Common
{
	public static class CommonNamespace
	{
	}
}
