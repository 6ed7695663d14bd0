/*
 * An empty subclass naming FBProvider for FB_SceneShaderParam, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SceneShaderParamProvider : FBProvider<FB_SceneShaderParamProvider, FB_SceneShaderParam>
	{
	}
}
