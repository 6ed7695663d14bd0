/*
 * Closes FBProvider over this class and FB_SceneCullingParam; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SceneCullingParamProvider : FBProvider<FB_SceneCullingParamProvider, FB_SceneCullingParam>
	{
	}
}
