// FindEevtUnit: enum, written from its uses in 1 file of the tree.
// PlayerRelife = 0, fixed by the code: on relife it ends the event queue's dead event, which LogicObj/Obj_MainPlayer.cs:52-54
// raises as 0 (FuncEventType.Event_Dead).

namespace Shark
{
	public enum FindEevtUnit
	{
		PlayerRelife = 0,
	}
}
