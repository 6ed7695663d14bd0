using Shark;

// A destiny bloodline unlocked: its data is kept (the destiny UI is told by the manager).
public class GC_UnlockNewBlood_RetHandler
{
	public static void Execute(object msg)
	{
		GC_UnlockNewBlood vMsg = msg as GC_UnlockNewBlood;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.TheDestinyManager.UpdateBloodData(vMsg.NewBloodData);
	}
}
