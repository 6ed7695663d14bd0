/*
 * Closes FBProvider over this class and FB_ShenWangZhanJiaBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaBaseProvider : FBProvider<FB_ShenWangZhanJiaBaseProvider, FB_ShenWangZhanJiaBase>
	{
	}
}
