// Stand-in for the namespace Games.GlobeDefine.GlobeFile, which files import and never use.
namespace Games.GlobeDefine.GlobeFile
{
	public static class GlobeFileNamespace
	{
	}
}
