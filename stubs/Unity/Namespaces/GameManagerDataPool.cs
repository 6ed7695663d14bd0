// Stand-in for the namespace GameManagerDataPool, which files import and never use.
namespace GameManagerDataPool
{
	public static class GameManagerDataPoolNamespace
	{
	}
}
