/// <summary>
/// Adds new war pet equipment to the player data and shows an item tip and a gain-item chat message
/// for one piece of its TabId. It then rechecks the war pet red points.
/// </summary>
public class GC_AddWarPetEquipHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddWarPetEquip vMsg = msg as Shark.GC_AddWarPetEquip;
        if (vMsg == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.WarPetData.AddWarPetEquipData(vMsg.EquipData);
        MessageTipManager.ShowItemTips(vMsg.EquipData.TabId, 1);
        GameManager.gameManager.ChatManager.AddPersonMessage(Shark.ESystemMessageType.ESMT_GainItem, vMsg.EquipData.TabId, 1);
        GameManager.gameManager.UpAndRedPointManager.CheckWarPetBtnRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
