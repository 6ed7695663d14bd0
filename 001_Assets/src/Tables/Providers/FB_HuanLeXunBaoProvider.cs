/*
 * FB_HuanLeXunBao store held in one static Instance.
 */
namespace Shark
{
	public class FB_HuanLeXunBaoProvider : FBProvider<FB_HuanLeXunBaoProvider, FB_HuanLeXunBao>
	{
	}
}
