// Stand-in for the namespace DG, which files import and never use.
namespace DG
{
	public static class DGNamespace
	{
	}
}
