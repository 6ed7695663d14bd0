// Stand-in for the namespace ArtPipelineTool.Helper, which files import and never use.
namespace ArtPipelineTool.Helper
{
	public static class HelperNamespace
	{
	}
}
