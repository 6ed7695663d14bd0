/*
 * An empty subclass naming FBProvider for FB_SYHJuBaoPenReward, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHJuBaoPenRewardProvider : FBProvider<FB_SYHJuBaoPenRewardProvider, FB_SYHJuBaoPenReward>
	{
	}
}
