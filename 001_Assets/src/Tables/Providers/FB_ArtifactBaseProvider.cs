/*
 * FB_ArtifactBase table; the long lookup overload narrows to int before searching.
 */
namespace Shark
{
	public class FB_ArtifactBaseProvider : FBProvider<FB_ArtifactBaseProvider, FB_ArtifactBase>
	{
	}
}
