// Stand-in for the namespace Common.Res, which files import and never use.
namespace Common.Res
{
	public static class ResNamespace
	{
	}
}
