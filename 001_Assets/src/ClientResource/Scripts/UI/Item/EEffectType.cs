// EEffectType: enum, written from its uses in 1 file of the tree.
// EET_CloseTmpBag = 1, fixed by the code: UITmpBagCtrl.cs:240 ends the event queue's temp bag event with it, which
// GC_AddTmpItemHandler.cs:19-21 raises and GC_DeleteTmpItemHandler.cs:25 ends as 1 (EFunctionEventType.EFET_Wanted).

public enum EEffectType
{
	EET_CloseTmpBag = 1,
}
