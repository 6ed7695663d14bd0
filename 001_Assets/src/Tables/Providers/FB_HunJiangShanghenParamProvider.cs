/*
 * Keeps FB_HunJiangShanghenParam rows; missing ids return null.
 */
namespace Shark
{
	public class FB_HunJiangShanghenParamProvider : FBProvider<FB_HunJiangShanghenParamProvider, FB_HunJiangShanghenParam>
	{
	}
}
