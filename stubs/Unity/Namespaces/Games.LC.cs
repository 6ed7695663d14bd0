// Stand-in for the namespace Games.LC, which files import and never use.
namespace Games.LC
{
	public static class LCNamespace
	{
	}
}
