// Stand-in for the namespace GamePool, which files import and never use.
namespace GamePool
{
	public static class GamePoolNamespace
	{
	}
}
