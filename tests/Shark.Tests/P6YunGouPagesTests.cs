using Shark;
using UnityEngine;
using Xunit;

// 云购 (321)'s three pages (sub-panels 5101-5103): the next draw's prizes for the role's school (FB_YunGou), the last
// draw (GetLastBtn asks CG_YunGou_Ask 2; the server's winners switch to page 2), the role's eggs (page 3). A last draw
// with no winners is tipped (13117).
[Collection("network")]
public class P6YunGouPagesTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/YunGou";
	const string Pages = "YunGouUILogic/MainPanel/";

	[Fact]
	public void TheYunGouPagesShowPrizesLastDrawAndEggs()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		Assert.Contains("\"OptType\":0", World.Sent("CG_YunGou_Ask"));
		World.WaitUI(UIInfo.YunGouJinBiGame);
		try
		{
			Assert.True(World.RunUntil(() => World.Label(Pages + "RewardShowUILogic/Price") == "3888"));
			// the role's school (ChangeJobId 20: 门派 20 + change level 0) takes the second of each job list: 锦绣华服
			Assert.Equal("item_shizhuang2", World.Find(Pages + "RewardShowUILogic/Gift/Icon").GetComponent<UISprite>().spriteName);
			Assert.Equal("888", World.Label(Pages + "RewardShowUILogic/FirstPrice"));
			World.Click(Pages + "Main/GetLastBtn");
			Assert.Contains("\"OptType\":2", World.Sent("CG_YunGou_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Pages + "LastYunGouGiftUILogic/Grid") != null
				&& World.Find(Pages + "LastYunGouGiftUILogic/Grid").transform.childCount == 6));
			var grid = World.Find(Pages + "LastYunGouGiftUILogic/Grid").transform;
			Assert.Equal("Yunhe", World.Label(grid.GetChild(0).gameObject, "BallRoot/Ball/PlayerName"));
			Assert.Equal("8", World.Label(grid.GetChild(0).gameObject, "BallRoot/Ball/Order"));
			Assert.Equal("虚位以待", World.Label(grid.GetChild(5).gameObject, "BallRoot/Ball/PlayerName"));
			World.Send("GC_YunGou_Ret {\"OptType\":2}");
			Assert.True(World.TipShown(13117));
			World.Click("YunGouUILogic/Tabs/MyEgg/UnActive");
			Assert.True(World.RunUntil(() => World.Label(Pages + "MyEasterEggUILogic/Scroll/Grid/0/Balls/1/Order") == "42"));
			Assert.Equal("17", World.Label(Pages + "MyEasterEggUILogic/Scroll/Grid/0/Balls/0/Order"));
		}
		finally
		{
			World.Click("YunGouUILogic/CloseBtn");
		}
	}
}
