// Stand-in for the namespace ZDefine, which files import and never use.
namespace ZDefine
{
	public static class ZDefineNamespace
	{
	}
}
