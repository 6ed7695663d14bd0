// Stand-in for the namespace UnityEngine.Rendering, which files import and never use.
namespace UnityEngine.Rendering
{
	public static class RenderingNamespace
	{
	}
}
