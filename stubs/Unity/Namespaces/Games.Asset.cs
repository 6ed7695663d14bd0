// Stand-in for the namespace Games.Asset, which files import and never use.
namespace Games.Asset
{
	public static class AssetNamespace
	{
	}
}
