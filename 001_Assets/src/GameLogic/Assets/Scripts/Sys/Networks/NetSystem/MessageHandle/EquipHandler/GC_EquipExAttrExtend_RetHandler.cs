/*
 * Execute takes the message but does nothing with it and returns.
 */
using Shark;

public class GC_EquipExAttrExtend_RetHandler
{
    public static void Execute(object msg)
    {
    }
}
