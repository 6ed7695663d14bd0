// EquipPartType: equipment slots (the component id that EquipPack.GetEquipedItemByComponent takes).
// No value is fixed by the code: the members are only ordered (as their names suggest).
public enum EquipPartType
{
	em_EP_SOULSHIELD = 0,
}
