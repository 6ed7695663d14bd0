/*
 * FB_DymaticSceneEffect rows; Clear empties id map and list.
 */
namespace Shark
{
	public class FB_DymaticSceneEffectProvider : FBProvider<FB_DymaticSceneEffectProvider, FB_DymaticSceneEffect>
	{
	}
}
