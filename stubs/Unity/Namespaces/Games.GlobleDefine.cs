// Stand-in for the namespace Games.GlobleDefine, which files import and never use.
namespace Games.GlobleDefine
{
	public static class GlobleDefineNamespace
	{
	}
}
