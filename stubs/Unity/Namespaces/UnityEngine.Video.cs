// Stand-in for the namespace UnityEngine.Video, which files import and never use.
namespace UnityEngine.Video
{
	public static class VideoNamespace
	{
	}
}
