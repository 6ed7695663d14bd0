/*
 * FB_ChatRobotBase store; GetData returns the dictionary AddRow fills.
 */
namespace Shark
{
	public class FB_ChatRobotBaseProvider : FBProvider<FB_ChatRobotBaseProvider, FB_ChatRobotBase>
	{
	}
}
