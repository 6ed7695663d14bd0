/*
 * Keeps FB_DamageBoardType rows; GetData returns the live dictionary.
 */
namespace Shark
{
	public class FB_DamageBoardTypeProvider : FBProvider<FB_DamageBoardTypeProvider, FB_DamageBoardType>
	{
	}
}
