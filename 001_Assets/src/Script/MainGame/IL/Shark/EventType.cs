// EventType: enum, written from its uses in 5 files of the tree.
// EventType_SuccessJionGuild goes into the event queue's new queue with an AcitivityID (GC_SystemBroadcastMsgHandler.cs:370-373),
// which only FuncEventType.Event_ActivityBegin reads there (EventQueueUILogic.cs:413-428): the same number, 23.

namespace Shark
{
	public enum EventType
	{
		EventType_SuccessJionGuild = 23,
	}
}
