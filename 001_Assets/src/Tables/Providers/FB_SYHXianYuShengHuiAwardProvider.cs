/*
 * An empty subclass naming FBProvider for FB_SYHXianYuShengHuiAward, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SYHXianYuShengHuiAwardProvider : FBProvider<FB_SYHXianYuShengHuiAwardProvider, FB_SYHXianYuShengHuiAward>
	{
	}
}
