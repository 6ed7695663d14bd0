// EquipPartType: equipment slots (the component id that EquipPack.GetEquipedItemByComponent takes).
// The skill bar's guardian button reads the worn guardian by em_EP_SOULSHIELD; the equip answers refresh that button
// when a piece of component 10 changes (GC_EQUIP_ITEM_RET, GC_UNEQUIP_ITEM_RET), so the guardian's component is 10.
public enum EquipPartType
{
	em_EP_SOULSHIELD = 10,
}
