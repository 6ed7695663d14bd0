/*
 * All behaviour for FB_LevelCompensate comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_LevelCompensateProvider : FBProvider<FB_LevelCompensateProvider, FB_LevelCompensate>
	{
	}
}
