/*
 * FB_HunJiangXunBao rows; the empty class satisfies new().
 */
namespace Shark
{
	public class FB_HunJiangXunBaoProvider : FBProvider<FB_HunJiangXunBaoProvider, FB_HunJiangXunBao>
	{
	}
}
