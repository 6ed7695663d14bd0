using Shark;

// The reply to CG_WarPetArrayActive (the tactics page's unlock button): on success the locked position (the
// second, the only one the page unlocks with an item) becomes free, and the page and the tab's red point refresh.
public class GC_WarPetArrayActiveHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetArrayActive GC_WarPetArrayActive = msg as GC_WarPetArrayActive;
        if (GC_WarPetArrayActive == null || !GC_WarPetArrayActive.Issuccess)
        {
            return;
        }

        var list = GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetTacticalStateData();
        if (list != null && list.Count > 1)
        {
            list[1] = 0;
        }
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateTacticalLeftPanel, true);
        CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_WarPetTab);
    }
}
