// Stand-in for the namespace Shark.Asset, which files import and never use.
namespace Shark.Asset
{
	public static class AssetNamespace
	{
	}
}
