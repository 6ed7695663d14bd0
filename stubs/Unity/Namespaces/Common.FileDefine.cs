// Stand-in for the namespace Common.FileDefine, which files import and never use.
namespace Common.FileDefine
{
	public static class FileDefineNamespace
	{
	}
}
