/*
 * Keeps FB_GetPathInfo rows; all behavior comes from FBProvider.
 */
namespace Shark
{
	public class FB_GetPathInfoProvider : FBProvider<FB_GetPathInfoProvider, FB_GetPathInfo>
	{
	}
}
