using Xunit;

// ShenWang ZhanLing from the top-right menu's 631 item: the days' rewards of both passes (the ShenWang pass, not bought,
// masked), the day's reward and the last day's; a waiting reward's cell sends CG_ZhanLingLibao_Ask and the answer marks
// it taken.
[Collection("network")]
public class P2ShenWangTests
{
	[Fact]
	public void AWaitingRewardIsClaimed()
	{
		const string Day1 = "ShenWangZhanLingLogic/ScrollView/Grid/Item/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/XingYu");
		World.WaitUI(UIInfo.ShenWangZhanLingLogic);
		try
		{
			Assert.Equal("第1天", World.Label(Day1 + "Title"));
			Assert.Equal("第3天", World.Label("ShenWangZhanLingLogic/Right/Item/Title"));
			Assert.NotNull(World.Find(Day1 + "2001/Mask"));
			Assert.NotNull(World.Find(Day1 + "1001/Effect"));
			World.Click(Day1 + "1001/SquareItemBig");
			Assert.Contains("\"IdData\":1001", World.Sent("CG_ZhanLingLibao_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Day1 + "1001/Get") != null));
			Assert.Null(World.Find(Day1 + "1001/Effect"));
		}
		finally
		{
			World.Click("ShenWangZhanLingLogic/CloseBtn");
		}
	}
}
