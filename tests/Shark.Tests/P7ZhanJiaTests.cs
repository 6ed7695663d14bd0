using Shark;
using Xunit;

// 神王战甲 (war armour), as the player meets it: a new armour piece the server brings (GC_AddShenWanItem) is handed to the
// auto-equip notice, which offers it by name (FB_ShenWangZhanJiaEquip) when nothing is worn on its part; the notice's
// button sends CG_WearShenWangEquip and the server's answer puts the piece on (season 1's worn list).
[Collection("network")]
public class P7ZhanJiaTests
{
	const string Notice = "UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/";

	[Fact]
	public void TheNoticeOffersANewArmourPieceAndWearsIt()
	{
		World.Enter();
		var data = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
		try
		{
			World.Send("GC_AddShenWanItem {\"ShenWangEquipList\":[{\"TabId\":1002,\"Guid\":5001,\"Component\":2}]}");
			Assert.True(World.RunUntil(() => World.Find(Notice + "panel/ItemName") != null && World.Label(Notice + "panel/ItemName") == "破军战铠"));
			World.Click(Notice + "Button");
			Assert.Contains("5001", World.Sent("CG_WearShenWangEquip"));
			Assert.True(World.RunUntil(() => data.GetEquipedZhanJiaByComponent(1, 2) != null));
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.AutoEquip.EndAutoZhanJia();
		}
	}
}
