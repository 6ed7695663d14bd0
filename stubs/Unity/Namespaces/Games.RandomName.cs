// Stand-in for the namespace Games.RandomName, which files import and never use.
namespace Games.RandomName
{
	public static class RandomNameNamespace
	{
	}
}
