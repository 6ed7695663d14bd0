/*
 * All behaviour for FB_RobotBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_RobotBaseProvider : FBProvider<FB_RobotBaseProvider, FB_RobotBase>
	{
	}
}
