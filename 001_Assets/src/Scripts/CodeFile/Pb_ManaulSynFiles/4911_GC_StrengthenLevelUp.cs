/*
 * Applies a strengthen or upgrade result to one equipment piece. The piece is looked up by guid
 * first among the worn pieces of the matching pet, then in the bag, and is replaced with the
 * message copy. The strengthen score is then set from the message, and the success event reports
 * whether the strengthen level rose.
 */
using Shark;

public class GC_StrengthenLevelUpHandler
{
    public static void Execute(object msg)
    {
        GC_StrengthenLevelUp vMsg = msg as GC_StrengthenLevelUp;
        if (vMsg == null)
        {
            return;
        }

        bool bHasIncreaseStrengthenLevel = false;
        bool isFind = false;
        WarPetData vPetData = GameManager.gameManager.PlayerDataPool.WarPetData;
        // This loop has no break, so every pet with a matching Guid is searched, and the inner
        // break only ends the equipment scan.
        for (int k = 0; k < vPetData.WarPetList.Count; k++)
        {
            if (vPetData.WarPetList[k].Guid == vMsg.WarPetGuid)
            {
                for (int i = 0; i < vPetData.WarPetList[k].EquipedList.Count; i++)
                {
                    if (vPetData.WarPetList[k].EquipedList[i].Guid == vMsg.EquipGuid)
                    {
                        // An old level of 3 and a new level of 4 set the flag, while an unchanged
                        // level leaves it false.
                        if (vPetData.WarPetList[k].EquipedList[i].StrengthenLevel < vMsg.EquipData.StrengthenLevel)
                        {
                            bHasIncreaseStrengthenLevel = true;
                        }

                        vPetData.WarPetList[k].EquipedList[i] = vMsg.EquipData;
                        isFind = true;
                        break;
                    }
                }
            }
        }

        // The bag is searched only when no worn piece matched.
        if (!isFind)
        {
            for (int i = 0; i < vPetData.BagEquipList.Count; i++)
            {
                if (vPetData.BagEquipList[i].Guid == vMsg.EquipGuid)
                {
                    if (vPetData.BagEquipList[i].StrengthenLevel < vMsg.EquipData.StrengthenLevel)
                    {
                        bHasIncreaseStrengthenLevel = true;
                    }

                    vPetData.BagEquipList[i] = vMsg.EquipData;
                    isFind = true;
                    break;
                }
            }
        }
        // Assigned here, not added as in decompose, so the message carries the full score.
        vPetData.EquipStrengthenScore = vMsg.warPetEquipExp;
        
        CEventManager.Instance.FireEvent(EEventType.Event_CombatPetEquipStrengthenOrStarUpgradeSuccess, vMsg.Type, bHasIncreaseStrengthenLevel);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
