using Shark;
using UnityEngine;
using Xunit;

// 星愿 (560) from the HUD's top-right activity menu while the server's StarWish times run (FB_ActivityBase 23): the
// window shows the prizes (FB_StarWishRewardShow), the 星愿令 held and the server's wishes; ten wishes with fewer than
// thirty 星愿令 ask to pay the rest; one wish (CG_Level2PwdShow 20, then CG_StarWish_Ask) spends a 星愿令.
[Collection("network")]
public class P6StarWishTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/StarWish";
	const string W = "XingYuUILogic/";

	[Fact]
	public void TheActivityMenusStarWishAsksToPayForTenAndWishesOnce()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XingYuUILogic);
		try
		{
			World.Sent("CG_StarWishNotice_Ask");
			Assert.True(World.RunUntil(() => World.Find(W + "Notice/ScrollView/Table").transform.childCount == 2));
			Assert.Equal(3, World.Find(W + "Reward/ScrollView/Grid").transform.childCount);
			Assert.Equal("3", World.Label(W + "Count"));
			World.Click(W + "TenBtn");
			Assert.Contains("\"type\":21", World.Sent("CG_Level2PwdShow"));
			Assert.True(World.TextShown("星愿令不足，是否花费810元宝购买27个星愿令许愿？"));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_StarWish_Ask "));
			MessageBoxLogic.CloseBox();
			World.Click(W + "OneBtn");
			Assert.Contains("\"type\":20", World.Sent("CG_Level2PwdShow"));
			Assert.Contains("\"Type\":0", World.Sent("CG_StarWish_Ask"));
			Assert.True(World.RunUntil(() => World.Label(W + "Count") == "2"));
		}
		finally
		{
			World.Click(W + "CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.XingYuUILogic));
	}
}
