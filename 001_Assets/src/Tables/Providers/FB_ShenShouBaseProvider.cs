/*
 * Closes FBProvider over this class and FB_ShenShouBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ShenShouBaseProvider : FBProvider<FB_ShenShouBaseProvider, FB_ShenShouBase>
	{
	}
}
