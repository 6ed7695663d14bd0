// Stand-in for the namespace Games.PlayerDataDefine, which files import and never use.
namespace Games.PlayerDataDefine
{
	public static class PlayerDataDefineNamespace
	{
	}
}
