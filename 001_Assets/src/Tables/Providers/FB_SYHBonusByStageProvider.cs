/*
 * Closes FBProvider over this class and FB_SYHBonusByStage; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SYHBonusByStageProvider : FBProvider<FB_SYHBonusByStageProvider, FB_SYHBonusByStage>
	{
	}
}
