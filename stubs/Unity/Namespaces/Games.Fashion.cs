// Stand-in for the namespace Games.Fashion, which files import and never use.
namespace Games.Fashion
{
	public static class FashionNamespace
	{
	}
}
