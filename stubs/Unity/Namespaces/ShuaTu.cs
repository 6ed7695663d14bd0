// Stand-in for the namespace ShuaTu, which files import and never use.
namespace ShuaTu
{
	public static class ShuaTuNamespace
	{
	}
}
