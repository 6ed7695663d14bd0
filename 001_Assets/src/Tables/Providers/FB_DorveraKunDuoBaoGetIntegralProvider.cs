/*
 * Stores FB_DorveraKunDuoBaoGetIntegral rows; the empty class meets new().
 */
namespace Shark
{
	public class FB_DorveraKunDuoBaoGetIntegralProvider : FBProvider<FB_DorveraKunDuoBaoGetIntegralProvider, FB_DorveraKunDuoBaoGetIntegral>
	{
	}
}
