using Xunit;

// The ShenWang hall's bond tab (13006) of a hero's details: its group's bond (FB_HuanJingJiBan), its heroes and their
// condition; the button sends CG_Dreamland_Ask (bond up) and the answer shows level 1, whose condition is not met (tip).
[Collection("network")]
public class P2ShenWangFetterTests
{
	const string Hall = "ShenWangDianMainUI/Container/";
	const string Detail = Hall + "ShenWangDetailLogic/";
	const string Fetter = Detail + "Container/ShenWangFetterLogic/";

	[Fact]
	public void AGroupUnlocksItsBond()
	{
		const string Item = Hall + "ShenWangOverviewLogic/Bottom/Grid/ThirdItem";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWangDian/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenWangDianMainUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Item) != null));
			for (int i = 0; i < 4; i++)
			{
				World.Click(Item);
				World.RunFrames(3);
			}
			Assert.True(World.RunUntil(() => World.Find(Detail + "Tabs/TabFetter/InactiveBtn") != null));
			World.Click(Detail + "Tabs/TabFetter/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Fetter + "Opt/Btn") != null));
			Assert.Equal("青龙之契", World.Label(Fetter + "Skill/Name"));
			Assert.Equal("0", World.Label(Fetter + "Level"));
			Assert.Equal("孟章神君", World.Label(Fetter + "Scroll/Grid/0/Name"));
			Assert.Equal("执明神君", World.Label(World.Find(Fetter + "Scroll/Grid").transform.GetChild(1).gameObject, "Name"));
			World.Click(Fetter + "Opt/Btn");
			Assert.Contains("\"Type\":7,\"TableId\":100000", World.Sent("CG_Dreamland_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Fetter + "Level") == "1"));
			Assert.Equal("孟章神君3级，执明神君1级", World.Label(Fetter + "UnlockDesc"));
			World.Click(Fetter + "Opt/Btn");
			Assert.True(World.TipShown(30300013));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenWangDianMainUI);
		}
	}
}
