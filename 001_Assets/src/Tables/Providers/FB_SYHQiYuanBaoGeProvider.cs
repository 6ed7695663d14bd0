/*
 * Closes FBProvider over this class and FB_SYHQiYuanBaoGe; its body is empty.
 */
namespace Shark
{
	public class FB_SYHQiYuanBaoGeProvider : FBProvider<FB_SYHQiYuanBaoGeProvider, FB_SYHQiYuanBaoGe>
	{
	}
}
