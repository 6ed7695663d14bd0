// Stand-in for the namespace Framework.FileSystem, which files import and never use.
namespace Framework.FileSystem
{
	public static class FileSystemNamespace
	{
	}
}
