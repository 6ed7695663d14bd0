/*
 * Execute takes the message but does nothing with it and returns.
 */
using Shark;

public class GC_EquipExAttrSopSave_RetHandler
{
    public static void Execute(object msg)
    {
    }
}
