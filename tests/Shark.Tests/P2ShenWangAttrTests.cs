using Xunit;

// The ShenWang hall's attribute tab (13003) of a hero's details: its level and attributes now and after (FB_HuanJingLevel),
// the cost; the button sends CG_Dreamland_Ask (strengthen) and the answer shows level 2; a hero short of stones shows its tip.
[Collection("network")]
public class P2ShenWangAttrTests
{
	const string Hall = "ShenWangDianMainUI/Container/";
	const string Detail = Hall + "ShenWangDetailLogic/";
	const string Attr = Detail + "Container/ShenWangAttrLogic/";

	[Fact]
	public void AHeroIsStrengthened()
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
			Assert.True(World.RunUntil(() => World.Find(Detail + "Tabs/TabAttr/InactiveBtn") != null));
			World.Click(Detail + "Tabs/TabAttr/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Attr + "Opt/Btn") != null));
			Assert.Equal("1", World.Label(Attr + "Attr/0/Cur"));
			Assert.Equal("+1", World.Label(Attr + "Attr/0/Next"));
			Assert.Equal("+500", World.Label(Attr + "Attr/1/Next"));
			Assert.Equal("等级提升", World.Label(Attr + "Opt/Btn/Label"));
			World.Click(Attr + "Opt/Btn");
			Assert.Contains("\"Type\":2,\"TableId\":101", World.Sent("CG_Dreamland_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Attr + "Attr/0/Cur") == "2"));

			// the next hero of the group wants more stones than the bag holds
			World.Click(Detail + "RightArrow");
			if (World.Find(Detail + "Tabs/TabAttr/InactiveBtn") != null) // the bond's tab comes first while it can be unlocked
				World.Click(Detail + "Tabs/TabAttr/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Label(Attr + "Opt/Btn/Label") == "激活"));
			World.Click(Attr + "Opt/Btn");
			Assert.True(World.TipShown(30300006));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenWangDianMainUI);
		}
	}
}
