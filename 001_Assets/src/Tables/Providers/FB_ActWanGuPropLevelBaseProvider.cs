/*
 * FB_ActWanGuPropLevelBase store; GetData returns the same dictionary AddRow fills, not a copy.
 */
namespace Shark
{
	public class FB_ActWanGuPropLevelBaseProvider : FBProvider<FB_ActWanGuPropLevelBaseProvider, FB_ActWanGuPropLevelBase>
	{
	}
}
