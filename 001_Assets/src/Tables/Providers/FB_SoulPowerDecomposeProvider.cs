/*
 * All behaviour for FB_SoulPowerDecompose comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_SoulPowerDecomposeProvider : FBProvider<FB_SoulPowerDecomposeProvider, FB_SoulPowerDecompose>
	{
	}
}
