using Shark;

// A war pet the player has gained: kept in the war pet data, and the pet UIs redraw their lists.
public class GC_AddWarPetHandler
{
	public static void Execute(object msg)
	{
		GC_AddWarPet vMsg = msg as GC_AddWarPet;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WarPetData.AddWarPetData(vMsg.WarPetData);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_AddWarPet, true);
	}
}
