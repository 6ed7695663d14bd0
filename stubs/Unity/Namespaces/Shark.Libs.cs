// Stand-in for the namespace Shark.Libs, which files import and never use.
namespace Shark.Libs
{
	public static class LibsNamespace
	{
	}
}
