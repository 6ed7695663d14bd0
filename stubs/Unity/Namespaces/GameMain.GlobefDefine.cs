// Stand-in for the namespace GameMain.GlobefDefine, which files import and never use.
namespace GameMain.GlobefDefine
{
	public static class GlobefDefineNamespace
	{
	}
}
