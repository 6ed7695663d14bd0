// Stand-in for the namespace Games.GlobeDefine, which files import and never use.
namespace Games.GlobeDefine
{
	public static class GlobeDefineNamespace
	{
	}
}
