/*
 * Closes FBProvider over this class and FB_SYHXianYuQmlh; its body is empty.
 */
namespace Shark
{
	public class FB_SYHXianYuQmlhProvider : FBProvider<FB_SYHXianYuQmlhProvider, FB_SYHXianYuQmlh>
	{
	}
}
