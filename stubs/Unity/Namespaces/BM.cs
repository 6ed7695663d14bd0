// Stand-in for the namespace BM, which files import and never use.
namespace BM
{
	public static class BMNamespace
	{
	}
}
