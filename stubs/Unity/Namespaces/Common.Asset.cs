// Stand-in for the namespace Common.Asset, which files import and never use.
namespace Common.Asset
{
	public static class AssetNamespace
	{
	}
}
