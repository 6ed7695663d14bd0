/*
 * FB_FindRewardClass store; GetData hands out the live dictionary.
 */
namespace Shark
{
	public class FB_FindRewardClassProvider : FBProvider<FB_FindRewardClassProvider, FB_FindRewardClass>
	{
	}
}
