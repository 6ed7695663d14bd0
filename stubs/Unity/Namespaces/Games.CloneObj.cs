// Stand-in for the namespace Games.CloneObj, which files import and never use.
namespace Games.CloneObj
{
	public static class CloneObjNamespace
	{
	}
}
