/*
 * Closes FBProvider over this class and FB_LingBaoBase; its body is empty.
 */
namespace Shark
{
	public class FB_LingBaoBaseProvider : FBProvider<FB_LingBaoBaseProvider, FB_LingBaoBase>
	{
	}
}
