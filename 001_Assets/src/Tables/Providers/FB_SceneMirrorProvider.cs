/*
 * All behaviour for FB_SceneMirror comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SceneMirrorProvider : FBProvider<FB_SceneMirrorProvider, FB_SceneMirror>
	{
	}
}
