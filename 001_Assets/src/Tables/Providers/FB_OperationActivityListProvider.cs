/*
 * All behaviour for FB_OperationActivityList comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_OperationActivityListProvider : FBProvider<FB_OperationActivityListProvider, FB_OperationActivityList>
	{
	}
}
