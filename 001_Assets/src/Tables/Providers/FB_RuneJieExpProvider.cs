/*
 * Closes FBProvider over this class and FB_RuneJieExp; its body is empty.
 */
namespace Shark
{
	public class FB_RuneJieExpProvider : FBProvider<FB_RuneJieExpProvider, FB_RuneJieExp>
	{
	}
}
