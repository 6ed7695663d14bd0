// ENUM_EVENT_ITEM_TYPE: enum, written from its uses in 1 file of the tree.
// Values the code fixes: GCRetRequestCopySceneHandler builds an NPC dialog's event list with its text (the refusal
// reasons) as type 2 and the script's choice as type 1, which NpcDialogLogic.SetEventRequesetData reads as DIALOG and SCRIPT.

namespace Shark
{
	public enum ENUM_EVENT_ITEM_TYPE
	{
		ENUM_EVENT_ITEM_TYPE_NONE = 0,
		ENUM_EVENT_ITEM_TYPE_SCRIPT = 1,
		ENUM_EVENT_ITEM_TYPE_DIALOG = 2,
	}
}
