/*
 * FB_ActZhuTianBaoLun rows; this empty class satisfies the base's new() constraint.
 */
namespace Shark
{
	public class FB_ActZhuTianBaoLunProvider : FBProvider<FB_ActZhuTianBaoLunProvider, FB_ActZhuTianBaoLun>
	{
	}
}
