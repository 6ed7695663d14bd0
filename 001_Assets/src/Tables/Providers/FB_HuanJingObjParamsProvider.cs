/*
 * Keeps FB_HuanJingObjParams rows by id and in add order.
 */
namespace Shark
{
	public class FB_HuanJingObjParamsProvider : FBProvider<FB_HuanJingObjParamsProvider, FB_HuanJingObjParams>
	{
	}
}
