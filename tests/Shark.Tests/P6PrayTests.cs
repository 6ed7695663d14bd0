using Shark;
using UnityEngine;
using Xunit;

// 祈福 (806) from the HUD's top-right activity menu while the server's ActivityPray times run (FB_ActivityBase 3103): the
// window asks CG_ActivityPray_Ask 0 and shows the prizes (FB_ActivityPrayShow), the 祈福香 held and the players' record;
// ten draws with fewer than ten 香 ask to pay the rest in YuanBao; one draw spends a 香.
[Collection("network")]
public class P6PrayTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/ActivityPray";
	const string W = "ActivityPrayPanel/";

	[Fact]
	public void TheActivityMenusPrayAsksToPayForTenAndDrawsOnce()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ActivityPrayPanel);
		try
		{
			Assert.Contains("\"Action\":0", World.Sent("CG_ActivityPray_Ask"));
			Assert.True(World.RunUntil(() => World.Find(W + "Record/ScrollView/Grid").transform.childCount == 2));
			Assert.Equal(2, World.Find(W + "Items/Row2").transform.childCount);
			Assert.Contains("5/1", World.Label(W + "One/Item/Count"));
			// five 香 for ten draws: the box asks for 5 * 20 YuanBao, nothing sent
			World.Click(W + "Ten/Btn");
			Assert.True(World.TextShown("祈福香不足，是否花费100元宝祈福？"));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_ActivityPray_Ask "));
			MessageBoxLogic.CloseBox();
			World.Click(W + "One/Btn");
			Assert.Contains("\"Action\":1", World.Sent("CG_ActivityPray_Ask"));
			Assert.True(World.RunUntil(() => World.Label(W + "One/Item/Count").Contains("4/1")));
		}
		finally
		{
			World.Click(W + "CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.ActivityPrayPanel));
	}

	// a draw paid with a 香 does not turn the YuanBao question off: ten draws with too few 香 still ask
	[Fact]
	public void ADrawWithAnIncenseStillAsksForTen()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ActivityPrayPanel);
		int incense = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600002);
		bool option = GameManager.gameManager.PlayerDataPool.ActivityPrayData.IsOption;
		GameManager.gameManager.PlayerDataPool.ActivityPrayData.IsOption = false;
		try
		{
			World.Sent("CG_ActivityPray_Ask");
			World.Click(W + "One/Btn");
			Assert.Contains("\"Action\":1", World.Sent("CG_ActivityPray_Ask"));
			World.Click(W + "Ten/Btn");
			World.WaitUI(UIInfo.MessageBox, 2);
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			UIManager.CloseUI(UIInfo.ActivityPrayShowPanel);
			World.Click(W + "CloseBtn");
			GameManager.gameManager.PlayerDataPool.ActivityPrayData.IsOption = option;
			int gone = incense - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600002);
			if (gone > 0)
			{
				World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6400001,\"ItemId\":102600002,\"ItemCount\":" + gone + "}],\"IsNoTip\":true}");
			}
		}
	}
}
