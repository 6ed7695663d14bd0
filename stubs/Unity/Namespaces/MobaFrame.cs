// Stand-in for the namespace MobaFrame, which files import and never use.
namespace MobaFrame
{
	public static class MobaFrameNamespace
	{
	}
}
