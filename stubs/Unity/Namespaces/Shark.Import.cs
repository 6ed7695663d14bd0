// Stand-in for the namespace Shark.Import, which files import and never use.
namespace Shark.Import
{
	public static class ImportNamespace
	{
	}
}
