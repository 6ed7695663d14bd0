/*
 * Moves an equipment piece from the bag onto a war pet. The piece is taken from the bag by guid,
 * and any piece the pet already wears in the same Component slot is taken off. The new piece is
 * added to the pet and the removed piece goes back to the bag. Red points are rechecked even when
 * the guid is not in the bag.
 */
using Shark;

public class GC_WearWarPetEquipHandler
{
    public static void Execute(object msg)
    {
        GC_WearWarPetEquip vMsg = msg as GC_WearWarPetEquip;
        if (vMsg == null)
        {
            return;
        }

        WarPetData vPetData = GameManager.gameManager.PlayerDataPool.WarPetData;
        SMDWarPetEquipData vSelectedEquip = null;
        for (int i = 0; i < vPetData.BagEquipList.Count; i++)
        {
            if (vPetData.BagEquipList[i].Guid == vMsg.EquipGuid)
            {
                vSelectedEquip = vPetData.BagEquipList[i];
                // The loop breaks right after Remove, so the shifted indexes are never read.
                vPetData.BagEquipList.Remove(vPetData.BagEquipList[i]);
                break;
            }
        }

        SMDWarPetEquipData vNeedWearEquip = null;
        if (vSelectedEquip != null)
        {
            for (int i = 0; i < vPetData.WarPetList.Count; i++)
            {
                if (vPetData.WarPetList[i].Guid == vMsg.WarPetGuid)
                {
                    for (int j = 0; j < vPetData.WarPetList[i].EquipedList.Count; j++)
                    {
                        // Only the first worn piece with the same Component is swapped out.
                        if (vPetData.WarPetList[i].EquipedList[j].Component == vSelectedEquip.Component)
                        {
                            vNeedWearEquip = vPetData.WarPetList[i].EquipedList[j];
                            vPetData.WarPetList[i].EquipedList.Remove(vPetData.WarPetList[i].EquipedList[j]);
                            break;
                        }
                    }

                    vPetData.WarPetList[i].EquipedList.Add(vSelectedEquip);
                    break;
                }
            }
        }

        if (vNeedWearEquip != null)
        {
            vPetData.BagEquipList.Add(vNeedWearEquip);
        }
        if (vSelectedEquip != null)
        {
            // The panel event carries the Component and false for the wear case.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCombatPetEquipPanel, vSelectedEquip.Component, false);
        }
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);

    }
}
