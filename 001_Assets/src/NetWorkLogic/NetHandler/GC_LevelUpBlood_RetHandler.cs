using Shark;

// A destiny bloodline levelled up: its level and breach level are kept (the destiny UI is told by the manager).
public class GC_LevelUpBlood_RetHandler
{
	public static void Execute(object msg)
	{
		GC_LevelUpBlood vMsg = msg as GC_LevelUpBlood;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.TheDestinyManager.UpdateBloodData(vMsg.LevelUpData);
	}
}
