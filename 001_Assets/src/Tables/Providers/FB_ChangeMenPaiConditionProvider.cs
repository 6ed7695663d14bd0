/*
 * Keeps FB_ChangeMenPaiCondition rows; duplicate ids: two list entries, one lookup.
 */
namespace Shark
{
	public class FB_ChangeMenPaiConditionProvider : FBProvider<FB_ChangeMenPaiConditionProvider, FB_ChangeMenPaiCondition>
	{
	}
}
