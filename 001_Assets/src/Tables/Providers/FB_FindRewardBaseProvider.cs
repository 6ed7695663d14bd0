/*
 * Stores FB_FindRewardBase rows; the empty class satisfies new().
 */
namespace Shark
{
	public class FB_FindRewardBaseProvider : FBProvider<FB_FindRewardBaseProvider, FB_FindRewardBase>
	{
	}
}
