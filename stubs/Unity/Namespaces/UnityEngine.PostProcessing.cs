// Stand-in for the namespace UnityEngine.PostProcessing, which files import and never use.
namespace UnityEngine.PostProcessing
{
	public static class PostProcessingNamespace
	{
	}
}
