/*
 * Stores FB_Animation rows by id and in insertion order.
 */
namespace Shark
{
	public class FB_AnimationProvider : FBProvider<FB_AnimationProvider, FB_Animation>
	{
	}
}
