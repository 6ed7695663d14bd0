// Stand-in for the namespace NGUI, which files import and never use.
namespace NGUI
{
	public static class NGUINamespace
	{
	}
}
