// Stand-in for the namespace Pt, which files import and never use.
namespace Pt
{
	public static class PtNamespace
	{
	}
}
