/*
 * FB_JiLingJingJie rows; unknown ids make GetDataById return null.
 */
namespace Shark
{
	public class FB_JiLingJingJieProvider : FBProvider<FB_JiLingJingJieProvider, FB_JiLingJingJie>
	{
	}
}
