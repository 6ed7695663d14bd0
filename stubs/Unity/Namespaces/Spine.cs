// Stand-in for the namespace Spine, which files import and never use.
namespace Spine
{
	public static class SpineNamespace
	{
	}
}
