using Shark;

// Practice items of the battle armour (ZhanJia) used up on the server: taken off the armour bag's count.
public class GC_DelPracticeItemHandler
{
	public static void Execute(object msg)
	{
		GC_DelPracticeItem vMsg = msg as GC_DelPracticeItem;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.DelPracticeItem(vMsg.Nun);
	}
}
