// EEquipGhostStateType: the states of an equipment ghost slot (EquipGhostItem): no equipment on the slot, the slot
// locked, ready to open, or in common use. No value is fixed by the code: the members are only ordered.
namespace Games.GlobeDefine
{
	public enum EEquipGhostStateType
	{
		Type_CanOpen = 0,
		Type_Common = 1,
		Type_NoEquip = 2,
		Type_NoOpen = 3,
	}
}
