// Stand-in for the namespace GameDefine, which files import and never use.
namespace GameDefine
{
	public static class GameDefineNamespace
	{
	}
}
