/*
 * FB_DailyRecharge store; long ids narrow to int for lookup.
 */
namespace Shark
{
	public class FB_DailyRechargeProvider : FBProvider<FB_DailyRechargeProvider, FB_DailyRecharge>
	{
	}
}
