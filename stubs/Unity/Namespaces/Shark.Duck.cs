// Stand-in for the namespace Shark.Duck, which files import and never use.
namespace Shark.Duck
{
	public static class DuckNamespace
	{
	}
}
