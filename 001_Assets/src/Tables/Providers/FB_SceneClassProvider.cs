/*
 * All behaviour for FB_SceneClass comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SceneClassProvider : FBProvider<FB_SceneClassProvider, FB_SceneClass>
	{
	}
}
