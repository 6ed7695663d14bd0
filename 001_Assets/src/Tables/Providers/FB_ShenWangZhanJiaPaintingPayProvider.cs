/*
 * Closes FBProvider over this class and FB_ShenWangZhanJiaPaintingPay; its body is empty.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaPaintingPayProvider : FBProvider<FB_ShenWangZhanJiaPaintingPayProvider, FB_ShenWangZhanJiaPaintingPay>
	{
	}
}
