/*
 * Takes an equipment piece off a war pet and puts it into the bag, then fires the equip panel
 * event with its Component and true and rechecks red points. If the pet or the guid is not found,
 * only the red point checks run.
 */
using Shark;

public class GC_FallOffWarPetEquipHandler
{
    public static void Execute(object msg)
    {
        GC_FallOffWarPetEquip vMsg = msg as GC_FallOffWarPetEquip;
        if (vMsg == null)
        {
            return;
        }

        WarPetData vPetData = GameManager.gameManager.PlayerDataPool.WarPetData;
        SMDWarPetEquipData vSelectedEquip = null;
        for (int i = 0; i < vPetData.WarPetList.Count; i++)
        {
            if (vPetData.WarPetList[i].Guid == vMsg.WarPetGuid)
            {
                for (int j = 0; j < vPetData.WarPetList[i].EquipedList.Count; j++)
                {
                    if (vPetData.WarPetList[i].EquipedList[j].Guid == vMsg.EquipGuid)
                    {
                        vSelectedEquip = vPetData.WarPetList[i].EquipedList[j];
                        vPetData.WarPetList[i].EquipedList.Remove(vPetData.WarPetList[i].EquipedList[j]);
                        break;
                    }
                }
                // Stops after the first pet with a matching Guid, whether or not the equipment was
                // found on it.
                break;
            }
        }

        if (vSelectedEquip != null)
        {
            vPetData.BagEquipList.Add(vSelectedEquip);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCombatPetEquipPanel, vSelectedEquip.Component,true);
        }

        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
