/*
 * FB_ChiJiRewardBase table; AddRow casts each row to FB_ChiJiRewardBase.
 */
namespace Shark
{
	public class FB_ChiJiRewardBaseProvider : FBProvider<FB_ChiJiRewardBaseProvider, FB_ChiJiRewardBase>
	{
	}
}
