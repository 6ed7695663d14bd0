// Stand-in for the namespace VideoTest, which files import and never use.
namespace VideoTest
{
	public static class VideoTestNamespace
	{
	}
}
