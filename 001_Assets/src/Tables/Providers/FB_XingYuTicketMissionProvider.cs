/*
 * Subclasses FBProvider with itself and FB_XingYuTicketMission as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYuTicketMissionProvider : FBProvider<FB_XingYuTicketMissionProvider, FB_XingYuTicketMission>
	{
	}
}
