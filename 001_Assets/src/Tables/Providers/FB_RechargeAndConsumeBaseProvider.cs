/*
 * All behaviour for FB_RechargeAndConsumeBase comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_RechargeAndConsumeBaseProvider : FBProvider<FB_RechargeAndConsumeBaseProvider, FB_RechargeAndConsumeBase>
	{
	}
}
