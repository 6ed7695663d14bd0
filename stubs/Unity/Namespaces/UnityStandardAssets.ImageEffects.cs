// Stand-in for the namespace UnityStandardAssets.ImageEffects, which files import and never use.
namespace UnityStandardAssets.ImageEffects
{
	public static class ImageEffectsNamespace
	{
	}
}
