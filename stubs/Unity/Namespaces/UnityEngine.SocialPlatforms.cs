// Stand-in for the namespace UnityEngine.SocialPlatforms, which files import and never use.
namespace UnityEngine.SocialPlatforms
{
	public static class SocialPlatformsNamespace
	{
	}
}
