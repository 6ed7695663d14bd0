/*
 * Keeps FB_ChatRobotContent rows; unknown ids return null from GetDataById.
 */
namespace Shark
{
	public class FB_ChatRobotContentProvider : FBProvider<FB_ChatRobotContentProvider, FB_ChatRobotContent>
	{
	}
}
