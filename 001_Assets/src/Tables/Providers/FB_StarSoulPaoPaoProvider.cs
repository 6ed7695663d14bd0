/*
 * All behaviour for FB_StarSoulPaoPao comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_StarSoulPaoPaoProvider : FBProvider<FB_StarSoulPaoPaoProvider, FB_StarSoulPaoPao>
	{
	}
}
