// Stand-in for the namespace FAnimation, which files import and never use.
namespace FAnimation
{
	public static class FAnimationNamespace
	{
	}
}
