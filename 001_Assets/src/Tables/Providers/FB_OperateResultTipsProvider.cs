/*
 * Closes FBProvider over this class and FB_OperateResultTips; it adds no members of its own.
 */
namespace Shark
{
	public class FB_OperateResultTipsProvider : FBProvider<FB_OperateResultTipsProvider, FB_OperateResultTips>
	{
	}
}
