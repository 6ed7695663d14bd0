/*
 * Closes FBProvider over this class and FB_PhotoTabEffect; its body is empty.
 */
namespace Shark
{
	public class FB_PhotoTabEffectProvider : FBProvider<FB_PhotoTabEffectProvider, FB_PhotoTabEffect>
	{
	}
}
