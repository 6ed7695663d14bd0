/*
 * FB_BossInvestType rows; GetData exposes the same dictionary AddRow writes.
 */
namespace Shark
{
	public class FB_BossInvestTypeProvider : FBProvider<FB_BossInvestTypeProvider, FB_BossInvestType>
	{
	}
}
