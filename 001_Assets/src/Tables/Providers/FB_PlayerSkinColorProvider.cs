/*
 * All behaviour for FB_PlayerSkinColor comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_PlayerSkinColorProvider : FBProvider<FB_PlayerSkinColorProvider, FB_PlayerSkinColor>
	{
	}
}
