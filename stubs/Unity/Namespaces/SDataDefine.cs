// Stand-in for the namespace SDataDefine, which files import and never use.
namespace SDataDefine
{
	public static class SDataDefineNamespace
	{
	}
}
