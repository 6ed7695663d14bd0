/*
 * Closes FBProvider over this class and FB_ShenYuFengHaoBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ShenYuFengHaoBaseProvider : FBProvider<FB_ShenYuFengHaoBaseProvider, FB_ShenYuFengHaoBase>
	{
	}
}
