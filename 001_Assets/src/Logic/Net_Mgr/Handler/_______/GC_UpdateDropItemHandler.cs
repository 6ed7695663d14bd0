/*
 * Updates the owner list of a drop object already in the scene. When delete indexes are listed, it
 * also passes them and pickupGuid to UpdateDropItemDel. Messages for drops not in the scene are
 * ignored.
 */
using Shark;
using Games.LogicObj;
using Games.Item;

public class GC_UpdateDropItemHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateDropItem ret = msg as GC_UpdateDropItem;
        if (ret == null)
        {
            return;
        }
        Obj_DropItem dropItem = ObjManager.GetInstance().FindObjInScene(ret.objId) as Obj_DropItem;
        if (dropItem != null)
        {
            dropItem.UpdateOwner(ret.ownerList);
            if (ret.delIndexs != null && ret.delIndexs.Count > 0)
            {
                dropItem.UpdateDropItemDel(ret.delIndexs, ret.pickupGuid);
            }
        }
    }
}
