// Stand-in for the namespace Games.BaiZhanYaSong, which files import and never use.
namespace Games.BaiZhanYaSong
{
	public static class BaiZhanYaSongNamespace
	{
	}
}
