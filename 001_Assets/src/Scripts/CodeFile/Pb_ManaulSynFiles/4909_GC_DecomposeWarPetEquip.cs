/*
 * Applies an equipment decompose result. Positive experience is added to the strengthen score and
 * shown as a money tip. Each listed guid is removed from the bag, and then the success and red
 * point events follow.
 */
using Shark;

public class GC_DecomposeWarPetEquipHandler
{
    public static void Execute(object msg)
    {
        GC_DecomposeWarPetEquip vMsg = msg as GC_DecomposeWarPetEquip;
        if (vMsg == null)
        {
            return;
        }

        WarPetData vPetData = GameManager.gameManager.PlayerDataPool.WarPetData;
        if (vMsg.warPetEquipExp > 0)
        {
            vPetData.EquipStrengthenScore += vMsg.warPetEquipExp;
            MessageTipManager.ShowMoneyTips(StrDictionary.GetClientDictionaryString(30010046), "gold_054", 7, vMsg.warPetEquipExp);
        }

        // Each listed guid removes at most one bag item, and unknown guids are skipped, so a list
        // [A, B] on a bag [A, C, B] leaves [C].
        for (int j = 0; j < vMsg.DecomposeList.Count; j++)
        {
            for (int i = 0; i < vPetData.BagEquipList.Count; i++)
            {
                if (vPetData.BagEquipList[i].Guid == vMsg.DecomposeList[j])
                {
                    vPetData.BagEquipList.Remove(vPetData.BagEquipList[i]);
                    break;
                }
            }
        }

        CEventManager.Instance.FireEvent(EEventType.Event_CombatPetEquipDecomposeSuccess);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
