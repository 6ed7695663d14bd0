// Stand-in for the namespace NGUIExtention, which files import and never use.
namespace NGUIExtention
{
	public static class NGUIExtentionNamespace
	{
	}
}
