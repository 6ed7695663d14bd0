// Stand-in for the namespace NG2.Animation, which files import and never use.
namespace NG2.Animation
{
	public static class AnimationNamespace
	{
	}
}
