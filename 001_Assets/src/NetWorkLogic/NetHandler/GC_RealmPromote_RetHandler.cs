using Shark;

// The answer to a realm promotion: a refusal is told to the player by its reason (the new realm itself comes with the realm data).
public class GC_RealmPromote_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RealmPromote_Ret vMsg = msg as GC_RealmPromote_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RealmData.Promote(vMsg);
	}
}
