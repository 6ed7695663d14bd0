/*
 * Collects pickable drop items keyed by server ID and walks the main player to them one sub-item
 * at a time. BeginPickDropItem copies the collected items into PickingItems, sorts them by 2D
 * distance to the main player, then starts a search. The search is driven by two cursor fields,
 * one for the item and one for its sub-item, which persist between calls, so PickNextDropItem
 * resumes where the last search stopped. When the items run out, StopPick clears IsPicking.
 */
using Games.LogicObj;
using Shark;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.Mission;

public class DropItemManager : Singleton<DropItemManager>
{
	/// <summary>
	/// Only items with IsCanPick set at add time get in. A second add with the same ServerID is
	/// ignored, so the first entry stays.
	/// </summary>
	public Dictionary<int, Obj_DropItem> DropItemsCanPickup = new Dictionary<int, Obj_DropItem>();

    public List<Obj_DropItem> PickingItems = new List<Obj_DropItem>();

	public bool IsPicking { get; set; }

    /// <summary>
    /// Index into PickingItems for the current search. BeginPickDropItem resets it and
    /// FindDropItemToPick advances it.
    /// </summary>
    private int m_nCurrentDropIndex;
    /// <summary>
    /// Index into the current item's SubDropItems. It goes back to 0 whenever the item cursor moves
    /// on.
    /// </summary>
    private int m_nCurrentSubDropIndex;

    public void AddDropItemCanPickup(Obj_DropItem vObjDropItem)
    {
        if (vObjDropItem != null && vObjDropItem.IsCanPick &&
            !DropItemsCanPickup.ContainsKey(vObjDropItem.ServerID))
        {
            DropItemsCanPickup.Add(vObjDropItem.ServerID, vObjDropItem);
        }
    }

    public void RemoveDropItem(int nServerId)
    {
        if (DropItemsCanPickup.ContainsKey(nServerId))
        {
            DropItemsCanPickup.Remove(nServerId);
        }
    }

    public bool BeginPickDropItem()
    {
        m_nCurrentDropIndex = 0;
        m_nCurrentSubDropIndex = 0;
        PickingItems.Clear();
        var keys = DropItemsCanPickup.GetEnumerator();
        while (keys.MoveNext())
        {
           // Null values are skipped, so PickingItems holds only live entries.
           var item = keys.Current.Value;
           if (item != null)
           {
               PickingItems.Add(item);
           }
        }
        // Sorts nearest first. DropComparer truncates the distance difference to int, so items
        // less than one unit apart compare equal (3.2 vs 3.9 gives (int)(-0.7) = 0) and keep no
        // fixed order between them.
        PickingItems.Sort((x, y) =>
        {
            return DropComparer(x,y);
        });
        return FindDropItemToPick();
    }

    /// <summary>
    /// Returns true as soon as a sub-item gets the player moving. Otherwise it exhausts every
    /// remaining item and stops picking.
    /// </summary>
    private bool FindDropItemToPick()
    {
        if (PickingItems != null && PickingItems.Count > 0)
        {
            while (m_nCurrentDropIndex < PickingItems.Count)
            {
                var item = PickingItems[m_nCurrentDropIndex];
                if (FindSubDropItemToPick(item))
                {
                    return true;
                }
                else
                {
                    m_nCurrentSubDropIndex = 0;
                    m_nCurrentDropIndex++;
                }
            }
        }

        // This is also reached with an empty list, because an index of 0 is not below a count of
        // 0, so IsPicking is cleared then too.
        if (PickingItems == null || m_nCurrentDropIndex >= PickingItems.Count)
        {
            StopPick();
        }

        return false;
    }

    /// <summary>
    /// On success the sub cursor is not advanced. A later search re-checks the same sub-item and
    /// passes it only once it is in the bag, has sent its message, or is inactive. If RequestMoveTo
    /// leaves the player not moving, the sub-item is skipped.
    /// </summary>
    private bool FindSubDropItemToPick(Obj_DropItem vDropItem)
    {
        if (vDropItem != null && vDropItem.SubDropItems != null)
        {
            while (m_nCurrentSubDropIndex < vDropItem.SubDropItems.Length)
            {
                var subItem = vDropItem.SubDropItems[m_nCurrentSubDropIndex];
                if (subItem != null && subItem.gameObject != null && 
                    !subItem.IsEnterBag && !subItem.IsSendMsg &&
                     subItem.gameObject.activeSelf)
                {
                    var player = Singleton<ObjManager>.Instance.MainPlayer;
                    if (player != null)
                    {
                        player.RequestMoveTo(subItem.transform.position);
                        if (player.IsMoving)
                        {
                            IsPicking = true;
                            return true;
                        }
                    }
                }
                m_nCurrentSubDropIndex++;
            }
        }
        return false;
    }

    public void PickNextDropItem()
    {
        FindDropItemToPick();
    }

    /// <summary>
    /// Waits 0.2 seconds, not one frame. It advances the sub cursor before searching, and only
    /// while IsPicking is still set.
    /// </summary>
    IEnumerator PickOnNextFrame()
    {
        yield return new WaitForSeconds(0.2f);
        LogModule.ErrorLog("pick next");
        if (IsPicking)
        {
            m_nCurrentSubDropIndex++;
            FindDropItemToPick();
        }
    }

    public void StopPick()
    {
        IsPicking = false;
    }

    /// <summary>
    /// Compares by 2D distance from the main player. It returns 0 when the player or either item is
    /// null.
    /// </summary>
    public int DropComparer(Obj_DropItem x, Obj_DropItem y)
    {
        var player = Singleton<ObjManager>.Instance.MainPlayer;
        if (player != null && x != null && y != null)
        {
            float dis1 = MyUtility.GetDistance2D(x.Position, player.Position);
            float dis2 = MyUtility.GetDistance2D(y.Position, player.Position);
               return (int)(dis1 - dis2);
        }

        return 0;
    }
}
