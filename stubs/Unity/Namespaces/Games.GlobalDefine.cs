// Stand-in for the namespace Games.GlobalDefine, which files import and never use.
namespace Games.GlobalDefine
{
	public static class GlobalDefineNamespace
	{
	}
}
