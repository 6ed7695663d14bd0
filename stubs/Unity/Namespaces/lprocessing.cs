// Stand-in for the namespace lprocessing, which files import and never use.
namespace lprocessing
{
	public static class lprocessingNamespace
	{
	}
}
