/*
 * All behaviour for FB_LevelSealAttr comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_LevelSealAttrProvider : FBProvider<FB_LevelSealAttrProvider, FB_LevelSealAttr>
	{
	}
}
