// Stand-in for the namespace Games.Smith, which files import and never use.
namespace Games.Smith
{
	public static class SmithNamespace
	{
	}
}
