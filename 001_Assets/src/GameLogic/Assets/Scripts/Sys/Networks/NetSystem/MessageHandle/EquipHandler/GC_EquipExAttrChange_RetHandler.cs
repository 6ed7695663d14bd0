using Shark;

public class GC_EquipExAttrChange_RetHandler
{
    public static void Execute(object msg)
    {
    }
}
