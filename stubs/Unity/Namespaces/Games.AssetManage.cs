// Stand-in for the namespace Games.AssetManage, which files import and never use.
namespace Games.AssetManage
{
	public static class AssetManageNamespace
	{
	}
}
