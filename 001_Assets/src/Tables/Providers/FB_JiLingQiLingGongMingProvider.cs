/*
 * Keeps FB_JiLingQiLingGongMing rows; no members beyond FBProvider's.
 */
namespace Shark
{
	public class FB_JiLingQiLingGongMingProvider : FBProvider<FB_JiLingQiLingGongMingProvider, FB_JiLingQiLingGongMing>
	{
	}
}
