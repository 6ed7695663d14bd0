// Stand-in for the namespace Games.GeneralDefine, which files import and never use.
namespace Games.GeneralDefine
{
	public static class GeneralDefineNamespace
	{
	}
}
