using Shark;
using UnityEngine;
using Xunit;

// 云购 (321) from the HUD's top-right activity menu while the server's YunGou times run (FB_ActivityBase 1002): the
// menu asks CG_YunGou_Ask Open and the server's answer opens the window on today's draw (FB_YunGou's day of the
// activity): counts, prize items, the players' record. Buying after 21:00 is refused by the clock (13114), so the mistake
// tested is one the clock does not decide: the buy-super with none left today (13121).
[Collection("network")]
public class P6YunGouTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/YunGou";
	const string Main = "YunGouUILogic/MainPanel/Main/";

	[Fact]
	public void TheActivityMenusYunGouShowsTodaysDraw()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		Assert.Contains("\"OptType\":0", World.Sent("CG_YunGou_Ask"));
		World.WaitUI(UIInfo.YunGouJinBiGame);
		try
		{
			Assert.True(World.RunUntil(() => World.Label(Main + "JoinCount") == "2"));
			Assert.Equal("297", World.Label(Main + "ResidueCount"));
			Assert.Equal("3", World.Label(Main + "SellCount"));
			Assert.Equal("512限定装备·黄金彩蛋", World.Label(Main + "CurPeriod"));
			Assert.Equal(3, World.Find(Main + "RewardGrid").transform.childCount);
			Assert.Contains("Lanxi", World.Label(Main + "Record/Grid/8"));
			Assert.Contains("Yunhe", World.Label(Main + "Record/Grid/9"));
			// no buy-super left today: its tip, nothing sent
			World.Click(Main + "QiangGou/QiangGouBtn");
			Assert.True(World.TipShown(13121));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_YunGou_Ask "));
		}
		finally
		{
			World.Click("YunGouUILogic/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.YunGouJinBiGame));
	}
}
