/*
 * Casts the use-item reply and takes no further action on it.
 */
using Shark;

public class GCUseItemRetHandler
{
    public static void Execute(object msg)
    {
        GC_USE_ITEM_RET ret = msg as GC_USE_ITEM_RET;
    }
}
