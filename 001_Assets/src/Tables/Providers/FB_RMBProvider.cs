/*
 * Closes FBProvider over this class and FB_RMB; its body is empty.
 */
namespace Shark
{
	public class FB_RMBProvider : FBProvider<FB_RMBProvider, FB_RMB>
	{
	}
}
