/*
 * An empty subclass naming FBProvider for FB_PlayerSkinPart, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_PlayerSkinPartProvider : FBProvider<FB_PlayerSkinPartProvider, FB_PlayerSkinPart>
	{
	}
}
