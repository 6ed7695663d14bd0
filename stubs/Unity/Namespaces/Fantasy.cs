// Stand-in for the namespace Fantasy, which files import and never use.
namespace Fantasy
{
	public static class FantasyNamespace
	{
	}
}
