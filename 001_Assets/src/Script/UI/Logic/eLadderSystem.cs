// eLadderSystem: enum, written from its uses in 1 file of the tree.
// SystemMission is CG_LadderData's type for a mission's claim: 4, the type whose GC_LadderData GC_LadderData_Handler
// answers with Event_UpdateLadderMission (the mission window's refresh).

namespace Shark
{
	public enum eLadderSystem
	{
		SystemMission = 4,
	}
}
