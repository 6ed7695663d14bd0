/*
 * Holds FB_CoolDownTime rows; the empty body satisfies new().
 */
namespace Shark
{
	public class FB_CoolDownTimeProvider : FBProvider<FB_CoolDownTimeProvider, FB_CoolDownTime>
	{
	}
}
