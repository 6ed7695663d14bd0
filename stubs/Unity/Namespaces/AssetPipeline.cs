// Stand-in for the namespace AssetPipeline, which files import and never use.
namespace AssetPipeline
{
	public static class AssetPipelineNamespace
	{
	}
}
