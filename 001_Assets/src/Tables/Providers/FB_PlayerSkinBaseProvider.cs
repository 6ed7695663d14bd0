/*
 * An empty subclass naming FBProvider for FB_PlayerSkinBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_PlayerSkinBaseProvider : FBProvider<FB_PlayerSkinBaseProvider, FB_PlayerSkinBase>
	{
	}
}
