/*
 * Subclasses FBProvider with itself and FB_WeekPlan as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WeekPlanProvider : FBProvider<FB_WeekPlanProvider, FB_WeekPlan>
	{
	}
}
