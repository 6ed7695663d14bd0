using Shark;
using Xunit;

// 挖宝活动 (TreasureActivityUI 3205) from the HUD's top-right activity menu while the server config's TreasureHunt times run
// (FB_ActivityBase 4252): the window asks CG_TreasureHunt_Ask 0; its first page lists the all-people missions, whose claim
// sends Action 1 and the answer marks it taken; the timed shop's buy sends Action 2 and counts the sale; the hunter's tiers.
[Collection("network")]
public class P6TreasureActivityTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/TreasureActivity";
	const string Pages = "TreasureActivity/PanelContainer/";

	[Fact]
	public void TheMissionIsClaimedAndAGiftBought()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.TreasureActivity);
		try
		{
			Assert.Contains("\"Action\":0", World.Sent("CG_TreasureHunt_Ask"));
			string mission = Pages + "AllPeopleTreasurePanel/ItemPanel/ScrollView/Grid/";
			Assert.True(World.RunUntil(() => World.Find(mission + "1/GetBtn") != null));
			Assert.Equal("累计寻宝3/10次", World.Label(mission + "2/Condition"));
			World.Click(mission + "1/GetBtn");
			Assert.Contains("\"Action\":1,\"Param\":1", World.Sent("CG_TreasureHunt_Ask"));
			Assert.True(World.RunUntil(() => World.Find(mission + "1/Get") != null));

			World.Click("TreasureActivity/Scroll View/RightTabBtns/2/Btn");
			string gift = Pages + "TimeLimitedTreasurePanel/ItemPanel/ScrollView/Grid/1/";
			Assert.True(World.RunUntil(() => World.Find(gift + "BuyBtn") != null));
			Assert.Equal("8折", World.Label(gift + "Discount"));
			World.Click(gift + "BuyBtn");
			Assert.Contains("\"Action\":2,\"Param\":1", World.Sent("CG_TreasureHunt_Ask"));
			Assert.True(World.RunUntil(() => World.Label(gift + "Limited") == "1/2"));

			World.Click("TreasureActivity/Scroll View/RightTabBtns/3/Btn");
			Assert.True(World.RunUntil(() => World.Find(Pages + "TreasureHunterPanel/ItemPanel/ScrollView/Grid/4301/GetBtn") != null));
			Assert.Equal("12次", World.Label(Pages + "TreasureHunterPanel/Count"));
		}
		finally
		{
			World.Click("TreasureActivity/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.TreasureActivity));
	}
}
